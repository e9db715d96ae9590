/*
 * Reacts to a device being plugged in or removed on the main form, lets the user edit the selected
 * trip, and fills the report menus with one button per financial year. On insertion,
 * OnDeviceInserted runs HandleDeviceInserted through Util.InvokeIfNecessary. That handler reads
 * the stick, applies any pending reset and finds the matching Device record by serial or
 * registration number, prompting the user to fix, register or log in when needed. On success it
 * publishes Device, UserData and UserSettings to the Program statics and starts trip loading.
 * Program.DeviceHoldDetection makes insertions ignored while SharedEditSelectedTrip has edit
 * dialogs open. _lastDeviceId remembers the last logged-in device, so reinserting that same device
 * skips login and only refreshes the screens.
 */
#region Namespaces

using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DraveTor.UI.Classes;
using DevExpress.XtraBars;
using System.Threading;
using System.ComponentModel;
using DraveTor.BusinessObjects;
using DraveTor.Device;
using DraveTor.Utilities;
using DraveTor.Utilities.Extensions.StringExtensions;
using NLog;
using DraveTor.Windows.Forms;
using DraveTor.BusinessObjects.Base;
using DraveTor.Sentient.BusinessObjects;
using System.IO;
using DevExpress.XtraPrinting;
using DraveTor.UI.Resources;
using DraveTor.Geometrics;

#endregion

namespace DraveTor.UI.Forms
{
    public partial class form_Main : ApplicationForm
    {
        #region Methods

        /// <summary>
        /// Starts trip loading without making the caller wait: RunWorkerAsync returns at once, so
        /// HandleDeviceInserted carries on to the usage warnings while LoadTrips is still pending.
        /// </summary>
        void LoadTripsAsync()
        {
            // A fresh worker is made on each call, so overlapping calls each carry their own
            // DoWork and RunWorkerCompleted handlers.
            BackgroundWorker bw = new BackgroundWorker();

            // specify the doWork handler.
            bw.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);

            // specify the runWorkerCompleted handler.
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);

            _logger.Debug("Starting LoadTripAsync background worker");

            // No argument is passed, so e.Argument in backgroundWorker_DoWork is null.
            bw.RunWorkerAsync();
            
        }

        /// <summary>
        /// runs when the background worker completes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Raised after backgroundWorker_DoWork returns; it only logs, so nothing on the form
            // depends on this completion.
            _logger.Debug("LoadTripAsync background worker complete");
        }

        /// <summary>
        /// Runs on a thread-pool thread but does no work of its own: LoadTrips is handed to
        /// Util.InvokeIfNecessary with the form as target, rather than being called directly on the
        /// pool thread.
        /// </summary>
        void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The parameter 'e' contains the object representing the argument passed when invoking the background thread via 
            // bw.RunWorkerAsync(). I did not use such feature here.
            object param = e.Argument;

            Util.InvokeIfNecessary(this, () =>
            {
                LoadTrips();
            });
        }

        /// <summary>
        /// Runs the whole insert sequence. It checks the hold flag, brings the window back, turns
        /// off NMEA and rejects unsupported sticks. It then reads user data, runs any requested
        /// reset and resolves the Device record. When that record is missing or incomplete it
        /// prompts for a fix, a new registration or a login. Finally it publishes the result and
        /// starts trip loading. Most failure paths clear the device display with SetScreen and
        /// SetDeviceScreen(null, null) and return. An exception anywhere is logged and shown in a
        /// single error box.
        /// </summary>
        void HandleDeviceInserted(DeviceDetectedEventArgs e)
        {
            try
            {
                _logger.Debug("Handle device inserted called");

                // Brings the main window to the foreground before the wait screen and any dialogs
                // appear.
                Util.InvokeIfNecessary(this, () =>
                {
                    this.Activate();
                });
                        
                ShowWaitScreen("Device Detected...");

                _logger.Debug("e.Plugged in = {0}, _holdDetection = {1}", e.PluggedIn, Program.DeviceHoldDetection);

                // When the event reports an unplug, this whole branch is skipped and only the
                // SetScreen call and the trailing wait-screen sequence run.
                if (e.PluggedIn)
                {
                    // DeviceHoldDetection is true while SharedEditSelectedTrip has its dialogs
                    // open, so an insertion during trip editing is dropped here. It is not queued
                    // for later.
                    if (Program.DeviceHoldDetection)
                    {
                        _logger.Debug("e.Plugged in = {0}", e.PluggedIn);
                        HideWaitScreen();
                        return;
                    }

                    // Invoke needs a window handle, so the restore only happens once the handle
                    // exists. A hidden form is shown and un-minimized, and a visible but minimized
                    // form is only set back to Normal.
                    if (IsHandleCreated)
                    {
                        if (!Visible)
                        {
                            Invoke((MethodInvoker)delegate
                            {
                                Show();
                                if (WindowState == FormWindowState.Minimized)
                                {
                                    WindowState = FormWindowState.Normal;
                                }
                            });
                        }
                        else if (WindowState == FormWindowState.Minimized)
                        {
                            Invoke((MethodInvoker)delegate
                            {
                                WindowState = FormWindowState.Normal;
                            });
                        }
                    }

                    _logger.Debug("Calling Stick.NMEADisable()");

                    // NMEA output is turned off before the support check and the user-data read,
                    // so every later stick command runs with it off.
                    Program.Stick.NMEADisable();

                    _logger.Debug("Finished calling Stick.NMEADisable()");

                    if (!Program.Stick.IsSupported)
                    {
                        _logger.Debug("Stick is not supported");

                        // Waits for the update check to finish before showing the error, polling
                        // every 100 ms. DoEvents keeps the message loop pumping while this code
                        // blocks the UI thread; without it the form would freeze for the whole
                        // wait.
                        while (_isCheckingForUpdates)
                        {
                            Thread.Sleep(100);

                            Application.DoEvents();
                        }

                        HideWaitScreen();

                        WinUtil.ShowErrorMessage(this, "The device inserted is not an approved Little LogBook device. Application aborted.", "Unsupported Device Inserted...");

                        var forms = Application.OpenForms;

                        // Shutdown is followed directly by return, so nothing after this point
                        // runs for an unsupported stick.
                        Program.Shutdown();

                        return;
                    }


                    _logger.Debug("Getting Stick.UserDataGet()");

                    // The user data read here feeds the factory reset (serial and registration
                    // date) and all the serial and registration-number matching further down.
                    UserData userData = Program.Stick.UserDataGet();

                    _logger.Debug("Finished getting user data");

                    // Both reset requests are one-shot: each flag is cleared before the reset is
                    // tried, so a failed reset is not retried on the next insertion. The soft
                    // reset wins when both flags are set. For example, with both true only
                    // DeviceReset runs, and HardResetGpsDevice stays true for a later insertion.
                    if (Program.SoftResetGpsDevice)
                    {
                        _logger.Debug("Program.SoftResetGpsDevice is true");

                        Program.SoftResetGpsDevice = false;

                        if (Program.Stick != null && Program.Stick.IsPresent)
                        {
                            _logger.Debug("Stick is present, calling DeviceReset()");

                            if (Program.Stick.DeviceReset())
                            {
                                _logger.Debug("Finished calling DeviceReset()");

                                HideWaitScreen();

                                MessageBox.Show("The GPS device was successfully reset", "GPS Reset...", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            }
                            else
                            {
                                _logger.Debug("Device was not successfully reset");

                                HideWaitScreen();

                                MessageBox.Show("The GPS device was not successfully reset", "GPS Reset...", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }

                            // The wait screen comes back after the message box because processing
                            // continues with the database lookup.
                            ShowWaitScreen();
                        }
                    }
                    else if (Program.HardResetGpsDevice)
                    {
                        _logger.Debug("Program.HardResetGpsDevice is true");

                        Program.HardResetGpsDevice = false;

                        // A factory reset needs the stick present, user data present, and a serial
                        // and registration date that pass the None() checks, because those two
                        // values are passed to FactoryReset. Otherwise no reset is attempted and
                        // the user only gets the error box.
                        if (Program.Stick != null && Program.Stick.IsPresent && userData != null && !userData.DeviceSerial.None() && !userData.RegistrationDate.None())
                        {
                            _logger.Debug("Stick is present and userData is not null.  Calling Stick.FactoryReset()");

                            if (Program.Stick.FactoryReset(userData.DeviceSerial, userData.RegistrationDate))
                            {
                                _logger.Debug("Finished calling Stick.FactoryReset()");

                                HideWaitScreen();

                                MessageBox.Show("The GPS device was successfully reset back to factory settings", "GPS Reset...", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            }
                            else
                            {
                                _logger.Debug(Program.Stick.InternalException, "Stick.FactoryReset() failed");

                                HideWaitScreen();

                                MessageBox.Show("The GPS device was not successfully reset back to factory settings", "GPS Reset...", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }

                            ShowWaitScreen();
                        }
                        else
                        {
                            HideWaitScreen();

                            MessageBox.Show("The 'Factory Reset' instruction was received, but there was no user data on the device to persist waranty information.  The GPS device was not successfully reset back to factory settings", "GPS Reset...", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                    }

                    // Checked once, after NMEADisable, UserDataGet and any reset. A failure clears
                    // the device display and ends handling without resolving a device.
                    if (!Program.Stick.CommandSuccess)
                    {
                        _logger.Debug(Program.Stick.InternalException, "Error communicating with device");

                        HideWaitScreen();
                        MessageBox.Show("Error communicating with device.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        SetScreen();
                        SetDeviceScreen(null, null);
                        return;
                    }

                    DraveTor.BusinessObjects.Device device = null;

                    // A null serial becomes "", and an empty serial skips both database lookups,
                    // so device stays null and the flow goes on to the registration-number checks.
                    string deviceSerialNumber = (userData.DeviceSerial ?? "").Trim();

                    if (deviceSerialNumber.Length > 0) {
                        device = DraveTor.BusinessObjects.Device.GetByDeviceSerial(deviceSerialNumber);
                    }
                    // This second lookup runs only when the trimmed serial found nothing. It
                    // retries with the serial exactly as the stick reported it, for example "ABC "
                    // after "ABC", and a record found this way is saved.
                    if (deviceSerialNumber.Length > 0 && (device == null)) {
                        device = DraveTor.BusinessObjects.Device.GetByDeviceSerial(userData.DeviceSerial);
                        if (device != null) {
                            device.DeviceSerial = device.DeviceSerial;
                            device.Save();
                        }
                    }

                    if (device != null)
                    {
                        _logger.Debug("User device is not null: DeviceId={0}, DeviceSerial={1}, LastPointer={2}", device.DeviceId, device.DeviceSerial, device.LastPointer);

                        // Fast path for reinserting the device that is already logged in. Stats
                        // and screens are refreshed and the method returns, skipping the vehicle
                        // close, login, folder setup and trip loading. The old-generation notice
                        // is still shown.
                        if (_lastDeviceId == device.DeviceId)
                        {
                            _logger.Debug("Calling UpdateDeviceStats()");

                            UpdateDeviceStats();

                            _logger.Debug("Finished calling UpdateDeviceStats()");

                            SetScreen();

                            _logger.Debug("Calling SetDeviceScreen()");

                            SetDeviceScreen(userData, device);

                            _logger.Debug("Finished calling SetDeviceScreen()");

                            HideWaitScreen();

                            if (Program.Stick.IsPresent && Program.Stick.IsOldGenerationDevice)
                            {
                                _logger.Debug("Stick is old generation");

                                Util.InvokeIfNecessary(this, () =>
                                {
                                    form_OldGenerationDeviceNotice frmOldGenerationDeviceNotice = new form_OldGenerationDeviceNotice();
                                    frmOldGenerationDeviceNotice.ShowDialog();
                                });
                            }

                            return;
                        }
                    }
       
                    // -1 is what SharedCloseVehicle receives when no database record matched the
                    // stick.
                    long userDeviceId = -1;

                    if (device != null)
                    {
                        userDeviceId = device.DeviceId;
                    }

                    _logger.Debug("userDevice ID: {0}", userDeviceId);
                    
                    // Only after startup and while a device is active, the current vehicle is
                    // closed before switching. If SharedCloseVehicle returns false, the insertion
                    // is abandoned with the device display cleared.
                    if (!Program.IsStartup && Program.Device != null) 
                    {
                        _logger.Debug("Not Program.IsStartup");

                        if (!SharedCloseVehicle(false, userDeviceId))
                        {
                            _logger.Debug("Couldn't close vehicle, returning.");

                            SetScreen();
                            SetDeviceScreen(null, null);
                            return;
                        }
                    }

                    if (Program.Stick.IsPresent && Program.Stick.IsOldGenerationDevice)
                    {
                        _logger.Debug("Stick is old generation, invoking old generation device notice.");

                        // The wait screen is hidden before the modal notice and shown again right
                        // after it.
                        HideWaitScreen();

                        Util.InvokeIfNecessary(this, () =>
                        {
                            form_OldGenerationDeviceNotice frmOldGenerationDeviceNotice = new form_OldGenerationDeviceNotice();
                            frmOldGenerationDeviceNotice.ShowDialog();
                        });
                    }

                    ShowWaitScreen("Device Detected...");

                    string deviceRegistrationNumber = (userData.RegistrationNumber ?? "").Trim();

                    _logger.Debug("deviceRegistrationNumber: '{0}', deviceSerialNumber: '{1}'", deviceRegistrationNumber, deviceSerialNumber);

                    UserSettings userSettings = null;

                    string supportErrorMessage = "";

                    // The stick has a registration number but no serial. With exactly one matching
                    // record the user may log in to repair the stick. More than one match is a
                    // support error. Zero matches leaves supportErrorMessage empty, so the flow
                    // falls through to the new-registration prompt below.
                    if (deviceSerialNumber.Length == 0 && deviceRegistrationNumber.Length > 0)
                    {
                        _logger.Debug("Calling Device.GetDevicesByRegistrationNumber(deviceRegistrationNumber)");

                        var devices = DraveTor.BusinessObjects.Device.GetDevicesByRegistrationNumber(deviceRegistrationNumber);

                        _logger.Debug("Finished calling Device.GetDevicesByRegistrationNumber, device count is {0}", devices.Count);

                        if (devices.Count > 0)
                        {
                            if (devices.Count == 1)
                            {
                                DraveTor.BusinessObjects.Device looseEnd = devices[0];

                                User looseEndUser = null;

                                // A user lookup only happens for a positive UserId; otherwise the
                                // record counts as having no user, and the support error below is
                                // shown.
                                if (looseEnd.UserId > 0)
                                {
                                    looseEndUser = User.GetById(looseEnd.UserId);
                                }
                                
                                if (looseEndUser == null)
                                {
                                    _logger.Debug("Loose end user object is null");

                                    supportErrorMessage = "The device is missing some vital information and although a vehicle was found with the associated registration number, a user was not.";
                                }
                                else
                                {
                                    StringBuilder sb = new StringBuilder();
                                    sb.AppendLine("The attached device is missing some vital information...");
                                    // Name and surname are joined and then trimmed, so a missing
                                    // part leaves no stray space.
                                    sb.AppendLine("The device belongs to " + (looseEndUser.Name + " " + looseEndUser.Surname).Trim());
                                    sb.AppendLine("The associated vehicle details are: '" + looseEnd.Make + " (" + looseEnd.Year + ")");
                                    sb.AppendLine("Registration number: '" + deviceRegistrationNumber + "'");

                                    _logger.Debug(sb.ToString());

                                    HideWaitScreen();

                                    if (WinUtil.ShowQuestionMessage(this, sb.ToString() + Environment.NewLine + "Would you like to log in to fix this problem?", "Device Information Mismatch...") == DialogResult.Yes)
                                    {
                                        _logger.Debug("User opted to fix loose end device");

                                        using form_DeviceLogin frmDeviceLogin = new form_DeviceLogin(looseEnd, true);

                                        // The repair only runs when the login dialog returns OK. A
                                        // cancel falls to the generic support error.
                                        if (frmDeviceLogin.ShowDialog() == DialogResult.OK)
                                        {
                                            _logger.Debug("User logged in");

                                            // Make sure the device serial entry is synced
                                            UserData newUserData = new UserData();

                                            // Updating the local serial here matters later. Once
                                            // it is non-empty, the "registered to another
                                            // computer" prompt is skipped and GetDevice looks up
                                            // this serial.
                                            deviceSerialNumber = (looseEnd.DeviceSerial ?? "").Trim();

                                            _logger.Debug("LooseEnd device serial number: {0}", deviceSerialNumber);

                                            // When the record has no serial either, one is made
                                            // from the current UTC time as an OLE Automation date.
                                            // Commas become dots so the text is the same in any
                                            // culture; for example "45123,5" in a comma-decimal
                                            // culture becomes "45123.5".
                                            if (deviceSerialNumber.Length == 0)
                                            {
                                                DateTime now = DateTime.Now;

                                                now = now.ToUniversalTime();
                                                
                                                deviceSerialNumber = now.ToOADate().ToString().Replace(",", ".");

                                                looseEnd.DeviceSerial = deviceSerialNumber;
                                                // The new serial is stored in the database before it
                                                // is written to the stick.
                                                looseEnd.Update();

                                                _logger.Debug("LooseEnd device new serial number: {0}", deviceSerialNumber);
                                            }

                                            newUserData.DeviceSerial = deviceSerialNumber;

                                            // Set registration date   
                                            string registrationDate = (userData.RegistrationDate ?? "").Trim();

                                            // The stick's registration date is kept when it has
                                            // one; otherwise the date on the database record is
                                            // used.
                                            if (registrationDate.Length == 0)
                                            {
                                                registrationDate = looseEnd.RegistrationDate;
                                            }

                                            newUserData.RegistrationDate = registrationDate;
                                            newUserData.RegistrationNumber = userData.RegistrationNumber;
                                            newUserData.SpareField = userData.SpareField;
                                            
                                            // The in-memory user data gets the repaired serial
                                            // too, so what is published later matches what was
                                            // written to the stick.
                                            userData.DeviceSerial = newUserData.DeviceSerial;

                                            _logger.Debug("Setting fixed user data: '{0}'", newUserData.ToString());

                                            // Writes the repaired user data to the stick, sets its
                                            // log configuration, then logs in with the record's
                                            // password. Only a successful login adopts looseEnd as
                                            // the device.
                                            Program.Stick.UserDataSet(newUserData);
                                            Program.Stick.LogConfigureSet(3, 3, 3, 3, 3, 3, true, 0);

                                            looseEnd.LoggedIn = Program.Stick.Login(looseEnd.Password);
                                            
                                            if (!looseEnd.LoggedIn)
                                            {
                                                supportErrorMessage = "The device was missing a serial number and although this was fixed, the password on the device does not match the registered password.";
                                            }
                                            else
                                            {
                                                device = looseEnd;
                                            }
                                        }
                                        else
                                        {
                                            supportErrorMessage = "The device is missing some vital information.";
                                        }
                                    }
                                    else 
                                    {
                                        supportErrorMessage = "The device is missing some vital information.";
                                    }
                                }
                            }
                            else
                            {
                                supportErrorMessage = "The device is missing some vital information and too many associated vehicles were found with the same registration number.";
                            }
                        }

                        // Every outcome of the registration-number lookup except "no matching
                        // record" or a successful repair sets a message. Any message ends handling
                        // with the device display cleared and a request to contact support.
                        if (supportErrorMessage.Length > 0)
                        {
                            SetScreen();
                            SetDeviceScreen(null, null);
                            HideWaitScreen();

                            _logger.Debug("supportErrorMessage: '{0}'", supportErrorMessage);

                            WinUtil.ShowErrorMessage(this, supportErrorMessage + Environment.NewLine + "Please contact support.", "Device Information Missing...");

                            return;
                        }
                    }

                    bool asNewRegistration = false;
                    // Check whether the device is registered to another computer
                    if (deviceSerialNumber.Length == 0 && deviceRegistrationNumber.Length > 0)
                    {
                        string message = "The attached device is registered to another computer..." + Environment.NewLine +
                                         "Registration Number: {0}" + Environment.NewLine +
                                         "Date Registered: {1}" + Environment.NewLine +
                                        Environment.NewLine +
                                         "Do you want to register the device on this computer?";

                        // Fills the message with the registration number and date exactly as
                        // stored on the stick, not the trimmed copies.
                        message = string.Format(message, userData.RegistrationNumber, userData.RegistrationDate);

                        _logger.Debug("message: '{0}'", message);

                        HideWaitScreen();

                        if (WinUtil.ShowQuestionMessage(this, message, "Device Registration...") == DialogResult.Yes)
                        {
                            _logger.Debug("User opted 'Yes' to new registration");
                            asNewRegistration = true;
                        }
                        else
                        {
                            _logger.Debug("User opted 'No' to new registration");

                            SetScreen();
                            SetDeviceScreen(null, null);
                            return;
                        }
                    }

                    // A new registration skips the lookup, and device is still null on that path
                    // because an empty serial never triggered one. Otherwise GetDevice replaces
                    // whatever device was found earlier, including a repaired looseEnd.
                    if (!asNewRegistration)
                    {
                        _logger.Debug("Not new registration, trying to find device object for serial number: '{0}'", deviceSerialNumber);

                        device = DraveTor.BusinessObjects.Device.GetDevice(deviceSerialNumber);
                    }

                    // With no record, the user must register the stick. LogConfigureGet is issued
                    // before the dialog opens. A cancel clears the device display and stops.
                    if (device == null)
                    {
                        _logger.Debug("Device object does not exist for serial number: '{0}'.  Showing register screen.", deviceSerialNumber);

                        Program.Stick.LogConfigureGet();

                        using form_DeviceRegister frmDeviceRegister = new form_DeviceRegister();

                        HideWaitScreen();

                        if (frmDeviceRegister.ShowDialog() == DialogResult.OK)
                        {
                            ShowWaitScreen("Loading vehicles...");

                            device = frmDeviceRegister.Device;
                            userSettings = frmDeviceRegister.UserSettings;
                            userData = frmDeviceRegister.UserData;

                            // After registration, vehicles load asynchronously. The Program
                            // statics are published and the download started on the form's thread,
                            // before the login check below runs.
                            LoadVehiclesAsync(false);

                            Invoke((MethodInvoker)delegate
                            {
                                ShowWaitScreen("Downloading Device...");

                                Program.DisableUpdate = false;
                                Program.Device = device;
                                Program.UserData = userData;
                                Program.UserSettings = userSettings;
                                
                                SharedDownloadDevice(true);
                            });
                        }
                        else
                        {
                            SetScreen();
                            SetDeviceScreen(null, null);
                            HideWaitScreen();
                            return;
                        }
                    }

                    // loginSuccess stays true when the device is the one last logged in. Otherwise
                    // it depends on the login dialog returning OK.
                    bool loginSuccess = true;
                    if (device.DeviceId != _lastDeviceId)
                    {
                        using form_DeviceLogin frmDeviceLogin = new form_DeviceLogin(device, true);

                        if (frmDeviceLogin.ShowDialog() != DialogResult.OK)
                        {
                            loginSuccess = false;
                        }
                    }

                    // On a failed login nothing is published here and the flow goes straight to
                    // SetScreen. The Program statics keep their earlier values, or the ones set
                    // just after a new registration.
                    if (loginSuccess)
                    {
                        Program.DisableUpdate = false;
                        Program.Device = device;
                        Program.UserData = userData;
                        Program.UserSettings = userSettings;

                        // The user lookup and online registration run on a pool thread, so folder
                        // setup and trip loading start without waiting for them. UpdateDeviceStats
                        // is routed through InvokeIfNecessary, while SetDeviceScreen is called
                        // directly from that thread.
                        ThreadPool.QueueUserWorkItem(x => {
                            _logger.Debug("Device changed.  Getting user object for user ID: {0}", device.UserId);

                            User user = User.GetById(device.UserId);
                            
                            _logger.Debug("User object found is: '{0}'", user != null ? user.ToString() : null);

                            this.SetDeviceScreen(userData, device);

                            DraveTor.Utilities.Util.InvokeIfNecessary(this, () =>
                            {
                                this.UpdateDeviceStats();
                            });
                            
                            AppUtil.RegisterUserOnline(false, user, device);

                        });

                        // Remembering the id here sends the next insertion of this same device
                        // down the fast path near the top.
                        _lastDeviceId = device.DeviceId;

                        // Errors while creating folders are caught and logged here, so a bad path
                        // does not stop trip loading or the usage warning.
                        try
                        {
                            string path = (Program.ApplicationSettings.BackupLocation ?? "").Trim();

                            // Each folder is created only when its setting is non-empty and the
                            // folder does not already exist.
                            if (path.Length > 0 && !Directory.Exists(path)){
                                Directory.CreateDirectory(path);

                                _logger.Debug("Created backup location: '{0}'", path);
                            }
                            else
                            {
                                _logger.Debug("Backup location is empty");
                            }
                            
                            // The report folders are only checked when user settings exist, which
                            // may be null unless set by registration.
                            if (Program.UserSettings != null)
                            {
                                _logger.Debug("Program.UserSettings: '{0}'", Program.UserSettings.ToString());

                                path = (Program.UserSettings.ReportsFolder ?? "").Trim();

                                if (path.Length > 0 && !Directory.Exists(path)){
                                    Directory.CreateDirectory(path);

                                    _logger.Debug("Created reports folder: '{0}'", Program.UserSettings.ReportsFolder);
                                }
                                else
                                {
                                    _logger.Debug("Reports folder is empty");
                                }

                                path = (Program.UserSettings.AlternativeReportsFolder ?? "").Trim();

                                if (path.Length > 0 && !Directory.Exists(path)){
                                    Directory.CreateDirectory(path);

                                    _logger.Debug("Created alternative reports folder: '{0}'", Program.UserSettings.AlternativeReportsFolder);
                                }
                                else
                                {
                                    _logger.Debug("Alternative reports folder is empty");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex, "Error in HandleDeviceInserted, DeviceChanged");
                        }

                        ShowWaitScreen("Loading Trips...");

                        LoadTripsAsync();
                        
                        // The usage value is read back from the progress bar's text with "%"
                        // removed. If parsing fails, deviceUsage stays 0 and no warning is shown.
                        double deviceUsage = 0;
                        
                        double.TryParse(prgDeviceUsage.EditValue.ToString().Replace("%", "").Trim(), out deviceUsage);

                        // The value is rounded before comparing. For example, 79.6 becomes 80,
                        // which gets the almost-full warning; 99.4 becomes 99, still almost full;
                        // 100 or more gets the full warning.
                        if ((int)Math.Round(deviceUsage) >= 80 && (int)Math.Round(deviceUsage) < 100)
                        {
                            _logger.Debug("Device is almost full, warning user.");

                            WinUtil.ShowWarningMessage(this, "Your device is almost full.  Please download and clear the device soon.", "Device Usage...");
                        }
                        else if ((int)Math.Round(deviceUsage) >= 100)
                        {
                            _logger.Debug("Device is full, warning user.");

                            WinUtil.ShowWarningMessage(this, "Your device is full.  Please download and clear the device.", "Device Usage...");
                        }
                    }
                }

                // Reached on every path through the try that doesn't return, including an unplug
                // event.
                SetScreen();
            }
            catch (Exception ex)
            {
                // Any exception in the handler is logged, the wait screen is hidden and one error
                // box is shown. Execution then continues to the trailing sequence below.
                _logger.Error(ex, "Error in HandleDeviceInserted.");
                HideWaitScreen();
                WinUtil.ShowErrorMessage(this, "An error occured when a device was detected", ex, "Device Error...");
            }

            // Runs only when the try block finished without returning or threw. SetScreen is
            // queued with BeginInvoke, so it runs later on the UI thread, after the wait screen is
            // hidden.
            ShowWaitScreen();

            BeginInvoke((MethodInvoker)delegate
            {
                SetScreen();
            });

            HideWaitScreen();
        }

        /// <summary>
        /// The handler runs through InvokeIfNecessary before the base class is notified.
        /// Program.DeviceDetecting is cleared afterwards, so it is false once this override
        /// returns, whatever path the handler took.
        /// </summary>
        protected override void OnDeviceInserted(DeviceDetectedEventArgs e)
        {
            _logger.Debug("Device Inserted");

            Util.InvokeIfNecessary(this, () =>
            {
                this.HandleDeviceInserted(e);
            });
            
            base.OnDeviceInserted(e);

            Program.DeviceDetecting = false;

            _logger.Debug("Set isDetecting to false");
        }

        /// <summary>
        /// Closes any open device program screen and refreshes stats, then notifies the base class.
        /// The device screen is redrawn from Program.UserData and Program.Device, which are not
        /// cleared here, so it still shows the last device's details.
        /// </summary>
        protected override void OnDeviceRemoved(DeviceDetectedEventArgs e)
        {
            _logger.Debug("Device is removed");

            ShowWaitScreen("Device Removed...");

            if (_activeDeviceProgramScreen != null)
            {
                _activeDeviceProgramScreen.Close();
            }

            Util.InvokeIfNecessary(this, () =>
            {
                this.UpdateDeviceStats();
            });
            
            base.OnDeviceRemoved(e);

            SetScreen();
            SetDeviceScreen(Program.UserData, Program.Device);
            HideWaitScreen();
        }

        /// <summary>
        /// Opens the edit dialog that fits the first selected trip. Recorded trips need at least
        /// two cached points and go to form_TripEdit, and manual trips go to form_TripNew. The
        /// grid, the Trips list and the date selector are updated when the dialog returns OK.
        /// </summary>
        public void SharedEditSelectedTrip()
        {
            // Device detection is held while the edit dialogs are open. The hold is released in
            // the finally block, so early returns inside the try also clear it.
            Program.DeviceHoldDetection = true;

            try{
                // Only the first selected row is edited. A row that is not a Trip returns at once,
                // and the finally block still releases the hold.
                if (smartGrid1.SelectedRowCount > 0) {
                    Trip trip = smartGrid1.GetSelectedRows().First() as Trip;

                    if (trip == null) return;

                    try {
                        if (!trip.IsManual)
                        {
                            if (trip.PointCache.Length < 2)
                            {
                                _logger.Debug("Not enough geographical points associated with trip {0}", trip.TripId);

                                WinUtil.ShowInformationMessage(this, "There are not enough geographical points associated with this trip." + Environment.NewLine + Environment.NewLine + "This is mostly due to a trip that had intermittent or poor satellite connectivity, or was left plugged in a stationary or static power supply.", "Notice on Trip Data...");
                                return;
                            }

                            // A missing internet connection only produces a warning; the edit
                            // dialog still opens.
                            if (!Program.IsConnectedToInternet(true))
                            {
                                WinUtil.ShowInformationMessage(this, "You do not have an internet connection.  The map might not render at all.", "Internet Disconnected...");
                            }

                            using (var frmTripEdit = new form_TripEdit(trip, false, true))
                            {
                                if (frmTripEdit.ShowDialog(this) == DialogResult.OK)
                                {
                                    // Merges the dialog's result into the grid and the list. Say
                                    // it returns an existing trip A and a new trip B: A's row is
                                    // refreshed, and B is added to both the grid and Trips. A
                                    // returned trip marked deleted is refreshed here and removed
                                    // just below.
                                    foreach (var item in frmTripEdit.Trips)
                                    {
                                        if (!item.IsDeleted && !Trips.Contains(item))
                                        {
                                            smartGrid1.AddRow(item);
                                            Trips.Add(item);
                                        }
                                        else
                                        {
                                            smartGrid1.RefreshRow(item);
                                        }
                                    }

                                    // Deleted trips are copied to an array first, so the grid
                                    // removal has a stable set while RemoveAll changes Trips.
                                    var deletedItems = (from item in Trips where item.IsDeleted select item).ToArray();
                                    smartGrid1.RemoveRange(deletedItems);
                                    Trips.RemoveAll(item => item.IsDeleted);

                                    smartGrid1.SelectRows(frmTripEdit.Trips);

                                    RefreshDateSelector();
                                }
                            }
                        }
                        else
                        {
                            // Manual trips are passed to form_TripNew as its third argument. On
                            // OK, the returned EditTrip is refreshed and selected rather than
                            // added.
                            using (var frmTripNew = new form_TripNew(null, false, trip))
                            {
                                if (frmTripNew.ShowDialog() == DialogResult.OK)
                                {
                                    smartGrid1.RefreshRow(frmTripNew.EditTrip);
                                    smartGrid1.SelectRow(frmTripNew.EditTrip);

                                    RefreshDateSelector();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from the dialogs are logged and shown to the user. The outer
                        // catch below only logs, for failures outside this inner block such as
                        // reading the selection.
                        _logger.Error(ex, "Error in editing trip");
                        WinUtil.ShowErrorMessage(this, ex, "Edit Trip Error...");
                    }
                }
            }
            catch (Exception ex) { 
                _logger.Error(ex, "Error in editing trip");
            }
            finally
            {
                Program.DeviceHoldDetection = false;
            }
        }

        

        #region Report Buttons

        /// <summary>
        /// Rebuilds the summary, detailed and detailed-landscape menus with one button per
        /// financial year, in reverse of the order GetYears returns. The menus are cleared first so
        /// repeated calls don't duplicate buttons. Without a device or user settings they stay
        /// empty.
        /// </summary>
        void SharedLoadReportFinancialYearButtons()
        {
            try
            {
                
                btnRibbonReportSummary.ItemLinks.Clear();
                btnRibbonReportDetailed.ItemLinks.Clear();
                btnRibbonReportDetailedLandscape.ItemLinks.Clear();

                if (Program.Device == null || Program.UserSettings == null) return;

                var years = Program.Device.GetYears(Program.UserSettings.YearStartMonth);

                for (int i = years.Count - 1; i >= 0; i--)
                {
                    var year = years[i];

                    string buttonText = year.Year;

                    // A year label with a slash is replaced by a month range that starts at
                    // YearStartMonth; only the part before the slash is parsed. For example, with
                    // start month 7, "2001/2002" gives 1 Jul 2001 to 1 Jun 2002, shown as "Jul
                    // 2001 - Jun 2002". Labels without a slash are used as they are.
                    if (buttonText.Contains("/"))
                    {
                        // 2001/2002
                        string[] split = buttonText.Split('/');
                        int yearStartMonth = Program.UserSettings.YearStartMonth;

                        // A YearStartMonth outside 1–12 or a non-numeric first part throws here.
                        // The catch below reports it, and buttons already added for earlier years
                        // stay in the menus.
                        DateTime yearStart = new DateTime(int.Parse(split[0]), yearStartMonth, 1);
                        DateTime yearEnd = yearStart.AddYears(1).AddMonths(-1);

                        string yearStartText = yearStart.ToString("MMM yyyy");
                        string yearEndText = yearEnd.ToString("MMM yyyy");

                        buttonText = yearStartText + " - " + yearEndText;
                    }

                    // The Tag carries what the click handler needs: the summary button gets the
                    // year object itself. The two detailed buttons get
                    // DetailedReportLinkParameters, with IsLandscape set only for the landscape
                    // one, and both detailed buttons share one handler.
                    DevExpress.XtraBars.BarButtonItem reportSummaryFinancialYearButton = new DevExpress.XtraBars.BarButtonItem { Tag = year, Caption = buttonText };
                    reportSummaryFinancialYearButton.ItemClick += reportSummaryFinancialYearButton_ItemClick;
                    btnRibbonReportSummary.ItemLinks.Add(reportSummaryFinancialYearButton);

                    DevExpress.XtraBars.BarButtonItem reportDetailedFinancialYearButton = new DevExpress.XtraBars.BarButtonItem { Tag = new DetailedReportLinkParameters { FinancialYear = year }, Caption = buttonText };
                    btnRibbonReportDetailed.ItemLinks.Add(reportDetailedFinancialYearButton);
                    reportDetailedFinancialYearButton.ItemClick += reportDetailedFinancialYearButton_ItemClick;

                    DevExpress.XtraBars.BarButtonItem reportDetailedLandscapeFinancialYearButton = new DevExpress.XtraBars.BarButtonItem { Tag = new DetailedReportLinkParameters { FinancialYear = year, IsLandscape = true }, Caption = buttonText };
                    reportDetailedLandscapeFinancialYearButton.ItemClick += reportDetailedFinancialYearButton_ItemClick;
                    btnRibbonReportDetailedLandscape.ItemLinks.Add(reportDetailedLandscapeFinancialYearButton);
                }
            }
            catch (Exception ex) {
                // Any failure while building the buttons is logged and shown, leaving whatever
                // buttons were added before it.
                _logger.Error(ex);
                WinUtil.ShowErrorMessage(this, ex, "Report Error in Financial Year...");
            }
        }

        #endregion

        #endregion
    }
}
