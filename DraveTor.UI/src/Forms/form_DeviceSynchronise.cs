using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Device;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Shows the vehicle's registration beside what the stick holds and lets the user correct
    /// the vehicle's values, which are written into the passed vehicle on OK. Nothing is saved
    /// or written to the stick here: the caller does both.
    /// </summary>
    public partial class form_DeviceSynchronise : XtraForm
    {
        private readonly BusinessObjects.Device _device;

        public form_DeviceSynchronise(BusinessObjects.Device Device, GT730New Stick)
        {
            InitializeComponent();
            _device = Device;
            txtSerial.Text = Device.DeviceSerial;
            txtRegistrationDate.Text = Device.RegistrationDate;
            txtRegistrationNumber.Text = Device.RegistrationNumber;
            txtPassword.Text = Device.Password;

            try
            {
                UserData userData = Stick.UserDataGet();
                txtDeviceSerial.Text = userData.DeviceSerial;
                txtDeviceRegistrationDate.Text = userData.RegistrationDate;
                txtDeviceRegistrationNumber.Text = userData.RegistrationNumber;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, "There was an error getting user information from the device.", ex, "Device Error...");
            }
        }

        private void btnUseDeviceValues_Click(object sender, EventArgs e)
        {
            txtSerial.Text = txtDeviceSerial.Text;
            txtRegistrationDate.Text = txtDeviceRegistrationDate.Text;
            txtRegistrationNumber.Text = txtDeviceRegistrationNumber.Text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _device.DeviceSerial = txtSerial.Text.Trim();
            _device.RegistrationDate = txtRegistrationDate.Text.Trim();
            _device.RegistrationNumber = txtRegistrationNumber.Text.Trim();
            _device.Password = txtPassword.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
