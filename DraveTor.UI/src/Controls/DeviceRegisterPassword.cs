using System;
using DraveTor.Device;

namespace DraveTor.UI.Controls
{
    /// <summary>
    /// Last step of a personal plate: the password of the closed vehicle record must be given
    /// before the new vehicle is stored.
    /// </summary>
    public partial class DeviceRegisterPassword : WizardStepControl
    {
        private readonly DraveTor.BusinessObjects.Device _device;
        private readonly UserData _userData;

        public DeviceRegisterPassword(DraveTor.BusinessObjects.Device Device, UserData UserData)
        {
            InitializeComponent();
            _device = Device;
            _userData = UserData;
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                lblVehicle.Text = _userData.RegistrationNumber;
            }
            base.OnLoad(e);
        }

        private void txtPassword_EditValueChanged(object sender, EventArgs e)
        {
            SetNextButtonEnabled(txtPassword.Text.Length > 0);
        }

        /// <summary>
        /// False when the password is not the vehicle's.
        /// </summary>
        public bool Save()
        {
            return txtPassword.Text == _device.Password;
        }
    }
}
