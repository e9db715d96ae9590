using System;
using DraveTor.BusinessObjects;
using DraveTor.Device;
using DraveTor.Geometrics;

namespace DraveTor.UI.Controls
{
    /// <summary>
    /// The vehicle's details. Save fills the device record and the user data for the stick; a
    /// stick with no serial is given one (the UTC time as an OLE date) and a registration date.
    /// </summary>
    public partial class DeviceRegisterNew : WizardStepControl
    {
        private readonly User _user;
        private readonly DraveTor.BusinessObjects.Device _device;
        private readonly UserData _userData;
        private readonly UserSettings _userSettings;

        /// <summary>
        /// A personal plate keeps its registration number, which is then only shown.
        /// </summary>
        public DeviceRegisterNew(User User, DraveTor.BusinessObjects.Device Device, UserData UserData, UserSettings UserSettings, bool IsPrivatePlate)
        {
            InitializeComponent();
            _user = User;
            _device = Device;
            _userData = UserData;
            _userSettings = UserSettings;
            txtRegistration.Properties.ReadOnly = IsPrivatePlate;
            spnYear.Properties.MaxValue = DateTime.Now.Year + 1;
        }

        public DraveTor.BusinessObjects.Device Device => _device;

        public UserData UserData => _userData;

        /// <summary>
        /// True when Save gave the stick its first serial.
        /// </summary>
        public bool IsNewDevice { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                if (_user != null)
                {
                    lblIntro.Text = string.Format("The vehicle of {0} {1}:", _user.Name, _user.Surname);
                }
                // Save keeps the value as typed, and odometer readings are kept in kilometres.
                lblOdometer.Text = "Odometer (km):";
                lblPurchaseValue.Text = string.Format("Purchase value ({0}):", _userSettings?.CurrencySymbol ?? Geometry.CurrencySymbol);
                txtRegistration.Text = string.IsNullOrEmpty(_device.RegistrationNumber) ? _userData.RegistrationNumber : _device.RegistrationNumber;
                txtMake.Text = _device.Make;
                spnYear.Value = int.TryParse(_device.Year, out int year) ? year : DateTime.Now.Year;
                spnOdometer.Value = (decimal)_device.OdometerStart;
                spnPurchaseValue.Value = _device.PurchaseValue;
                SetNextButtonEnabled(IsValid);
            }
            base.OnLoad(e);
        }

        private bool IsValid => txtRegistration.Text.Trim().Length > 0 && txtMake.Text.Trim().Length > 0;

        private void txtRequired_EditValueChanged(object sender, EventArgs e)
        {
            SetNextButtonEnabled(IsValid);
        }

        public bool Save()
        {
            _device.RegistrationNumber = txtRegistration.Text;
            _device.Make = txtMake.Text.Trim();
            _device.Year = ((int)spnYear.Value).ToString();
            _device.OdometerStart = (float)spnOdometer.Value;
            _device.PurchaseValue = (int)spnPurchaseValue.Value;

            // The same conventions as form_Main: commas become dots so the serial does not depend
            // on the culture's decimal separator.
            IsNewDevice = _userData.DeviceSerial.Length == 0;
            if (IsNewDevice)
            {
                _userData.DeviceSerial = DateTime.Now.ToUniversalTime().ToOADate().ToString().Replace(",", ".");
            }
            if ((_userData.RegistrationDate ?? "").Trim().Length == 0)
            {
                _userData.RegistrationDate = DateTime.Now.ToUniversalTime().ToString("ddMMMyyyy");
            }
            _userData.RegistrationNumber = _device.RegistrationNumber;
            _device.DeviceSerial = _userData.DeviceSerial;
            _device.RegistrationDate = _userData.RegistrationDate;
            return true;
        }
    }
}
