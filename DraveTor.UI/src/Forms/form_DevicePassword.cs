using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Shows a vehicle's stored password, hidden until asked for, and saves a changed one to the
    /// vehicle's record. The stick is not written.
    /// </summary>
    public partial class form_DevicePassword : XtraForm
    {
        private readonly BusinessObjects.Device _device;

        public form_DevicePassword(BusinessObjects.Device Device)
        {
            InitializeComponent();
            _device = Device;
            lblVehicle.Text = string.Format("{0}    {1} ({2})", Device.RegistrationNumber, Device.Make, Device.Year);
            txtPassword.Text = Device.Password;
        }

        private void chkShowPassword_CheckedChanged(object sender, EventArgs e)
        {
            txtPassword.UseSystemPasswordChar = !chkShowPassword.Checked;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (_device.UpdatePassword(txtPassword.Text))
                {
                    _device.Password = txtPassword.Text;
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    WinUtil.ShowErrorMessage(this, "The password was not saved.", "Vehicle Password Error...");
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Vehicle Password Error...");
            }
        }
    }
}
