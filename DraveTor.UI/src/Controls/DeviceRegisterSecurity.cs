using System;
using DraveTor.Device;

namespace DraveTor.UI.Controls
{
    /// <summary>
    /// The device password. A new registration chooses one (typed twice); a replacement stick takes
    /// the vehicle's existing password, which must be given. A stick that already has a password
    /// must first be logged in to with it, or its password cannot be cleared.
    /// </summary>
    public partial class DeviceRegisterSecurity : WizardStepControl
    {
        private readonly bool _replacement;
        private readonly DraveTor.BusinessObjects.Device _device;
        private readonly UserData _userData;

        public DeviceRegisterSecurity(bool HasPassword, bool Replacement, DraveTor.BusinessObjects.Device Device, UserData UserData)
        {
            InitializeComponent();
            this.HasPassword = HasPassword;
            _replacement = Replacement;
            _device = Device;
            _userData = UserData;
        }

        public bool HasPassword { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                lblVehicle.Text = _userData.RegistrationNumber;
                lblCurrentPassword.Visible = txtCurrentPassword.Visible = HasPassword;
                lblConfirmPassword.Visible = txtConfirmPassword.Visible = !_replacement;
                if (_replacement)
                {
                    lblPassword.Text = "Vehicle password:";
                }
                lblNote.Text = Program.MainForm?.SecuritySetupNoteTemplate;
                SetNextButtonEnabled(IsValid);
            }
            base.OnLoad(e);
        }

        private bool IsValid => (!HasPassword || txtCurrentPassword.Text.Length > 0) && txtPassword.Text.Length > 0 &&
            (_replacement || txtPassword.Text == txtConfirmPassword.Text);

        private void txtPassword_EditValueChanged(object sender, EventArgs e)
        {
            SetNextButtonEnabled(IsValid);
        }

        /// <summary>
        /// False when the stick's current password or the vehicle's password is wrong; otherwise
        /// the new password is on the device record.
        /// </summary>
        public bool Save()
        {
            if (HasPassword && !Program.Stick.Login(txtCurrentPassword.Text))
            {
                return false;
            }
            if (_replacement)
            {
                return txtPassword.Text == _device.Password;
            }
            _device.Password = txtPassword.Text;
            return true;
        }
    }
}
