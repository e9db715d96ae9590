using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Asks for a vehicle's password. It must match the vehicle's record and, when the vehicle's
    /// own stick is plugged in, log in to the stick; only then is the vehicle LoggedIn and the
    /// dialog OK. A version 1 vehicle is checked against its old password only.
    /// </summary>
    public partial class form_DeviceLogin : XtraForm
    {
        private readonly DraveTor.BusinessObjects.Device _device;
        private readonly DraveTor.PreviousObjects.Device _previousDevice;
        private readonly bool _showRememberMe;

        public form_DeviceLogin(DraveTor.BusinessObjects.Device Device, bool ShowRememberMe)
            : this(ShowRememberMe, Device, true)
        {
        }

        /// <summary>
        /// Logs in to the open vehicle, Program.Device.
        /// </summary>
        public form_DeviceLogin(bool ShowRememberMe)
            : this(ShowRememberMe, Program.Device, true)
        {
        }

        /// <summary>
        /// A remembered password (Device.PasswordSaved) is filled in when UseSavedPassword; a
        /// check of who is at the keyboard passes false so that it must be typed.
        /// </summary>
        public form_DeviceLogin(bool ShowRememberMe, DraveTor.BusinessObjects.Device Device, bool UseSavedPassword)
        {
            InitializeComponent();
            _device = Device;
            _showRememberMe = ShowRememberMe;
            lblVehicle.Text = string.Format("{0}    {1} ({2})", Device.RegistrationNumber, Device.Make, Device.Year);
            chkRememberMe.Visible = ShowRememberMe;
            chkRememberMe.Checked = Device.PasswordSaved;
            if (UseSavedPassword && Device.PasswordSaved)
            {
                txtPassword.Text = Device.Password;
            }
        }

        /// <summary>
        /// Checks the password of a vehicle from version 1 before it is imported.
        /// </summary>
        public form_DeviceLogin(DraveTor.PreviousObjects.Vehicle Vehicle, DraveTor.PreviousObjects.Device Device)
        {
            InitializeComponent();
            _previousDevice = Device;
            lblVehicle.Text = string.Format("{0}    {1} ({2})", Vehicle.REGISTRATION, Vehicle.MAKE, Vehicle.YOM);
            chkRememberMe.Visible = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (Login(txtPassword.Text))
                {
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    lblError.Visible = true;
                    txtPassword.SelectAll();
                    txtPassword.Focus();
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Login Error...");
            }
        }

        private bool Login(string Password)
        {
            if (_previousDevice != null)
            {
                return Password == (_previousDevice.DEVPASSWD ?? "");
            }

            if (Password != (_device.Password ?? ""))
            {
                return false;
            }

            // The stick is asked only when it is this vehicle's; another vehicle can be opened
            // while a stick is plugged in.
            if (Program.Stick != null && Program.Stick.IsPresent &&
                Program.Stick.UserDataGet().DeviceSerial.Trim() == _device.DeviceSerial.Trim() && !Program.Stick.Login(Password))
            {
                return false;
            }

            _device.LoggedIn = true;
            if (_showRememberMe && chkRememberMe.Checked != _device.PasswordSaved)
            {
                _device.PasswordSaved = chkRememberMe.Checked;
                _device.Update();
            }
            return true;
        }
    }
}
