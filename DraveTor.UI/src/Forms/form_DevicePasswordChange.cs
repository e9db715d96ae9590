using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Changes the open vehicle's password on the plugged-in stick and on the vehicle's record.
    /// The current password must be the vehicle's and be accepted by the stick.
    /// </summary>
    public partial class form_DevicePasswordChange : XtraForm
    {
        public form_DevicePasswordChange()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string password = txtNewPassword.Text;
                string error = null;
                if (txtCurrentPassword.Text != Program.Device.Password)
                {
                    error = "The current password is incorrect.";
                }
                else if (password.Length == 0 || password != txtConfirmPassword.Text)
                {
                    error = "The new password and its confirmation differ.";
                }
                else if (!Program.Stick.PasswordChange(txtCurrentPassword.Text, password))
                {
                    error = "The device did not accept the new password.";
                }

                if (error != null)
                {
                    lblError.Text = error;
                    lblError.Visible = true;
                    return;
                }

                Program.Device.UpdatePassword(password);
                Program.Device.Password = password;
                Program.Device.LoggedIn = Program.Stick.Login(password);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Changing Password...");
            }
        }
    }
}
