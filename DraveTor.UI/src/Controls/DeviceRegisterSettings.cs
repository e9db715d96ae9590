using System;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;
using TimeZone = DraveTor.Geometrics.TimeZone;

namespace DraveTor.UI.Controls
{
    /// <summary>
    /// The owner's preferences for a new registration: time zone, units, currency and the start of
    /// the financial year. Save only fills the objects; the form stores them later.
    /// </summary>
    public partial class DeviceRegisterSettings : WizardStepControl
    {
        private UserSettings _userSettings;
        private DraveTor.BusinessObjects.Device _device;
        private readonly User _user;

        public DeviceRegisterSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Settings and Device are null on a new registration; Save then creates them for User.
        /// </summary>
        public DeviceRegisterSettings(UserSettings UserSettings, DraveTor.BusinessObjects.Device Device, User User)
        {
            InitializeComponent();
            _userSettings = UserSettings;
            _device = Device;
            _user = User;
        }

        public UserSettings UserSettings => _userSettings;

        public DraveTor.BusinessObjects.Device Device => _device;

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                var settings = _userSettings ?? new UserSettings();
                tzsTimeZone.SelectedTimeZone = _userSettings?.TimeZone ?? TimeZone.Default;
                cboDistanceUnit.SelectedIndex = (_device?.DistanceUnit ?? (int)Geometry.GetDefaultDistanceUnit()) - 1;
                txtCurrencySymbol.Text = settings.CurrencySymbol ?? Geometry.GetDefaultCurrencySymbol();
                txtCurrencyIsoSymbol.Text = settings.CurrencyIsoSymbol ?? Geometry.GetDefaultCurrencyIsoSymbol();
                cboQuantityUnit.SelectedIndex = (_userSettings?.UseGallons ?? !Geometry.SystemIsMetric) ? 1 : 0;
                cboYearStartMonth.SelectedIndex = settings.YearStartMonth - 1;
                SetNextButtonEnabled(tzsTimeZone.SelectedTimeZone != null);
            }
            base.OnLoad(e);
        }

        private void tzsTimeZone_TimeZoneChanged(object sender, EventArgs e)
        {
            SetNextButtonEnabled(tzsTimeZone.SelectedTimeZone != null);
        }

        public bool Save()
        {
            _userSettings = _userSettings ?? new UserSettings(_user.UserId);
            _device = _device ?? new DraveTor.BusinessObjects.Device(_user.UserId);

            _userSettings.TimeZoneId = tzsTimeZone.SelectedTimeZone.IanaTimeZone;
            _userSettings.CurrencySymbol = txtCurrencySymbol.Text.Trim().Length > 0 ? txtCurrencySymbol.Text.Trim() : null;
            _userSettings.CurrencyIsoSymbol = txtCurrencyIsoSymbol.Text.Trim().Length > 0 ? txtCurrencyIsoSymbol.Text.Trim() : null;
            _userSettings.UseGallons = cboQuantityUnit.SelectedIndex == 1;
            _userSettings.YearStartMonth = cboYearStartMonth.SelectedIndex + 1;
            // The items are listed in EnumDistanceUnit order, starting at Kilometers (1).
            _device.DistanceUnit = cboDistanceUnit.SelectedIndex + 1;
            return true;
        }
    }
}
