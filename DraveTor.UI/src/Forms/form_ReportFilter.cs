using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;
using DraveTor.UI.Classes;
using DraveTor.Windows.Forms;
using TimeZone = DraveTor.Geometrics.TimeZone;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Sets up the custom trip report of the open vehicle: period, time zones, format and which
    /// trips. The caller builds its ReportFilter from the values read after OK.
    /// </summary>
    public partial class form_ReportFilter : XtraForm
    {
        public form_ReportFilter()
        {
            InitializeComponent();

            // The order of the groupings follows EnumReportTripGrouping.
            cboTripGrouping.Properties.Items.AddRange(new object[] { "All Trips", "Business Trips", "Private Trips", "Other Trips" });
            cboExportType.Properties.Items.AddRange(new object[] { EnumReportExportTypes.Pdf, EnumReportExportTypes.Xls, EnumReportExportTypes.Csv, EnumReportExportTypes.Kml });

            // "All Trips" with id 0 is the business place that filters nothing.
            var places = new List<GeoName> { new GeoName { GeoNameId = 0, Description = "All Trips" } };
            places.AddRange(GeoName.GetPrivateUserTags(Program.Device.DeviceId).OrderBy(item => item.Description));
            lkpBusinessGeoName.Properties.DataSource = places;
            lkpBusinessGeoName.EditValue = places[0];
            TripType[] otherTripTypes = TripTypeManager.GetAllOtherTripTypes(Program.Device.DeviceId);
            lkpOtherTripType.Properties.DataSource = otherTripTypes;
            lkpOtherTripType.EditValue = otherTripTypes.FirstOrDefault();

            // The financial year so far.
            DateTime today = DateTime.Today;
            int startMonth = Program.UserSettings.YearStartMonth;
            dtFrom.DateTime = new DateTime(today.Month >= startMonth ? today.Year : today.Year - 1, startMonth, 1);
            dtTo.DateTime = today;
            tzsTripDateTimeZone.SelectedTimeZone = Geometry.TimeZone;
            tzsTripDateTimeZoneDisplay.SelectedTimeZone = Geometry.TimeZone;
            chkIncludeTripTimeZones.Checked = Program.UserSettings.IncludeTimeZone;
            cboExportType.SelectedIndex = 0;
            cboTripGrouping.SelectedIndex = 0;
        }

        public DateTime SelectedDateFrom { get; private set; }

        /// <summary>
        /// The end of the chosen day, so that its trips are included.
        /// </summary>
        public DateTime SelectedDateTo { get; private set; }

        /// <summary>
        /// The zone the dates are taken in.
        /// </summary>
        public TimeZone TripDateTimeZone { get; private set; }

        /// <summary>
        /// The zone the trips' times are shown in.
        /// </summary>
        public TimeZone TripDateTimeZoneDisplay { get; private set; }

        public bool IncludeTripTimeZones { get; private set; }

        public EnumReportExportTypes SelectedExportType { get; private set; }

        public EnumReportTripGrouping SelectedTripGrouping { get; private set; }

        public GeoName SelectedBusinessGeoName { get; private set; }

        public TripType SelectedOtherTripType { get; private set; }

        public bool IncludeUnknownTrips { get; private set; }

        public bool IncludeDistanceCost { get; private set; }

        /// <summary>
        /// Only the choice that belongs to the grouping can be changed.
        /// </summary>
        private void cboTripGrouping_SelectedIndexChanged(object sender, EventArgs e)
        {
            var grouping = (EnumReportTripGrouping)cboTripGrouping.SelectedIndex;
            lkpBusinessGeoName.Enabled = grouping == EnumReportTripGrouping.Business;
            lkpOtherTripType.Enabled = grouping == EnumReportTripGrouping.Other;
            chkIncludeUnknownTrips.Enabled = grouping == EnumReportTripGrouping.Private;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var grouping = (EnumReportTripGrouping)cboTripGrouping.SelectedIndex;
            if (dtFrom.EditValue == null || dtTo.EditValue == null || dtFrom.DateTime.Date > dtTo.DateTime.Date)
            {
                WinUtil.ShowErrorMessage(this, "Please select a start date on or before the end date.", "Invalid Report Period...");
                return;
            }
            if (grouping == EnumReportTripGrouping.Other && lkpOtherTripType.EditValue == null)
            {
                WinUtil.ShowErrorMessage(this, "Please select the trip type to report on.", "No Trip Type Selected...");
                return;
            }

            SelectedDateFrom = dtFrom.DateTime.Date;
            SelectedDateTo = dtTo.DateTime.Date.AddDays(1).AddSeconds(-1);
            TripDateTimeZone = tzsTripDateTimeZone.SelectedTimeZone ?? Geometry.TimeZone;
            TripDateTimeZoneDisplay = tzsTripDateTimeZoneDisplay.SelectedTimeZone ?? Geometry.TimeZone;
            IncludeTripTimeZones = chkIncludeTripTimeZones.Checked;
            SelectedExportType = (EnumReportExportTypes)cboExportType.SelectedItem;
            SelectedTripGrouping = grouping;
            SelectedBusinessGeoName = grouping == EnumReportTripGrouping.Business ? (GeoName)lkpBusinessGeoName.EditValue : null;
            SelectedOtherTripType = grouping == EnumReportTripGrouping.Other ? (TripType)lkpOtherTripType.EditValue : null;
            IncludeUnknownTrips = chkIncludeUnknownTrips.Checked;
            IncludeDistanceCost = chkIncludeDistanceCost.Checked;
            DialogResult = DialogResult.OK;
        }
    }
}
