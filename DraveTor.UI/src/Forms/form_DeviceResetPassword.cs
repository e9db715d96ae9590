using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.Device;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Sets a new password on a stick whose password is forgotten. The owner of the stick's
    /// vehicle must answer their three security questions; the stick is then unlocked with the
    /// password on the vehicle's record and given the new one, which the record takes too.
    /// </summary>
    public partial class form_DeviceResetPassword : XtraForm
    {
        private readonly GT730New _stick;
        private readonly DraveTor.BusinessObjects.Device _device;
        private readonly User _user;

        public form_DeviceResetPassword(GT730New Stick)
        {
            InitializeComponent();
            _stick = Stick;
            UserData userData = Stick.UserDataGet();
            _device = DraveTor.BusinessObjects.Device.GetDevice(userData.DeviceSerial);
            _user = _device == null ? null : User.GetById(_device.UserId);

            if (_user == null || string.IsNullOrEmpty(_user.SecurityQuestion1))
            {
                lblVehicle.Text = "The vehicle of this device, or its owner's security questions, are not on this computer.";
                lblError.Text = "Please contact support to reset the password.";
                lblError.Visible = true;
                btnOK.Enabled = false;
                return;
            }
            lblVehicle.Text = "Vehicle: " + _device.RegistrationNumber;
            lblQuestion1.Text = _user.SecurityQuestion1;
            lblQuestion2.Text = _user.SecurityQuestion2;
            lblQuestion3.Text = _user.SecurityQuestion3;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string password = txtNewPassword.Text;
                string[] answers = { _user.SecurityAnswer1, _user.SecurityAnswer2, _user.SecurityAnswer3 };
                string[] given = { txtAnswer1.Text, txtAnswer2.Text, txtAnswer3.Text };
                string error = null;
                if (!answers.Zip(given, (answer, typed) => string.Equals((answer ?? "").Trim(), typed.Trim(), StringComparison.OrdinalIgnoreCase)).All(item => item))
                {
                    error = "The answers are not correct.";
                }
                else if (password.Length == 0 || password != txtConfirmPassword.Text)
                {
                    error = "The new password and its confirmation differ.";
                }
                else if (!(_stick.Login(_device.Password ?? "") && _stick.PasswordClear() && _stick.PasswordSet(password) && _stick.Login(password)))
                {
                    error = "The device's password is not the vehicle's; please contact support.";
                }

                if (error != null)
                {
                    lblError.Text = error;
                    lblError.Visible = true;
                    return;
                }

                _device.UpdatePassword(password);
                if (Program.Device != null && Program.Device.DeviceId == _device.DeviceId)
                {
                    Program.Device.Password = password;
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Resetting Password...");
            }
        }
    }
}
