/*
 * Runs a step-by-step device registration dialog. Each Next click reads the control for the
 * current WizardStep, copies its results into the form's user, device, user-data and settings
 * fields, records the step in History and moves WizardStep on. LoadControl then builds a fresh
 * control for the new step in controlPlaceholder and sets the buttons, and Back restores the last
 * recorded step. The NewSecurity step writes the password to the stick, saves the user, settings
 * and device records, initialises Geometry and publishes the device, settings and user data on
 * Program, before the Share, Tip and Finish pages. Closing with a Cancel result asks for
 * confirmation, and Escape goes through the Cancel button.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Message = System.Windows.Forms.Message;
using DraveTor.BusinessObjects;
using DraveTor.UI.Controls;
using DraveTor.Windows.Forms;
using NLog;
using DraveTor.BusinessObjects.Base;
using DraveTor.Geometrics;
using DraveTor.UI.Properties;

namespace DraveTor.UI.Forms
{

    public partial class form_DeviceRegister : form_Wizard
    {
        /// <summary>
        /// Filled on Start from the device's owner, or by the user registration and security
        /// controls; NewSecurity inserts it when its UserId is 0 and updates it otherwise.
        /// </summary>
        private User _user;
        /// <summary>
        /// Shared device record that several steps change in place. NewSetup replaces it with the
        /// control's device, or with an existing open device that has the same registration number.
        /// </summary>
        private DraveTor.BusinessObjects.Device _device;

        /// <summary>
        /// Read from the stick on Start, or in OnLoad for a replacement, and written back to the
        /// stick by NewSecurity.
        /// </summary>
        private DraveTor.Device.UserData _userData;
        /// <summary>
        /// True only when the stick's registration number was empty on Start, or as NewSetup's
        /// control reports; passed to RegisterUserOnline.
        /// </summary>
        private bool _isNewDevice;
        /// <summary>
        /// Comes from the settings control; NewSecurity inserts it when SettingId is 0 and updates
        /// it otherwise.
        /// </summary>
        private UserSettings _userSettings;
        /// <summary>
        /// The control on screen. Next casts it to the type its step expects, so it has to be the
        /// one LoadControl built for the current WizardStep.
        /// </summary>
        private Control currentControl;

        public User User => _user;
        public UserSettings UserSettings => _userSettings;

        public DraveTor.BusinessObjects.Device Device => _device;
        public DraveTor.Device.UserData UserData => _userData;

        /// <summary>
        /// Passed to the security and user controls. Start sets it false for a stick with an empty
        /// registration number, and true when the stick has a number, has no device record and
        /// LogConfigureGet returns null.
        /// </summary>
        public bool HasPassword { get; set; }

        /// <summary>
        /// Set by the caller before the form loads, to start at NewSecurity, or by the
        /// DeviceReplacement step. While true, NewSecurity leaves the user and settings records
        /// unsaved. A successful NewSetup clears it.
        /// </summary>
        public bool Replacement { get; set; }
        /// <summary>
        /// Becomes true only on the PersonalPlate route from Start. It sends NewSetup on to
        /// PersonalPassword and hides Back on NewSetup.
        /// </summary>
        public bool IsPrivatePlate { get; set; }

        private readonly ILogger _logger = LogManager.GetCurrentClassLogger();

        public form_DeviceRegister()
        {
            InitializeComponent();

        }

        /// <summary>
        /// In replacement mode, loads the device record for Program.Device's serial, moves the
        /// stick's serial onto it, copies its registration date into the user data and starts at
        /// NewSecurity. Errors are logged and the form still opens.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {

            try
            {
                if (Replacement)
                {
                    _device = DraveTor.BusinessObjects.Device.GetDevice(Program.Device.DeviceSerial);
                    // The stick is read only when no user data is held yet.
                    _userData = _userData ?? Program.Stick.UserDataGet();
                    _device.DeviceSerial = _userData.DeviceSerial;
                    _userData.RegistrationDate = _device.RegistrationDate;
                    WizardStep = EnumWizardSteps.NewSecurity;
                }
                // Without Replacement this builds the control for whatever step WizardStep already
                // holds.
                LoadControl();
                // Reset after the first control is built, so that only the PersonalPlate branch of
                // Start can turn it on.
                IsPrivatePlate = false;

            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

            // Called after the form's own setup, so Load handlers see the first step already in
            // place.
            base.OnLoad(e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            // Setting DialogResult closes the dialog through OnFormClosing, which may refuse it (a
            // Close() after a refusal asked Mono a second time).
        }

        /// <summary>
        /// Each case either moves on, adding the current step to History first so Back can return
        /// to it, or stays put when the step's Save or Validate returns false. LoadControl runs
        /// after the switch in both cases, so a step that stays put still gets a newly built
        /// control. Only the NewSecurity error paths return early and skip that rebuild.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {


                switch (WizardStep)
                {
                    case EnumWizardSteps.Start:
                        _userData = Program.Stick.UserDataGet();
                        // An empty registration number takes the new-device route; any other value
                        // looks the device record up by the stick's serial.
                        if (_userData.RegistrationNumber == "")
                        {
                            _isNewDevice = true;
                            HasPassword = false;

                            History.Add(WizardStep);
                            WizardStep = EnumWizardSteps.NewDevice;
                            _device = null;
                        }
                        else
                        {
                            // No record for this serial means the stick is registered but unknown
                            // here. The stick is logged out and the new-device route is taken,
                            // with HasPassword set when the log configuration reads back null.
                            _device = DraveTor.BusinessObjects.Device.GetDevice(_userData.DeviceSerial);
                            if (_device != null)
                            {
                                _user = User.GetById(_device.UserId);


                                History.Add(WizardStep);
                                WizardStep = EnumWizardSteps.PersonalPlate;
                                IsPrivatePlate = true;

                            }
                            else
                            {
                                Program.Stick.Logout();

                                if (Program.Stick.LogConfigureGet() == null)
                                {
                                    HasPassword = true;
                                }

                                History.Add(WizardStep);
                                WizardStep = EnumWizardSteps.NewDevice;


                            }


                        }
                        break;
                    case EnumWizardSteps.EnvironmentSettings:

                        // Stays on this step when Save fails; on success the settings control
                        // supplies both the settings and the device.
                        var deviceRegisterSettings = (DeviceRegisterSettings)currentControl;
                        if (deviceRegisterSettings.Save())
                        {

                            _userSettings = deviceRegisterSettings.UserSettings;
                            _device = deviceRegisterSettings.Device;

                            History.Add(WizardStep);
                            WizardStep = EnumWizardSteps.NewSetup;
                        }
                        break;
                    case EnumWizardSteps.PersonalPlate:
                        // Marks the existing record closed in the store. The in-memory object is
                        // then turned back into an open template for a new device: DeviceId 0
                        // makes PersonalPassword insert a new row, while the registration number
                        // and other untouched fields carry over.
                        _user = User.GetById(_device.UserId);
                        _device.Closed = true;
                        _device.Update();
                        // Only the stored row stays closed; the template reopened here is the one
                        // the next record is built from.
                        _device.Closed = false;

                        _device.DeviceId = 0;
                        _device.LastPointer = 0;
                        _device.Make = "";
                        _device.OdometerStart = 0;
                        _device.PurchaseValue = 0;
                        _device.RegistrationDate = "";
                        _device.VehicleUid = 0;
                        _device.Year = "";

                        History.Add(WizardStep);
                        WizardStep = EnumWizardSteps.NewSetup;

                        break;
                    case EnumWizardSteps.PersonalPassword:
                        // A wrong password shows a message and keeps the step. On success the
                        // prepared device gets the stick's serial, is inserted with an opening
                        // odometer reading dated in UTC, is registered online, and the stick's log
                        // data is cleared before the dialog closes with OK.
                        if (((DeviceRegisterPassword)currentControl).Save())
                        {
                            _device.DeviceSerial = _userData.DeviceSerial;

                            _device.LastPointer = 0;

                            _device.Insert();

                            // The odometer row reads DeviceId after Insert, so the two statements
                            // must stay in this order.
                            var newOdometer = new Odometer
                            {
                                DeviceId = _device.DeviceId,
                                Date = DateTime.UtcNow,
                                Reading = _device.OdometerStart
                            };
                            newOdometer.Save();



                            // Falls back to the device's owner when no user was loaded earlier.
                            if (_user == null)
                            {
                                _user = User.GetById(_device.UserId);
                            }
                            AppUtil.RegisterUserOnline(_isNewDevice, _user, _device);

                            Program.Stick.LogDataClear();

                            // An OK result lets OnFormClosing close the dialog without the cancel
                            // prompt.
                            DialogResult = DialogResult.OK;
                            Close();
                        }
                        else
                        {
                            MessageBox.Show("Incorrect password.", "Password", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }


                        break;
                    case EnumWizardSteps.NewDevice:
                        History.Add(WizardStep);
                        WizardStep = EnumWizardSteps.UserRegistration;
                        break;

                    case EnumWizardSteps.Share:
                        History.Add(WizardStep);
                        WizardStep = EnumWizardSteps.Tip1;
                        break;
                    case EnumWizardSteps.Tip1:
                        History.Add(WizardStep);
                        WizardStep = EnumWizardSteps.Tip2;
                        break;
                    case EnumWizardSteps.Tip2:
                        History.Add(WizardStep);
                        WizardStep = EnumWizardSteps.Finish;
                        break;
                    case EnumWizardSteps.NewSetup:


                        // On a successful Save, the device, user data and new-device flag all come
                        // from the setup control. The plate route goes to PersonalPassword.
                        // Otherwise an open device with the same registration number leads to
                        // DeviceReplacement, and no match leads to NewSecurity. A failed lookup is
                        // logged and also goes to NewSecurity.
                        var deviceRegisterNew = (DeviceRegisterNew)currentControl;
                        if (deviceRegisterNew.Save())
                        {
                            // Cleared so that, after going Back from NewSecurity, only passing
                            // DeviceReplacement again turns replacement on.
                            Replacement = false;
                            _device = deviceRegisterNew.Device;

                            _userData = deviceRegisterNew.UserData;
                            _isNewDevice = deviceRegisterNew.IsNewDevice;

                            try
                            {
                                if (IsPrivatePlate)
                                {
                                    History.Add(WizardStep);
                                    WizardStep = EnumWizardSteps.PersonalPassword;
                                }
                                else
                                {
                                    // If two open devices share the registration number, First
                                    // takes whichever one GetDevices lists first.
                                    var devices =
                                        DraveTor.BusinessObjects.Device.GetDevices().Where(
                                            c => c.Closed == false && c.RegistrationNumber == _device.RegistrationNumber);
                                    if (devices.Count() > 0)
                                    {
                                        // The existing record replaces the one the setup control
                                        // produced; its owner is loaded only when UserId is
                                        // non-zero.
                                        _device = devices.First();
                                        if (_device.UserId != 0)
                                        {
                                            _user = User.GetById(_device.UserId);
                                        }

                                        History.Add(WizardStep);
                                        WizardStep = EnumWizardSteps.DeviceReplacement;

                                    }
                                    else
                                    {
                                        History.Add(WizardStep);
                                        WizardStep = EnumWizardSteps.NewSecurity;
                                    }
                                }


                            }
                            catch (Exception ex)
                            {
                                _logger.Error(ex);
                                History.Add(WizardStep);
                                WizardStep = EnumWizardSteps.NewSecurity;
                            }
                        }
                        break;
                    case EnumWizardSteps.NewSecurity:
                        ((DeviceRegisterSecurity)currentControl).HasPassword = HasPassword;
                        // The control's Save decides whether to go on. The stick password is then
                        // cleared, set to the device's password and checked by logging in. Any
                        // failure shows an error and returns without recording the step or
                        // rebuilding the page.
                        if (((DeviceRegisterSecurity)currentControl).Save())
                        {

                            Program.Stick.PasswordClear();
                            if (Program.Stick.PasswordSet(_device.Password))
                            {
                                _device.LoggedIn = Program.Stick.Login(_device.Password);
                                if (_device.LoggedIn == false)
                                {
                                    WinUtil.ShowErrorMessage(this, "The password was not able to be set on the device.", "Device Registration...");
                                    return;
                                }
                            }
                            else
                            {
                                WinUtil.ShowErrorMessage(this, "The password was not able to be set on the device.", "Device Registration...");
                                return;
                            }
                            
                            // On the replacement route the existing user and settings are kept as
                            // they are and are not written.
                            if (Replacement == false)
                            {

                                // A UserId of 0 means a new user; the settings take the UserId
                                // after Insert so they point at that user's row.
                                if (_user.UserId == 0)
                                {
                                    _user.Insert();
                                    _userSettings.UserId = _user.UserId;
                                }
                                else
                                {
                                    _user.Update();
                                }




                                // With no zone chosen, the default IANA zone is used, and the
                                // device inherits the settings' zone below when it has none of its
                                // own.
                                _userSettings.TimeZoneId = _userSettings.TimeZoneId ?? DraveTor.Geometrics.TimeZone.Default.IanaTimeZone;

                                if (_userSettings.SettingId == 0)
                                {
                                    _userSettings.Insert();
                                }
                                else
                                {
                                    _userSettings.Update();
                                }

                            }

                            // The device is linked to the user on both routes.
                            _device.UserId = _user.UserId;
                            _device.TimeZoneId = _device.TimeZoneId ?? _userSettings.TimeZoneId;


                            // A DeviceId of 0 means the device is not stored yet: it is inserted,
                            // gets an opening odometer reading and is registered online. A
                            // non-zero id, as with a record chosen on DeviceReplacement, is
                            // updated and not registered online.
                            if (_device.DeviceId == 0)
                            {
                                _device.Insert();


                                var newOdometer = new Odometer
                                {
                                    DeviceId = _device.DeviceId,
                                    Date = DateTime.UtcNow,
                                    Reading = _device.OdometerStart
                                };

                                newOdometer.Save();

                                // Both branches publish the settings and initialise Geometry from
                                // the device's distance unit and the settings' zone, currency and
                                // gallons flag after the records are saved.
                                Program.UserSettings = _userSettings;

                                DraveTor.Geometrics.Geometry.Initialise((EnumDistanceUnit)_device.DistanceUnit, _userSettings.TimeZoneId, _userSettings.CurrencySymbol, _userSettings.CurrencyIsoSymbol, _userSettings.UseGallons);

                                AppUtil.RegisterUserOnline(_isNewDevice, _user, _device);
                            }
                            else
                            {
                                _device.Update();

                                Program.UserSettings = _userSettings;

                                DraveTor.Geometrics.Geometry.Initialise((EnumDistanceUnit)_device.DistanceUnit, _userSettings.TimeZoneId, _userSettings.CurrencySymbol, _userSettings.CurrencyIsoSymbol, _userSettings.UseGallons);
                            }

                            // Published for the rest of the program before the stick receives its
                            // log configuration and the updated user data.
                            Program.Device = _device;

                            // Called with fixed arguments; the Start step reads LogConfigureGet
                            // back when it decides HasPassword.
                            Program.Stick.LogConfigureSet(3, 3, 3, 3, 3, 3, true, 0);
                            Program.Stick.UserDataSet(_userData);
                            Program.UserData = _userData;

                            History.Add(WizardStep);
                            WizardStep = EnumWizardSteps.Share;
                        }
                        else
                        {
                            MessageBox.Show("Incorrect password.", "Password", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }


                        break;
                    case EnumWizardSteps.UserRegistration:
                        // Controls[0] is the same object as currentControl, because LoadControl
                        // clears the placeholder and adds only that control.
                        var deviceRegisterUser = (DeviceRegisterUser)controlPlaceholder.Controls[0];

                        if (deviceRegisterUser.Validate())
                        {
                            _user = deviceRegisterUser.EditUser;
                            History.Add(WizardStep);
                            WizardStep = EnumWizardSteps.UserSecurity;
                        }
                        break;
                    case EnumWizardSteps.UserSecurity:
                        var deviceUserSecurity = (DeviceUserSecurity)controlPlaceholder.Controls[0];

                        if (deviceUserSecurity.Validate())
                        {
                            // The security control returns the edited user, which is stamped with
                            // the program's identity.
                            _user = deviceUserSecurity.EditUser;
                            _user.Identity = Program.UserIdentity;
                            // A new user (UserId 0) gets the email as username, a fixed password
                            // and role id 1; an existing user keeps these values.
                            if (_user.UserId == 0)
                            {
                                _user.Username = _user.Email;
                                _user.Password = "password";
                                _user.UserRoleId = 1;
                            }

                            History.Add(WizardStep);
                            WizardStep = EnumWizardSteps.EnvironmentSettings;
                        }
                        break;

                    case EnumWizardSteps.DeviceReplacement:
                        // Accepting the replacement moves the stick's serial onto the existing
                        // record and copies that record's registration date into the stick's user
                        // data.
                        Replacement = true;
                        _device.DeviceSerial = _userData.DeviceSerial;
                        _userData.RegistrationDate = _device.RegistrationDate;

                        History.Add(WizardStep);
                        WizardStep = EnumWizardSteps.NewSecurity;
                        break;


                    case EnumWizardSteps.Finish:
                        // Closing with OK skips the cancel confirmation.
                        DialogResult = DialogResult.OK;
                        Close();
                        break;


                }

                // A failure here is logged and shown, but WizardStep and History have already
                // moved on.
                try
                {
                    LoadControl();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                    WinUtil.ShowErrorMessage(this, ex, "Error Loading Screen...");
                }

            }
            catch (Exception ex)
            {

                _logger.Error(ex);
                WinUtil.ShowErrorMessage(this, ex, "Error Loading Screen...");
            }
        }

        /// <summary>
        /// Restores the last step in History and rebuilds its control. For example, on UserSecurity
        /// with History [Start, NewDevice, UserRegistration], Back shows UserRegistration and
        /// leaves [Start, NewDevice]. Remove drops the first matching entry, so a step listed twice
        /// loses its earliest copy. An empty History does nothing.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {

            try
            {
                if (History.Count > 0)
                {
                    WizardStep = History.Last();
                    LoadControl();
                    History.Remove(WizardStep);
                }

            }
            catch (Exception ex)
            {

                _logger.Error(ex);
                WinUtil.ShowErrorMessage(this, ex, "Error Loading Screen...");
            }
        }




        /// <summary>
        /// Builds a new control for the current step and sets the four button states. Values
        /// entered on a page survive only through the fields passed into the constructors, because
        /// every visit creates a fresh control. A step with no case, or the IncorrectFirmware case,
        /// builds nothing and shows the previous currentControl again. Errors are only logged.
        /// </summary>
        private void LoadControl()
        {
            try
            {

                // The first call also removes the settings control that the designer placed in the
                // panel.
                controlPlaceholder.Controls.Clear();

                switch (WizardStep)
                {
                    case EnumWizardSteps.Start:
                        currentControl = new DeviceRegisterStart();
                        btnBack.Visible = false;
                        btnNext.Visible = true;
                        btnNext.Enabled = true;
                        btnCancel.Visible = true;
                        break;
                    case EnumWizardSteps.EnvironmentSettings:
                        currentControl = new DeviceRegisterSettings(_userSettings, _device, _user);
                        btnBack.Visible = true;
                        btnNext.Visible = true;
                        btnNext.Enabled = false;
                        btnCancel.Visible = true;
                        break;
                    case EnumWizardSteps.PersonalPlate:
                        currentControl = new DeviceRegisterPersonalPlate(_device);
                        btnBack.Visible = true;
                        btnNext.Visible = true;
                        btnNext.Enabled = false;
                        btnCancel.Visible = true;
                        break;
                    case EnumWizardSteps.PersonalPassword:
                        currentControl = new DeviceRegisterPassword(_device, _userData);
                        btnBack.Visible = true;
                        btnNext.Visible = true;
                        btnNext.Enabled = false;
                        // Not every case resets the button text, so cases that can follow this one
                        // set the text back to Next themselves.
                        btnNext.Text = @"&Finish";
                        btnCancel.Visible = true;
                        break;
                    case EnumWizardSteps.NewDevice:
                        currentControl = new DeviceRegisterTerms();
                        btnBack.Visible = true;
                        btnNext.Visible = true;
                        btnNext.Enabled = false;
                        btnCancel.Visible = true;
                        break;
                    case EnumWizardSteps.NewSetup:
                        currentControl = new DeviceRegisterNew(_user, _device, _userData, _userSettings, IsPrivatePlate);

                        // Back is hidden on the plate route, so that route cannot return to
                        // PersonalPlate, which has already closed the old record.
                        if (IsPrivatePlate)
                        {
                            btnBack.Visible = false;
                        }
                        else
                        {
                            btnBack.Visible = true;
                        }



                        btnNext.Visible = true;
                        btnNext.Enabled = false;
                        btnNext.Text = @"&Next";
                        btnCancel.Visible = true;
                        break;
                    case EnumWizardSteps.NewSecurity:
                        currentControl = new DeviceRegisterSecurity(HasPassword, Replacement, _device, _userData);
                        btnBack.Visible = true;
                        btnNext.Visible = true;
                        btnNext.Enabled = false;
                        btnNext.Text = @"&Next";
                        btnCancel.Visible = true;
                        break;
                    // No control is built for this step; Cancel is relabelled Close.
                    case EnumWizardSteps.IncorrectFirmware:
                        btnBack.Visible = false;
                        btnNext.Visible = false;
                        btnCancel.Visible = true;
                        btnCancel.Text = @"&Close";
                        break;
                    case EnumWizardSteps.DeviceReplacement:
                        currentControl = new DeviceRegisterReplacement(_device);
                        btnBack.Visible = true;
                        btnNext.Visible = true;
                        btnNext.Enabled = false;
                        btnCancel.Visible = true;
                        btnNext.Text = @"&Next";
                        break;
                    case EnumWizardSteps.Share:
                        currentControl = new DeviceRegisterShare();
                        btnBack.Visible = false;
                        btnNext.Visible = true;
                        btnCancel.Visible = false;
                        btnNext.Text = @"&Next";
                        break;
                    case EnumWizardSteps.Tip1:
                        currentControl = new DeviceRegisterTip1();
                        btnBack.Visible = true;
                        btnNext.Visible = true;
                        btnCancel.Visible = false;
                        btnNext.Text = @"&Next";
                        break;
                    case EnumWizardSteps.Tip2:
                        currentControl = new DeviceRegisterTip2();
                        btnBack.Visible = true;
                        btnNext.Visible = true;
                        btnCancel.Visible = false;
                        btnNext.Text = @"&Next";
                        break;

                    case EnumWizardSteps.Finish:
                        currentControl = new DeviceRegisterFinish();
                        btnBack.Visible = true;
                        btnNext.Visible = true;
                        btnCancel.Visible = false;
                        btnNext.Text = @"&Finish";
                        break;

                    case EnumWizardSteps.UserRegistration:
                        var deviceRegisterUser = new DeviceRegisterUser(HasPassword, Replacement, false);
                        deviceRegisterUser.EditUser = _user;
                        currentControl = deviceRegisterUser;
                        btnBack.Visible = true;
                        btnNext.Visible = true;
                        btnNext.Enabled = true;
                        btnNext.Text = @"&Next";
                        btnCancel.Visible = true;
                        break;
                    case EnumWizardSteps.UserSecurity:
                        var deviceUserSecurity = new DeviceUserSecurity();
                        deviceUserSecurity.EditUser = _user;
                        currentControl = deviceUserSecurity;
                        btnBack.Visible = true;
                        btnNext.Visible = true;
                        btnNext.Enabled = true;
                        btnNext.Text = @"Next";
                        btnCancel.Visible = true;
                        break;



                }

                // currentControl is null only before the first control has been built.
                if (null != currentControl)
                {
                    controlPlaceholder.Controls.Add(currentControl);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);

            }

        }

        /// <summary>
        /// Only a close with a Cancel result, whether from the user or with reason None, prompts
        /// for confirmation, and any answer but Yes keeps the dialog open. OK results close without
        /// asking.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A user's close of a modal dialog (close box, Close()) comes as Cancel on Windows; Mono leaves it None.
            if (Modal && DialogResult == DialogResult.None) DialogResult = DialogResult.Cancel;
            if (DialogResult == DialogResult.Cancel)
            {


                if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.None)
                {
                    if (MessageBox.Show("By not completing the registration process, trip data from the device will not be retrieved.\n\r\n\rAre you sure you want to cancel?", "Register device", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                        // User does not want to close the form.  
                        e.Cancel = true;
                    }
                }
            }

            base.OnFormClosing(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape follows the Cancel button's path, including the confirmation, and the key is
            // still passed on to the base handler.
            if (keyData == Keys.Escape)
            {
                btnCancel.PerformClick();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Opens the share dialog modally; errors are logged and not shown.
        /// </summary>
        private void picFacebookShare_Click(object sender, EventArgs e)
        {
            try
            {
                var form = new form_Facebook(EnumFacebookMode.Share);
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Opens the like dialog modally; errors are logged and not shown.
        /// </summary>
        private void picFacebookLike_Click(object sender, EventArgs e)
        {

            try
            {
                var form = new form_Facebook(EnumFacebookMode.Like);
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
 
        }
    }
}
