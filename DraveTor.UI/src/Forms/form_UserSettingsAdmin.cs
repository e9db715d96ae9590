using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.UI.Classes;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Administrator's editor of all of a user's settings and of the vehicle's distance unit and
    /// time zone. Both are saved on OK, and the geometry is set up again when they are the open
    /// vehicle's.
    /// </summary>
    public partial class form_UserSettingsAdmin : XtraForm
    {
        private readonly BusinessObjects.Device _device;
        private readonly UserSettings _userSettings;
        private readonly int[] _mapProviderIds;

        public form_UserSettingsAdmin(BusinessObjects.Device Device, UserSettings UserSettings)
        {
            InitializeComponent();
            _device = Device;
            _userSettings = UserSettings;

            var providers = MapProviderManager.GetAvailableMapProviders();
            _mapProviderIds = providers.Keys.ToArray();
            cboMapProvider.Properties.Items.AddRange(providers.Values.Select(item => (object)item.Name).ToArray());
            cboYearStartMonth.Properties.Items.AddRange(CultureInfo.CurrentCulture.DateTimeFormat.MonthNames.Take(12).ToArray<object>());

            Text = Text + " - " + Device.RegistrationNumber;
            cboDistanceUnit.SelectedIndex = Device.DistanceUnit - 1;
            tzsTimeZone.SelectedTimeZone = Geometrics.TimeZone.FindTimeZone(Device.TimeZoneId ?? UserSettings.TimeZoneId);
            spnStopInterval.Value = UserSettings.StopInterval;
            cboYearStartMonth.SelectedIndex = UserSettings.YearStartMonth - 1;
            cboMapProvider.SelectedIndex = Array.IndexOf(_mapProviderIds, UserSettings.MapProviderId);
            txtCurrencySymbol.Text = UserSettings.CurrencySymbol;
            txtCurrencyIsoSymbol.Text = UserSettings.CurrencyIsoSymbol;
            chkUseGallons.Checked = UserSettings.UseGallons;
            spnMileageCostDecimalDigits.Value = UserSettings.MileageCostDecimalDigits;
            chkIncludeTimeZone.Checked = UserSettings.IncludeTimeZone;
            txtReportsFolder.Text = UserSettings.ReportsFolder;
            txtAlternativeReportsFolder.Text = UserSettings.AlternativeReportsFolder;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string timeZoneId = tzsTimeZone.SelectedTimeZone?.IanaTimeZone;
                _device.DistanceUnit = cboDistanceUnit.SelectedIndex + 1;
                _device.TimeZoneId = timeZoneId;
                _userSettings.TimeZoneId = timeZoneId;
                _userSettings.StopInterval = (int)spnStopInterval.Value;
                _userSettings.YearStartMonth = cboYearStartMonth.SelectedIndex + 1;
                if (cboMapProvider.SelectedIndex >= 0)
                {
                    _userSettings.MapProviderId = _mapProviderIds[cboMapProvider.SelectedIndex];
                }
                _userSettings.CurrencySymbol = txtCurrencySymbol.Text;
                _userSettings.CurrencyIsoSymbol = txtCurrencyIsoSymbol.Text;
                _userSettings.UseGallons = chkUseGallons.Checked;
                _userSettings.MileageCostDecimalDigits = (int)spnMileageCostDecimalDigits.Value;
                _userSettings.IncludeTimeZone = chkIncludeTimeZone.Checked;
                _userSettings.ReportsFolder = txtReportsFolder.Text;
                _userSettings.AlternativeReportsFolder = txtAlternativeReportsFolder.Text;

                _userSettings.Save();
                _device.Update();
                if (_device == Program.Device)
                {
                    Program.InitialiseGeometry();
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "User Settings Error...");
            }
        }
    }
}
