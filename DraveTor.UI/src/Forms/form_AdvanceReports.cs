/*
 * Builds a trip report and writes it to disk without showing the form itself: OnShown hides the
 * form, runs one of three generators chosen by the report type, and then closes. Each generator
 * loads trips and odometer readings for a UTC range, adds every other reading as a pseudo-trip,
 * sorts by start date, and walks the list while keeping a running odometer in kilometres to build
 * report rows. The rows go to a static Show method, which builds a DevExpress report, prepares the
 * reports folder and the alternative reports folder, deletes any old file, exports, and opens the
 * result. The static _reportFilter is set only by the filtered constructor and is read by
 * ShowFilteredDetailReport and ExportCsv, so that constructor must run before either is called.
 * GenerateDetailReport reads _userSettings, which OnLoad sets, so it relies on OnLoad running
 * before OnShown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Message = System.Windows.Forms.Message;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using LINQtoCSV;
using DraveTor.BusinessObjects;
using DraveTor.Device;
using DraveTor.Geometrics;
using DraveTor.PreviousObjects;
using DraveTor.UI.Reports;
using DraveTor.Utilities;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
	/// <summary>
	/// Advance Reports
	/// </summary>
	public partial class form_AdvanceReports : XtraForm
	{
		//--------------------------------------------------------------------------------
		#region | Fields |
		//--------------------------------------------------------------------------------

		/// <summary>
		/// The user settings object.
		/// </summary>
		private UserSettings _userSettings;

		/// <summary>
		/// The application settings object.
		/// </summary>
		private SystemSettings _applicationSettings;

		/// <summary>
		/// The specified report text to be used in the main title
		/// </summary>
		private string _reportText;

		/// <summary>
		/// The specified report type
		/// </summary>
		private ReportTypes _reportType;

		/// <summary>
		/// The specified financial year.
		/// </summary>
		private FinancialYear _financialYear;

		/// <summary>
		/// The specified report orientation. True = landscape.
		/// </summary>
		private bool _isLandscape;

		/// <summary>
		/// The ReportFilter object instance, and instanciated one if the ReportType = ReportTypes.Filtered
		/// </summary>
		private static ReportFilter _reportFilter;

		#endregion
		//--------------------------------------------------------------------------------

		//--------------------------------------------------------------------------------
		#region | Constructor |
		//--------------------------------------------------------------------------------

		/// <summary>
		/// Initializes a new instance of the <see cref="form_AdvanceReports"/> class.
		/// </summary>
		/// <param name="ReportText"></param>
		/// <param name="ReportType"></param>
		public form_AdvanceReports(string ReportText, ReportTypes ReportType, FinancialYear FinancialYear, bool IsLandscape)
		{
			InitializeComponent();

			// Only the arguments are stored here; no data is loaded and no report is built until
			// the form is shown. This constructor leaves the static _reportFilter as it was.
			this._reportText = ReportText;
			this._reportType = ReportType;
			this._financialYear = FinancialYear;
			this._isLandscape = IsLandscape;
		}
		/// <summary>
		/// Forces the Filtered report type, so OnShown takes the filter-driven path. The financial
		/// year and orientation keep their default values, which that path does not read.
		/// </summary>
		public form_AdvanceReports(string ReportText, ReportFilter ReportFilter)
		{
			InitializeComponent();

			this._reportText = ReportText;
			this._reportType = ReportTypes.Filtered;
			// The field is static, so it is shared by all instances: constructing another filtered
			// form replaces the filter that ShowFilteredDetailReport and ExportCsv read.
			_reportFilter = ReportFilter;
		}
		#endregion
		//--------------------------------------------------------------------------------

		//--------------------------------------------------------------------------------
		#region | Protected Methods |
		//--------------------------------------------------------------------------------

		// OnLoad
		protected override void OnLoad(EventArgs e)
		{
			// Setup the report settings and options
			this._userSettings = Program.UserSettings;
			// GenerateDetailReport reads _userSettings.YearStartMonth, and this is the only place
			// the field is set, so the detail path needs OnLoad to have run first.
			this._applicationSettings = Program.ApplicationSettings;

			DisableReportViewerExportOptions();

			// Call base
			base.OnLoad(e);
		}

		// OnShown
		protected override void OnShown(EventArgs e)
		{
			// Call base
			base.OnShown(e);

			try
			{
				// The form is hidden before the report is generated, so the user sees the exported
				// file opened by the shell rather than an empty window.
				this.Hide();

				this.Cursor = Cursors.WaitCursor;
				// TripDetail builds the financial-year detail report in the chosen orientation,
				// and Filtered builds the filter-driven export. Every other value falls to the
				// monthly summary.
				switch (_reportType)
				{
					case ReportTypes.TripDetail:
						GenerateDetailReport(this._isLandscape);
						break;
					case ReportTypes.Filtered:
						GenerateFilteredDetailReport();
						break;
					default:
						GenerateTripSummaryReport();
						break;
				}

				// The cursor is reset on both paths, here and in the catch, so a failure never
				// leaves the wait cursor showing.
				this.Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				// Each generator catches and reports its own exceptions, so this handler only sees
				// failures raised outside them.
				this.Cursor = Cursors.Default;

				WinUtil.ShowErrorMessage(this, ex, "Error Rendering Report...");
			}
			// Hiding ends ShowDialog on .NET; under Mono the other windows stay disabled until the form is closed.
			this.Close();
		}

		/// <summary>
		/// Processes a command key.
		/// </summary>
		/// <param name="msg">A <see cref="Message" />, passed by reference, that represents the window message to process.</param>
		/// <param name="keyData">One of the <see cref="Keys" /> values that represents the key to process.</param>
		/// <returns>
		///   <see langword="true" /> if the character was processed by the control; otherwise, <see langword="false" />.
		/// </returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Escape sets DialogResult to Cancel and closes the form. The key still goes to the
			// base method, and its result is what this method returns.
			if (keyData == Keys.Escape)
			{
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}

			// Call the base method
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
		protected override void Dispose(bool disposing)
		{
			// components owns the designer's image list, so disposing it also releases those
			// images.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// Call the base method
			base.Dispose(disposing);
		}

		#endregion
		//--------------------------------------------------------------------------------

		//--------------------------------------------------------------------------------
		#region | Private Methods |
		//--------------------------------------------------------------------------------

		/// <summary>
		/// Disables the report viewer export options.
		/// </summary>
		private void DisableReportViewerExportOptions()
		{
		}

		/// <summary>
		/// Drops down button_ drop down opened.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void dropDownButton_DropDownOpened(object sender, EventArgs e)
		{
			// The button's items are enabled only for PDF. Any item whose text does not contain
			// "PDF", in any letter case, is disabled. For example, "Export to PDF" stays enabled
			// and "Export to XLS" is disabled. OfType skips entries that are not
			// ToolStripDropDownItem, such as separators.
			if (sender is ToolStripDropDownButton)
			{
				foreach (ToolStripDropDownItem item in (sender as ToolStripDropDownButton).DropDownItems.OfType<ToolStripDropDownItem>())
				{
					if (item.Text.IndexOf("PDF", StringComparison.InvariantCultureIgnoreCase) == -1)
						item.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Builds FilteredEx rows for the filter's date range and passes them to
		/// ShowFilteredDetailReport: an opening odometer row, then one row per trip or odometer
		/// reading in date order, and a closing row when needed. Exceptions are shown in an error
		/// message and are not rethrown.
		/// </summary>
		private void GenerateFilteredDetailReport()
		{
			try
			{
				DateTime startDate = _reportFilter.StartDate;
				DateTime endDate = _reportFilter.EndDate;

				// The filter's start and end are treated as wall-clock times in the filter's trip
				// time zone and converted to UTC for the queries.
				DateTime uStart = _reportFilter.TripDateTimeZone.GetUtcDateTime(startDate);
				DateTime uEnd = _reportFilter.TripDateTimeZone.GetUtcDateTime(endDate);

				List<Odometer> odometers = Odometer.GetByDates(Program.Device.DeviceId, uStart, uEnd);
				List<Trip> allTrips = Trip.GetByDates(Program.Device.DeviceId, uStart, uEnd);
				// This is the opening reading for the range start. Its OdometerId is checked below
				// so that the same reading is not added a second time as an interim row.
				OdoSum odoStart = OdoSum.OdoStart(Program.Device.DeviceId, uStart, "ddd, dd MMM yyyy HH:mm");

				List<FilteredEx> details = new List<FilteredEx>();

				// Private and everything trips
				double max = odoStart.Reading;
				// max is the running odometer in kilometres. It starts at the opening reading,
				// grows by each trip's distance, and is reset to each real reading.
				double discrepancy = 0;

				// Costs are updated while the list still holds only real trips, before the
				// odometer pseudo-trips are added.
				TripCost.UpdateCosts(allTrips, Program.Device.DeviceId);

				// Add an entry for any odometer adjustment
				foreach (Odometer odo in odometers)
				{
					// Skips the reading already used for the opening row, so it does not show up
					// as an interim adjustment as well.
					if (odoStart.OdometerId != odo.OdometerId)
					{
						// Each odometer reading becomes a pseudo-trip with TripId -99 and
						// StartDescription "ODOMETER". The loop below spots these by
						// case-insensitive text, and the reading is carried in Distance. Here the
						// reading is stored in kilometres and converted only when displayed.
						Trip trip = new Trip { TripId = -99, UserId = -99, DeviceId = odo.DeviceId, StartDate = odo.Date, StartDescription = "ODOMETER", Distance = odo.Reading, StartTimeZoneId = odo.TimeZoneId };
						allTrips.Add(trip);
					}
				}

				// Sort it so that it is by date order
				allTrips = allTrips.OrderBy((item) => item.StartDate).ToList();

				// Add Auto Mark to the trips
				AutoMark.ApplyAutoMark(allTrips, Program.Device.DeviceId);

				// First the opening
				FilteredEx startRow = new FilteredEx();
				// The opening row's UTC start is the range start, but its displayed time is the
				// date of the reading itself, which can be earlier.
				startRow.StartDateTimeUtc = uStart;
				// When IncludeTripTimeZones is set, the reading's own zone formats the date
				// together with the zone. Otherwise the date is converted to the filter's display
				// zone. Both use the same pattern.
				startRow.ReportStartDateTime = _reportFilter.IncludeTripTimeZones ? odoStart.TimeZone.GetLocalDateTimeZoneDisplay(odoStart.ReadingDate, "ddd, dd MMM yyyy HH:mm") : _reportFilter.TripDateTimeZoneDisplay.GetLocalDateTime(odoStart.ReadingDate).ToString("ddd, dd MMM yyyy HH:mm");
				startRow.EndDateDomestic = DateTime.MinValue;
				startRow.From = "Opening Odometer";
				startRow.To = string.Empty;
				// The reason tells whether the opening reading was estimated from GPS or came from
				// a sync.
				startRow.Reason = odoStart.Estimate ? "GPS Estimate" : "Odometer Sync";
				startRow.Reason2 = string.Empty;
				// Distances stay in kilometres for all arithmetic and are converted to the user's
				// display unit only when a row value is set.
				startRow.EndOdometer = Geometry.KilometersToDistance(odoStart.Reading);
				startRow.Discrepancy = 0;
				// "Italic" marks odometer rows. ExportKml and ExportCsv skip rows with this style,
				// so changing the value changes what those exports contain.
				startRow.LineStyle = "Italic";
				details.Add(startRow);

				for (int i = 0; i < allTrips.Count; i++)
				{
					Trip trip = allTrips[i];

					if ("Odometer".Equals(trip.StartDescription, StringComparison.InvariantCultureIgnoreCase))
					{
						// Need to add an odometer adjustment line.
						discrepancy = trip.Distance - max;

						// The discrepancy is the reading minus the running total. For example, a
						// running total of 10,250 km and a reading of 10,262 km give 12 km, and
						// the row gets "Odometer/GPS". When they match, To and Reason2 stay null.
						FilteredEx odoRow = new FilteredEx();
						// Only a reading that is the last item is labelled Closing.
						// ShowFilteredDetailReport finds the opening and closing rows by these
						// labels, and the block after the loop adds a closing row only when the
						// last item is not a reading.
						odoRow.From = i == allTrips.Count - 1 ? "Closing Odometer" : "Interim Odometer";
						odoRow.StartDateTimeUtc = trip.StartDate;
						odoRow.ReportStartDateTime = _reportFilter.IncludeTripTimeZones ? trip.StartTimeZone.GetLocalDateTimeZoneDisplay(trip.StartDate, "ddd, dd MMM yyyy HH:mm") : _reportFilter.TripDateTimeZoneDisplay.GetLocalDateTime(trip.StartDate).ToString("ddd, dd MMM yyyy HH:mm");
						odoRow.Reason = "Odometer Sync";
						odoRow.EndOdometer = Geometry.KilometersToDistance(trip.Distance);
						odoRow.LineStyle = "Italic";
						odoRow.To = discrepancy != 0 ? "Odometer/GPS" : null;
						odoRow.Reason2 = discrepancy != 0 ? "Odometer Sync" : null;
						odoRow.Discrepancy = Geometry.KilometersToDistance(discrepancy);

						details.Add(odoRow);
						// The running total snaps to the real reading, so later trips build on the
						// synced value and the discrepancy is not carried forward.
						max = trip.Distance;

						// continue skips the trip row and the max increment at the end of the
						// loop, because the total has already been reset.
						continue;
					}

					FilteredEx entryInsert = new FilteredEx();
					// StartOdometer is the running total before the trip and EndOdometer is the
					// total after it. For example, max 10,262 and a 35.5 km trip give 10,262 and
					// 10,297.5 km before unit conversion.
					entryInsert.StartOdometer = Geometry.KilometersToDistance(max);
					// Missing coordinates default to 0 here. The point-cache block below then
					// replaces them, because a missing coordinate sends the trip into that block.
					entryInsert.StartLon = trip.StartLongitude ?? 0;
					entryInsert.StartLat = trip.StartLatitude ?? 0;
					entryInsert.EndLon = trip.EndLongitude ?? 0;
					entryInsert.EndLat = trip.EndLatitude ?? 0;
					entryInsert.Registration = Program.Device.RegistrationNumber;
					// Trip types are labelled as follows: IdNew is "Unknown", IdBusiness is
					// "Business", and any other id is "Private". ShowFilteredDetailReport groups
					// rows by these exact labels.
					entryInsert.TripType = trip.TripTypeId == TripType.IdNew ? "Unknown" : (trip.TripTypeId == TripType.IdBusiness ? "Business" : "Private");
					entryInsert.TripTypeId = trip.TripTypeId;
					// The Domestic values are converted to the filter's display zone. The Foreign
					// values are the trip's own local times.
					entryInsert.StartDateDomestic = _reportFilter.TripDateTimeZoneDisplay.GetLocalDateTime(trip.StartDate);
					entryInsert.EndDateDomestic = _reportFilter.TripDateTimeZoneDisplay.GetLocalDateTime(trip.EndDate);
					entryInsert.StartDateTimeForeign = trip.StartDateLocal;
					entryInsert.EndDateTimeForeign = trip.EndDateLocal;

					entryInsert.EndDateTimeUtc = trip.EndDate;
					entryInsert.StartDateTimeUtc = trip.StartDate;
					entryInsert.StartTimeZone = trip.StartTimeZoneId;
					entryInsert.EndTimeZone = trip.EndTimeZoneId;
					// Uses the same IncludeTripTimeZones choice as the opening and odometer rows,
					// so every row in the report is formatted the same way.
					entryInsert.ReportStartDateTime = _reportFilter.IncludeTripTimeZones ? trip.StartTimeZone.GetLocalDateTimeZoneDisplay(trip.StartDate, "ddd, dd MMM yyyy HH:mm") : _reportFilter.TripDateTimeZoneDisplay.GetLocalDateTime(trip.StartDate).ToString("ddd, dd MMM yyyy HH:mm");
					entryInsert.ReportEndDateTime = _reportFilter.IncludeTripTimeZones ? trip.EndTimeZone.GetLocalDateTimeZoneDisplay(trip.EndDate, "ddd, dd MMM yyyy HH:mm") : _reportFilter.TripDateTimeZoneDisplay.GetLocalDateTime(trip.EndDate).ToString("ddd, dd MMM yyyy HH:mm");
					entryInsert.StartTimeDomestic = _reportFilter.TripDateTimeZoneDisplay.GetLocalDateTime(trip.StartDate);
					entryInsert.StartTimeZoneOffsetInMinutes = trip.StartTimeZoneOffset;
					entryInsert.EndTimeDomestic = _reportFilter.TripDateTimeZoneDisplay.GetLocalDateTime(trip.EndDate);
					entryInsert.EndTimeZoneOffsetInMinutes = trip.EndTimeZoneOffset;
					// Each zone name is followed by its UTC offset text in parentheses.
					entryInsert.StartTimeZoneWindowsName = trip.StartTimeZoneWindowsName + " (" + trip.StartDateUtcOffsetText + ")";
					entryInsert.EndTimeZoneWindowsName = trip.EndTimeZoneWindowsName + " (" + trip.EndDateUtcOffsetText + ")";

					entryInsert.Distance = Geometry.KilometersToDistance(trip.Distance);
					entryInsert.Duration = trip.Duration;
					entryInsert.From = trip.StartDescription;
					entryInsert.To = trip.EndDescription;
					// This tests the row added just before this one, not the current trip. Opening
					// and odometer rows always carry a reason, so "Private" appears only after a
					// trip row whose report text was empty.
					entryInsert.Reason = string.IsNullOrEmpty(details.Last().Reason) ? "Private" : trip.TypeTextReport;
					// Anything that is not business goes to Private, including Unknown trips, so
					// Business plus Private always equals the trip distance.
					entryInsert.Business = trip.TripTypeId == TripType.IdBusiness ? Geometry.KilometersToDistance(trip.Distance) : 0;
					entryInsert.Private = trip.TripTypeId != TripType.IdBusiness ? Geometry.KilometersToDistance(trip.Distance) : 0;
					entryInsert.DistanceCost = trip.Cost;

					entryInsert.EndOdometer = Geometry.KilometersToDistance(max + trip.Distance);

					entryInsert.LineStyle = "Default";

					// The point cache is read for KML exports, which need the track, and whenever
					// any stored coordinate is missing. In other cases PointCache stays unset on
					// the row.
					if (_reportFilter.ExportType == EnumReportExportTypes.Kml || !trip.StartLongitude.HasValue || !trip.StartLatitude.HasValue || !trip.EndLongitude.HasValue || !trip.EndLatitude.HasValue)
					{
						// Take the positions from the recorded points
						GeoPoint firstPoint = trip.PointCache.FirstOrDefault();
						GeoPoint lastPoint = trip.PointCache.LastOrDefault();

						if (firstPoint != null)
						{
							// Altitudes are truncated to whole units when they are stored on the
							// row.
							entryInsert.StartAltitude = (int)firstPoint.Altitude;
							entryInsert.StartLon = firstPoint.Longitude;
							entryInsert.StartLat = firstPoint.Latitude;
						}

						if (lastPoint != null)
						{
							entryInsert.EndAltitude = (int)lastPoint.Altitude;
							entryInsert.EndLon = lastPoint.Longitude;
							entryInsert.EndLat = lastPoint.Latitude;
						}

						entryInsert.PointCache = trip.PointCache;
					}

					details.Add(entryInsert);
					// The running total grows in kilometres, and the next trip's StartOdometer is
					// taken from it.
					max += trip.Distance;
				}

				Trip lastItem = allTrips.LastOrDefault();
				// A closing estimate is added when there are no items at all or the last item is a
				// real trip. For example, an empty range yields only an opening and a closing row,
				// both showing the opening reading.
				if (lastItem == null || !"Odometer".Equals(lastItem.StartDescription, StringComparison.InvariantCultureIgnoreCase))
				{
					FilteredEx endRow = new FilteredEx();
					endRow.StartDateTimeUtc = uEnd;
					// No trip zone exists for the range end, so Geometry.TimeZone formats it when
					// zones are included.
					endRow.ReportStartDateTime = _reportFilter.IncludeTripTimeZones ? Geometry.TimeZone.GetLocalDateTimeZoneDisplay(uEnd, "ddd, dd MMM yyyy HH:mm") : _reportFilter.TripDateTimeZoneDisplay.GetLocalDateTime(uEnd).ToString("ddd, dd MMM yyyy HH:mm");
					endRow.From = "Closing Odometer";
					endRow.Reason = "GPS Estimate";
					endRow.EndOdometer = Geometry.KilometersToDistance(max);
					endRow.LineStyle = "Italic";
					details.Add(endRow);
				}

				// The filter's export type and grouping decide which of these rows reach the
				// output file.
				ShowFilteredDetailReport(details);
			}
			catch (Exception ex)
			{
				WinUtil.ShowErrorMessage(this, ex, "Error Generating Report...");
			}
		}

		/// <summary>
		/// Restricts the report options.
		/// </summary>
		/// <param name="ps">
		/// The ps.
		/// </param>
		private static void RestrictReportOptions(PrintingSystemBase ps)
		{
			// Hides these print-preview commands on the printing system of a ReportPrintTool. The
			// callers then export the report straight to files.
			ps.SetCommandVisibility(PrintingSystemCommand.StopPageBuilding, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.Copy, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.Open, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.DocumentMap, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.PageSetup, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.File, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.Watermark, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.ExportFile, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.SendDocx, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.Customize, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.EditPageHF, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.FillBackground, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.PrintSelection, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.Background, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.View, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.PageLayout, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.HighlightEditingFields, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.Thumbnails, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.PrintDirect, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.SubmitParameters, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.Parameters, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.Find, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.ExportDocx, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.ExportXps, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.SendTxt, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.ExportHtm, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.SendXls, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.SendGraphic, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.SendXlsx, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.ZoomToTextWidth, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.SendCsv, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.ViewWholePage, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.ZoomToPageWidth, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.ZoomTrackBar, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.ExportXlsx, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.ExportCsv, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.ExportXls, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.SendRtf, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.Pointer, CommandVisibility.None);
			ps.SetCommandVisibility(PrintingSystemCommand.ClosePreview, CommandVisibility.None);
		}

		/// <summary>
		/// Show the detailed Report.
		/// </summary>
		public static void ShowFilteredDetailReport(IEnumerable<FilteredEx> Details)
		{
			// Ensure that we have an export tyoe
			if (_reportFilter.ExportType == EnumReportExportTypes.None)
				return;

			// Retrieve the three types of trips
			string ext = _reportFilter.ExportType.ToString().ToLower();
			// A null suffix adds nothing to the filename when costs are excluded.
			string suffix = _reportFilter.IncludeDistanceCost ? "_WithCost" : null;
			StringBuilder filename = new StringBuilder();
			// The opening and closing rows are found before the grouping filter runs, and their
			// EndOdometer values are passed to the report. Callers must include both rows, because
			// both values are read unconditionally.
			FilteredEx opening = Details.Where(item => "Opening Odometer".Equals(item.From, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
			FilteredEx closing = Details.Where(item => "Closing Odometer".Equals(item.From, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

			// The Where filters below are deferred, so they read _reportFilter when others is
			// enumerated by the report or the exporters.
			IEnumerable<FilteredEx> others = null;

			// Setup the filename
			filename.Append(Program.Device.RegistrationNumber);
			// The filename is the registration, the grouping with an optional "_WithCost", a
			// qualifier, then the start and end as ddMMMyyyy, then the extension. For example, a
			// Private PDF with costs and without unknowns is
			// REG_PrivateTrips_WithCost_ExcludeUnknown_<start>_<end>.pdf.
			switch (_reportFilter.TripGrouping)
			{
				case EnumReportTripGrouping.Business:
					filename.Append("_BusinessTrips" + suffix);
					// Business keeps only trip rows labelled "Business". Opening and odometer rows
					// have no TripType, so they drop out.
					others = Details.Where(item => "Business".Equals(item.TripType, StringComparison.InvariantCultureIgnoreCase));

					// A named place other than "All Trips" narrows the rows to trips that start or
					// end there, matched case-insensitively against From and To.
					if (_reportFilter.BusinessGeoName != null && !string.IsNullOrEmpty(_reportFilter.BusinessGeoName.Description) && !"All Trips".Equals(_reportFilter.BusinessGeoName.Description, StringComparison.InvariantCultureIgnoreCase))
					{
						others = others.Where(item => _reportFilter.BusinessGeoName.Description.Equals(item.From, StringComparison.InvariantCultureIgnoreCase) || _reportFilter.BusinessGeoName.Description.Equals(item.To, StringComparison.InvariantCultureIgnoreCase));
					}

					// The filename uses a GeoNameId of 0 to mean "All".
					if (_reportFilter.BusinessGeoName == null || _reportFilter.BusinessGeoName.GeoNameId == 0)
						filename.Append("_All");
					else
						filename.Append("_" + WinUtil.SanitiseFilename(_reportFilter.BusinessGeoName.Description));

					break;
				case EnumReportTripGrouping.Private:
					filename.Append("_PrivateTrips" + suffix);
					// Private keeps every row not labelled "Business". This includes Unknown trips
					// and odometer rows, whose TripType is null.
					others = Details.Where(item => !"Business".Equals(item.TripType, StringComparison.InvariantCultureIgnoreCase));

					if (_reportFilter.IncludeUnknownTrips)
					{ filename.Append("_IncludeUnknown"); }
					else
					{
						filename.Append("_ExcludeUnknown");
						// Unknown trips are removed only when the filter excludes them. Odometer
						// rows remain either way.
						others = others.Where(item => !"Unknown".Equals(item.TripType, StringComparison.InvariantCultureIgnoreCase));
					}
					break;
				case EnumReportTripGrouping.Other:
					filename.Append("_OtherTrips" + suffix);
					// Other matches rows by trip type id rather than by label.
					others = Details.Where(item => item.TripTypeId == _reportFilter.OtherTripType.TripTypeId);

					if (_reportFilter.OtherTripType == null || _reportFilter.OtherTripType.TripTypeId == TripType.IdNew)
						filename.Append("_All");
					else
						filename.Append("_" + WinUtil.SanitiseFilename(_reportFilter.OtherTripType.Description));

					break;
				default:
					filename.Append("_AllTrips" + suffix);
					// All trips passes every row through, including the opening, interim and
					// closing odometer rows.
					others = Details;
					break;
			}
			// Dates use the filter's own values, and the month abbreviation follows the current
			// culture.
			filename.Append("_" + _reportFilter.StartDate.ToString("ddMMMyyyy"));
			filename.Append("_" + _reportFilter.EndDate.ToString("ddMMMyyyy"));

			filename.Append("." + ext);

			// Generate the new filter report
			FilteredDetailReport report = new FilteredDetailReport(others, _reportFilter, opening.EndOdometer, closing.EndOdometer, Program.Device);

			// The restriction is applied before export, to the printing system of a new print tool
			// for this report.
			RestrictReportOptions(new ReportPrintTool(report).PrintingSystem);

			// Both folder settings are trimmed, and a null setting counts as empty. An empty
			// folder becomes null. A non-empty folder gets a trailing backslash and a subfolder
			// named after the sanitised registration, created if absent. Any exception while doing
			// this drops that folder.
			string path = ((Program.UserSettings.ReportsFolder ?? "").Trim());
			string altPath = ((Program.UserSettings.AlternativeReportsFolder ?? "").Trim());

			if (path.Length > 0)
			{
				try
				{
					if (!path.EndsWith("\\"))
					{
						path += "\\";
					}
					path = path + WinUtil.SanitiseFilename(Program.Device.RegistrationNumber) + "\\";
					if (!Directory.Exists(path))
						Directory.CreateDirectory(path);
				}
				catch { path = null; }
			}
			else if (path.Length == 0)
				path = null;

			// The alternative folder goes through the same steps independently, so one failing
			// does not affect the other.
			if (altPath.Length > 0)
			{
				try
				{
					if (!altPath.EndsWith("\\"))
					{
						altPath += "\\";
					}
					altPath = altPath + WinUtil.SanitiseFilename(Program.Device.RegistrationNumber) + "\\";
					if (!Directory.Exists(altPath))
						Directory.CreateDirectory(altPath);
				}
				catch { altPath = null; }
			}
			else if (altPath.Length == 0)
				altPath = null;

			// At least one usable folder is required. The caller's catch shows this message.
			if (path == null && altPath == null)
				throw new Exception("Please set the default report folders first.");

			string reportFile = null;
			string altReportFile = null;

			if (path != null)
			{
				// filename is a StringBuilder, and the concatenation calls its ToString.
				reportFile = path + filename;

				// The old file is deleted first so the export writes a fresh file. A file held
				// open elsewhere makes this throw.
				if (File.Exists(reportFile))
					File.Delete(reportFile);
			}

			if (altPath != null)
			{
				altReportFile = altPath + filename;

				if (File.Exists(altReportFile))
					File.Delete(altReportFile);
			}

			// The title uses yyyyMMdd dates and is sanitised. ExportKml uses it as the document
			// name.
			string reportTitle = "Report_Filtered_" + Program.Device.RegistrationNumber + "_" + _reportFilter.StartDate.ToString("yyyyMMdd") + "_" + _reportFilter.EndDate.ToString("yyyyMMdd");
			reportTitle = WinUtil.SanitiseFilename(reportTitle);

			// Xls and Pdf are exported through the DevExpress report. Kml and Csv are written from
			// the rows by this class, so the report layout has no effect on them.
			if (_reportFilter.ExportType == EnumReportExportTypes.Xls)
			{
				if (reportFile != null)
					report.ExportToXls(reportFile);

				if (altReportFile != null)
					report.ExportToXls(altReportFile);
			}
			else if (_reportFilter.ExportType == EnumReportExportTypes.Pdf)
			{
				if (reportFile != null)
					report.ExportToPdf(reportFile);

				if (altReportFile != null)
					report.ExportToPdf(altReportFile);
			}
			else if (_reportFilter.ExportType == EnumReportExportTypes.Kml)
			{
				if (reportFile != null)
					ExportKml(reportFile, reportTitle, others);

				if (altReportFile != null)
					ExportKml(altReportFile, reportTitle, others);
			}
			else if (_reportFilter.ExportType == EnumReportExportTypes.Csv)
			{
				if (reportFile != null)
					ExportCsv(reportFile, reportTitle, others);

				if (altReportFile != null)
					ExportCsv(altReportFile, reportTitle, others);
			}

			// When both files are written, only the primary one is opened. The alternative is
			// opened only when the primary folder was not usable.
			if (reportFile != null)
			{
				Process.Start(reportFile);
			}
			else if (altReportFile != null)
				Process.Start(altReportFile);

		}

		/// <summary>
		/// Show the detailed Report.
		/// </summary>
		public static void ShowDetailReport(List<Detail> Detail, DateTime StartDate, DateTime EndDate, bool IsLandscape)
		{
			// Retrieve the three types of trips
			string ext = "pdf";

			// Setup the filename
			string path = ((Program.UserSettings.ReportsFolder ?? "").Trim());
			// Folder handling matches ShowFilteredDetailReport, except that the subfolder name
			// uses the registration without sanitising.
			string altPath = ((Program.UserSettings.AlternativeReportsFolder ?? "").Trim());

			string reportFile = null;
			string altReportFile = null;

			// For example, REG_DetailedReport_<MMMyyyy start>_<MMMyyyy end>.pdf, with "_Landscape"
			// added before the extension for the landscape layout.
			string filename = WinUtil.SanitiseFilename(Program.Device.RegistrationNumber) + "_DetailedReport_" + StartDate.ToString("MMMyyyy") + "_" + EndDate.ToString("MMMyyyy");
			if (IsLandscape)
				filename = filename + "_Landscape";

			filename = filename + "." + ext;

			// Generate the new filter report
			XtraReport report = null;
			// The orientation chooses between the two report classes, which both take the same
			// arguments.
			if (IsLandscape)
				report = new DetailReportLandscape(Detail, Program.Device, StartDate, EndDate);
			else
				report = new DetailReport(Detail, Program.Device, StartDate, EndDate);

			RestrictReportOptions(new ReportPrintTool(report).PrintingSystem);

			if (path.Length > 0)
			{
				try
				{
					if (!path.EndsWith("\\"))
					{
						path += "\\";
					}
					path = path + Program.Device.RegistrationNumber + "\\";
					if (!Directory.Exists(path))
						Directory.CreateDirectory(path);
				}
				catch { path = null; }
			}
			else if (path.Length == 0)
				path = null;

			if (altPath.Length > 0)
			{
				try
				{
					if (!altPath.EndsWith("\\"))
					{
						altPath += "\\";
					}
					altPath = altPath + Program.Device.RegistrationNumber + "\\";
					if (!Directory.Exists(altPath))
						Directory.CreateDirectory(altPath);
				}
				catch { altPath = null; }
			}
			else if (altPath.Length == 0)
				altPath = null;

			if (path == null && altPath == null)
				throw new Exception("Please set the default report folders first.");

			// Any old file is deleted in both folders, even though only one of them receives the
			// export below.
			if (path != null)
			{
				reportFile = path + filename;

				if (File.Exists(reportFile))
					File.Delete(reportFile);
			}

			if (altPath != null)
			{
				altReportFile = altPath + filename;

				if (File.Exists(altReportFile))
					File.Delete(altReportFile);
			}


			// Only one PDF is exported: to the primary folder if it is set, otherwise to the
			// alternative folder. The file is opened only if it exists after export.
			if (!string.IsNullOrEmpty(reportFile))
			{
				report.ExportToPdf(reportFile);
				if (File.Exists(reportFile))
				{
					Process.Start(reportFile);

					return;
				}
			}
			else if (!string.IsNullOrEmpty(altReportFile))
			{
				report.ExportToPdf(altReportFile);
				if (File.Exists(altReportFile))
					Process.Start(altReportFile);
			}
		}

		/// <summary>
		/// Show the trip summary report.
		/// </summary>
		/// <param name="SummaryItems">
		/// List containing Summary variables.
		/// </param>
		/// <param name="StartDate">
		/// The start Date.
		/// </param>
		/// <param name="EndDate">
		/// The end Date.
		/// </param>
		public static void ShowSummaryTripReport(List<Summary> SummaryItems, DateTime StartDate, DateTime EndDate)
		{
			// For example, REG_SummaryReport_<MMMyyyy start>_<MMMyyyy end>.pdf. The registration
			// is sanitised in the filename but not in the subfolder name.
			string filename = WinUtil.SanitiseFilename(Program.Device.RegistrationNumber) + "_SummaryReport_" + StartDate.ToString("MMMyyyy") + "_" + EndDate.ToString("MMMyyyy") + ".pdf";
			string path = ((Program.UserSettings.ReportsFolder ?? "").Trim());
			string altPath = ((Program.UserSettings.AlternativeReportsFolder ?? "").Trim());

			string reportFile = null;
			string altReportFile = null;

			SummaryReport report = new SummaryReport(SummaryItems, Program.Device, StartDate, EndDate);

			RestrictReportOptions(new ReportPrintTool(report).PrintingSystem);

			// Folder preparation follows the same rules as the other Show methods: trim, append a
			// backslash and the registration subfolder, create it, or drop the folder on any
			// exception.
			if (path.Length > 0)
			{
				try
				{
					if (!path.EndsWith("\\"))
					{
						path += "\\";
					}
					path = path + Program.Device.RegistrationNumber + "\\";
					if (!Directory.Exists(path))
						Directory.CreateDirectory(path);
				}
				catch { path = null; }
			}
			else if (path.Length == 0)
				path = null;

			if (altPath.Length > 0)
			{
				try
				{
					if (!altPath.EndsWith("\\"))
					{
						altPath += "\\";
					}
					altPath = altPath + Program.Device.RegistrationNumber + "\\";
					if (!Directory.Exists(altPath))
						Directory.CreateDirectory(altPath);
				}
				catch { altPath = null; }
			}
			else if (altPath.Length == 0)
				altPath = null;

			if (path == null && altPath == null)
				throw new Exception("Please set the default report folders first.");

			if (path != null)
			{
				reportFile = path + filename;

				if (File.Exists(reportFile))
					File.Delete(reportFile);
			}

			if (altPath != null)
			{
				altReportFile = altPath + filename;

				if (File.Exists(altReportFile))
					File.Delete(altReportFile);
			}

			// As in ShowDetailReport, only one folder receives the export. The primary folder wins
			// whenever it is set.
			if (!string.IsNullOrEmpty(reportFile))
			{
				report.ExportToPdf(reportFile);
				if (File.Exists(reportFile))
				{
					Process.Start(reportFile);

					return;
				}
			}
			else if (!string.IsNullOrEmpty(altReportFile))
			{
				report.ExportToPdf(altReportFile);
				if (File.Exists(altReportFile))
					Process.Start(altReportFile);
			}
		}

		/// <summary>
		/// Exports the report to a Google Earth KML file.
		/// </summary>
		/// <param name="Filename">
		/// The filename.
		/// </param>
		/// <param name="Title"> 
		/// The report title.
		/// </param>
		/// <param name="Details">
		/// The details.
		/// </param>
		public static void ExportKml(string Filename, string Title, IEnumerable<FilteredEx> Details)
		{
			// ToArray runs any deferred grouping filter once. Empty input returns without writing
			// a file.
			FilteredEx[] details = Details.ToArray();
			if (details == null || details.Length == 0)
				return;

			StringBuilder sb = new StringBuilder();

			sb.AppendLine("<?xml version='1.0' encoding='UTF-8'?>");
			sb.AppendLine("<kml xmlns=\"http://www.opengis.net/kml/2.2\" xmlns:gx=\"http://www.google.com/kml/ext/2.2\">");
			sb.AppendLine(@"<Document>");
			// The title is XML-encoded before it is placed in the name element.
			Title = Utilities.Util.XmlEncode(Title);
			sb.AppendLine("<name>" + Title + "</name>");
			// LineS and LineS0 define the same line style. The LineS1 style map uses LineS0 for
			// normal display and LineS for highlight, and every track placemark refers to LineS1.
			sb.AppendLine("<Style id=\"LineS\">");
			sb.AppendLine("<LineStyle>");
			sb.AppendLine("<color>ffff0000</color>");
			sb.AppendLine("<width>3</width>");
			sb.AppendLine("</LineStyle>");
			sb.AppendLine("</Style>");
			sb.AppendLine("<Style id=\"LineS0\">");
			sb.AppendLine("<LineStyle>");
			sb.AppendLine("<color>ffff0000</color>");
			sb.AppendLine("<width>3</width>");
			sb.AppendLine("</LineStyle>");
			sb.AppendLine("</Style>");
			sb.AppendLine("<StyleMap id=\"LineS1\">");
			sb.AppendLine("<Pair>");
			sb.AppendLine("<key>normal</key>");
			sb.AppendLine("<styleUrl>#LineS0</styleUrl>");
			sb.AppendLine("</Pair>");
			sb.AppendLine("<Pair>");
			sb.AppendLine("<key>highlight</key>");
			sb.AppendLine("<styleUrl>#LineS</styleUrl>");
			sb.AppendLine("</Pair>");
			sb.AppendLine("</StyleMap>");

			foreach (FilteredEx det in details)
			{
				// Odometer rows and rows with fewer than two recorded points are skipped, because
				// a track needs at least two points.
				if (det.LineStyle == "Italic")
					continue;

				if (det.PointCache == null || det.PointCache.Length < 2)
					continue;

				string title = Utilities.Util.XmlEncode(det.From + " - " + det.To);
				// The description holds the distance rounded to two decimals in the display unit
				// with its symbol, a newline, and the duration text.
				string desc = Utilities.Util.XmlEncode("Distance = " + Math.Round(det.Distance, 2) + " (" + Geometry.DistanceSymbol + ") ");
				desc = desc + Environment.NewLine;
				desc = desc + "Duration = " + det.DurationText;

				// Each trip gets a folder named "From - To" that holds a Start folder, an End
				// folder and a Track placemark.
				sb.AppendLine("<Folder>");
				sb.AppendLine("<name>" + title + "</name>");
				sb.AppendLine("<description>" + Utilities.Util.XmlEncode(desc) + "</description>");
				sb.AppendLine("<open>0</open>");

				sb.AppendLine("<Folder>");
				sb.AppendLine("<name>Start (" + det.ReportStartDateTime + ")</name>");
				sb.AppendLine("<open>0</open>");
				sb.AppendLine("<Placemark>");
				sb.AppendLine("<name>" + Utilities.Util.XmlEncode(det.From) + "</name>");
				sb.AppendLine("<LookAt>");
				// Numbers use the invariant culture with 13 decimals, so the decimal separator is
				// always a dot whatever the user's culture. Point coordinates are written as
				// longitude, latitude, altitude.
				sb.AppendLine("<longitude>" + det.StartLon.ToString("0.0000000000000", CultureInfo.InvariantCulture) + "</longitude>");
				sb.AppendLine("<latitude>" + det.StartLat.ToString("0.0000000000000", CultureInfo.InvariantCulture) + "</latitude>");
				sb.AppendLine("<altitude>" + det.StartAltitude.ToString("0.0000000000000", CultureInfo.InvariantCulture) + "</altitude>");
				sb.AppendLine("<heading>0</heading>");
				sb.AppendLine("<tilt>0</tilt>");
				sb.AppendLine("<range>349.8696747980317</range>");
				sb.AppendLine("</LookAt>");
				sb.AppendLine("<Point>");
				sb.AppendLine("<coordinates>" + det.StartLon.ToString("0.0000000000000", CultureInfo.InvariantCulture) + "," + det.StartLat.ToString("0.0000000000000", CultureInfo.InvariantCulture) + "," + det.StartAltitude.ToString("0.0000000000000", CultureInfo.InvariantCulture) + "</coordinates>");
				sb.AppendLine("</Point>");
				sb.AppendLine("</Placemark>");
				sb.AppendLine("</Folder>");

				sb.AppendLine("<Folder>");
				sb.AppendLine("<name>End (" + det.ReportEndDateTime + ")</name>");
				sb.AppendLine("<open>0</open>");
				sb.AppendLine("<Placemark>");
				sb.AppendLine("<name>" + Utilities.Util.XmlEncode(det.To) + "</name>");
				sb.AppendLine("<LookAt>");
				sb.AppendLine("<longitude>" + det.EndLon.ToString("0.0000000000000", CultureInfo.InvariantCulture) + "</longitude>");
				sb.AppendLine("<latitude>" + det.EndLat.ToString("0.0000000000000", CultureInfo.InvariantCulture) + "</latitude>");
				sb.AppendLine("<altitude>" + det.EndAltitude.ToString("0.0000000000000", CultureInfo.InvariantCulture) + "</altitude>");
				sb.AppendLine("<heading>0</heading>");
				sb.AppendLine("<tilt>0</tilt>");
				sb.AppendLine("<range>0</range>");
				sb.AppendLine("</LookAt>");
				sb.AppendLine("<Point>");
				sb.AppendLine("<coordinates>" + det.EndLon.ToString("0.0000000000000", CultureInfo.InvariantCulture) + "," + det.EndLat.ToString("0.0000000000000", CultureInfo.InvariantCulture) + "," + det.EndAltitude.ToString("0.0000000000000", CultureInfo.InvariantCulture) + "</coordinates>");
				sb.AppendLine("</Point>");
				sb.AppendLine("</Placemark>");
				sb.AppendLine("</Folder>");

				sb.AppendLine("<Placemark>");
				sb.AppendLine("<name>Track</name>");
				sb.AppendLine("<styleUrl>#LineS1</styleUrl>");
				sb.AppendLine("<gx:Track>");

				// A gx:Track expects all its when elements first and then the gx:coord elements in
				// the same order. The times go straight into sb, and the coordinates are collected
				// here and appended after the loop, one for each time.
				StringBuilder coords = new StringBuilder();
				for (int i = 0; i < det.PointCache.Length; i++)
				{
					GeoPoint pt = det.PointCache[i];

					// The time is written in UTC, which the literal "Z" marks.
					string when = pt.Time.ToString("yyyy-MM-ddTHH:mm:ssZ");
					// One when element is written per point, so the times and the coordinates
					// appended later always match in count.
					sb.AppendLine("<when>" + when + "</when>");
					coords.AppendLine("<gx:coord>" + pt.Longitude.ToString("0.0000000000000", CultureInfo.InvariantCulture) + " " + pt.Latitude.ToString("0.0000000000000", CultureInfo.InvariantCulture) + " " + pt.Altitude.ToString("0.0000000000000", CultureInfo.InvariantCulture) + "</gx:coord>");
				}

				sb.AppendLine("");
				sb.AppendLine(coords.ToString());
				sb.AppendLine("</gx:Track>");
				sb.AppendLine("</Placemark>");

				sb.AppendLine(@"</Folder>");
			}

			sb.AppendLine(@"</Document>");
			sb.AppendLine("</kml>");

			// WriteAllText replaces any existing file, and its default UTF-8 encoding matches the
			// declared header.
			File.WriteAllText(Filename, sb.ToString());
		}

		public static void ExportCsv(string Filename, string Title, IEnumerable<FilteredEx> Details)
		{
			// Empty input returns without writing a file.
			FilteredEx[] details = Details.ToArray();
			if (details == null || details.Length == 0)
				return;

			var csvLines = new List<FilteredCsv>();
			// The baseline is the first row's EndOdometer, taken before the italic check, so an
			// opening row supplies it when it comes first.
			double max = 0;

			for (int i = 0; i < details.Length; i++)
			{
				FilteredEx det = details[i];
				if (i == 0)
					max = det.EndOdometer;

				// Odometer rows are left out of the CSV and do not move the baseline, so a jump
				// from an interim reading shows up in the next trip's discrepancy.
				if (det.LineStyle == "Italic")
					continue;

				csvLines.Add(new FilteredCsv()
				{
					StartLon = det.StartLon,
					StartLat = det.StartLat,
					EndLon = det.EndLon,
					EndLat = det.EndLat,
					Distance = Math.Round(det.Business + det.Private, 5),
					DistanceCost = Math.Round(det.DistanceCost, 5),
					Duration = Math.Round(det.Duration, 5),
					EndDateDomestic = det.EndDateDomestic,
					EndTimeDomestic = det.EndDateDomestic,
					Utc = det.StartTimeZoneOffsetInMinutes * 60,
					From = det.From,
					Reason = det.Reason,
					Registration = det.Registration,
					StartDateDomestic = det.StartDateDomestic,
					StartTimeDomestic = det.StartDateDomestic,
					To = det.To,
					TripType = det.TripType,
					StartOdometer = Math.Round(det.StartOdometer, 5),
					Odometer = Math.Round(det.EndOdometer, 5),
					OdometerDiscrepancy = Math.Round((det.EndOdometer - max) - (det.Business + det.Private), 5),
					EndDateTimeForeign = det.EndDateTimeForeign,
					EndDateTimeUtc = det.EndDateTimeUtc,
					EndTimeZone = det.EndTimeZone,
					EndTimeZoneOffsetInMinutes = det.EndTimeZoneOffsetInMinutes,
					EndTimeZoneWindowsName = det.EndTimeZoneWindowsName,
					StartDateTimeForeign = det.StartDateTimeForeign,
					StartDateTimeUtc = det.StartDateTimeUtc,
					StartTimeZone = det.StartTimeZone,
					StartTimeZoneOffsetInMinutes = det.StartTimeZoneOffsetInMinutes,
					StartTimeZoneWindowsName = det.StartTimeZoneWindowsName
				});

				// The baseline moves to this trip's end reading. For example, a trip ending at
				// 10,250, then a reading of 10,262, then a 35.5 km trip ending at 10,297.5 give
				// (10,297.5 − 10,250) − 35.5 = 12. Consecutive trips with no reading between them
				// give 0.
				max = det.EndOdometer;
			}

			var csvFileDescription = new CsvFileDescription();
			// The discrepancy column is kept only for UnknownOrAll, where the first row is the
			// opening row. With other groupings the first row is a trip, which would seed the
			// baseline with its own end reading.
			if (_reportFilter.TripGrouping != EnumReportTripGrouping.UnknownOrAll)
				csvFileDescription.SuppressedColumnNames.Add("OdometerDiscrepancy");

			// The cost column is dropped when the filter excludes costs, to match the "_WithCost"
			// filename rule.
			if (!_reportFilter.IncludeDistanceCost)
				csvFileDescription.SuppressedColumnNames.Add("DistanceCost");

			// The Distance header gets the display unit symbol, because the values have already
			// been converted.
			csvFileDescription.RenamedOutputColumns.Add("Distance", "Distance(" + Geometry.DistanceSymbol + ")");

			// The invariant culture keeps dots as decimal separators in the output regardless of
			// the user's culture. The file has a header row and uses commas.
			csvFileDescription.FileCultureInfo = CultureInfo.InvariantCulture;
			csvFileDescription.FirstLineHasColumnNames = true;
			csvFileDescription.SeparatorChar = ',';

			CsvContext cc = new CsvContext();

			// CsvContext writes the rows to the file, applying the column suppression and renaming
			// set above.
			cc.Write(csvLines, Filename, csvFileDescription);
		}

		/// <summary>
		/// The generate detail report.
		/// </summary>
		/// <param name="IsLandscape">
		/// The is Landscape.
		/// </param>
		private void GenerateDetailReport(bool IsLandscape)
		{
			// Generate the Report
			try
			{
				// The part of the year string before the first slash is parsed as the start year.
				// For a Year of "Y/…" and a YearStartMonth of 7, the range runs from midnight on 1
				// July of Y to one second before 1 July of Y+1.
				int startYear = int.Parse(_financialYear.Year.Split('/')[0]);
				DateTime startDate = new DateTime(startYear, _userSettings.YearStartMonth, 1);
				DateTime endDate = startDate.AddYears(1).AddSeconds(-1);

				// The local year bounds are converted to UTC with the user's time zone before the
				// queries.
				DateTime uStart = Program.UserSettings.TimeZone.GetUtcDateTime(startDate);
				DateTime uEnd = Program.UserSettings.TimeZone.GetUtcDateTime(endDate);

				List<Detail> details = new List<Detail>();
				OdoSum odoStart = OdoSum.OdoStart(Program.Device.DeviceId, uStart, "ddd, dd MMM yyyy HH:mm");

				// The running odometer in kilometres starts at the opening reading, as in the
				// filtered report.
				double max = odoStart.Reading;
				double discrepancy = 0;

				List<Odometer> odometers = Odometer.GetByDates(Program.Device.DeviceId, uStart, uEnd).ToList();
				List<Trip> allTrips = Trip.GetByDates(Program.Device.DeviceId, uStart, uEnd).ToList();

				// Add an entry for any odometer adjustment
				foreach (Odometer odo in odometers)
				{
					// The opening reading is skipped so it does not appear a second time as an
					// interim row.
					if (odoStart.OdometerId != odo.OdometerId)
					{
						Trip trip = new Trip { TripId = -99, UserId = -99, DeviceId = odo.DeviceId, StartDate = odo.Date, StartDescription = "ODOMETER", Distance = odo.Reading, StartTimeZoneId = odo.TimeZoneId };
						allTrips.Add(trip);
					}
				}
				// Sort it so that it is by date order
				allTrips = allTrips.OrderBy((item) => item.StartDate).ToList();

				// Add Auto Mark to the trips
				AutoMark.ApplyAutoMark(allTrips, Program.Device.DeviceId);

				// First the opening
				Detail add = new Detail { StartDate = uStart, From = "Opening Odometer", ReportStartDateTime = Program.UserSettings.IncludeTimeZone ? odoStart.TimeZone.GetLocalDateTimeZoneDisplay(odoStart.ReadingDate, "ddd, dd MMM yyyy HH:mm") : Geometry.TimeZone.GetLocalDateTime(odoStart.ReadingDate).ToString("ddd, dd MMM yyyy HH:mm"), Reason = odoStart.Estimate ? "GPS Estimate" : "Odometer Sync", Odometer = Geometry.KilometersToDistance(odoStart.Reading), Discrepancy = 0, LineStyle = "Italic" };
				// The opening row's Reason is always set, so the first trip's reason check below
				// falls through to the trip's own text.
				details.Add(add);

				for (int i = 0; i < allTrips.Count; i++)
				{
					Trip trip = allTrips[i];

					if ("Odometer".Equals(trip.StartDescription, StringComparison.InvariantCultureIgnoreCase))
					{
						// Need to add an odometer adjustment line.
						discrepancy = trip.Distance - max;
						// Odometer rows follow the same rules as the filtered report. The
						// discrepancy is the reading minus the running total, and the running
						// total is then reset to the reading.
						add = new Detail { From = i == allTrips.Count - 1 ? "Closing Odometer" : "Interim Odometer", StartDate = trip.StartDate, ReportStartDateTime = Program.UserSettings.IncludeTimeZone ? trip.StartTimeZone.GetLocalDateTimeZoneDisplay(trip.StartDate, "ddd, dd MMM yyyy HH:mm") : Geometry.TimeZone.GetLocalDateTime(trip.StartDate).ToString("ddd, dd MMM yyyy HH:mm"), Reason = "Odometer Sync", Odometer = Geometry.KilometersToDistance(trip.Distance), LineStyle = "Italic", To = discrepancy != 0 ? "Odometer/GPS" : null, Reason2 = discrepancy != 0 ? "Odometer Sync" : null, Discrepancy = Geometry.KilometersToDistance(discrepancy) };
						max = trip.Distance;
					}
					else
					{
						// max is advanced before the row is built, so Odometer shows the reading
						// at the end of the trip.
						max += trip.Distance;
						// Inside the initializer, add.Reason still refers to the previous row,
						// because add is only reassigned after the initializer finishes. The zone
						// names here are prefixed with "(UTC".
						add = new Detail { StartDate = trip.StartDate, StartDateTimeLocal = trip.StartDateLocal, StartTimeZone = trip.StartTimeZoneId, StartTimeZoneWindowsName = trip.StartTimeZoneWindowsName + " (UTC" + trip.StartDateUtcOffsetText + ")", Business = trip.TripTypeId == TripType.IdBusiness ? Geometry.KilometersToDistance(trip.Distance) : 0, Private = trip.TripTypeId != TripType.IdBusiness ? Geometry.KilometersToDistance(trip.Distance) : 0, EndDate = trip.EndDateLocal, EndDateTimeLocal = trip.EndDateLocal, EndTimeZone = trip.EndTimeZoneId, EndTimeZoneWindowsName = trip.EndTimeZoneWindowsName + " (UTC" + trip.EndDateUtcOffsetText + ")", ReportStartDateTime = Program.UserSettings.IncludeTimeZone ? trip.StartTimeZone.GetLocalDateTimeZoneDisplay(trip.StartDate, "ddd, dd MMM yyyy HH:mm") : Geometry.TimeZone.GetLocalDateTime(trip.StartDate).ToString("ddd, dd MMM yyyy HH:mm"), ReportEndDateTime = Program.UserSettings.IncludeTimeZone ? trip.EndTimeZone.GetLocalDateTimeZoneDisplay(trip.EndDate, "ddd, dd MMM yyyy HH:mm") : Geometry.TimeZone.GetLocalDateTime(trip.EndDate).ToString("ddd, dd MMM yyyy HH:mm"), From = trip.StartDescription, Odometer = Geometry.KilometersToDistance(max), Reason = string.IsNullOrEmpty(Convert.ToString(add.Reason)) ? "Private" : trip.TypeTextReport, To = trip.EndDescription, LineStyle = "Default" };
					}

					details.Add(add);
				}

				Trip lastItem = allTrips.LastOrDefault();
				// A closing estimate is added when there are no items or the last item is a real
				// trip, and it shows the running total.
				if (lastItem == null || !"Odometer".Equals(lastItem.StartDescription, StringComparison.InvariantCultureIgnoreCase))
				{
					add = new Detail { StartDate = uEnd, ReportStartDateTime = Program.UserSettings.IncludeTimeZone ? Geometry.TimeZone.GetLocalDateTimeZoneDisplay(uEnd, "ddd, dd MMM yyyy HH:mm") : Geometry.TimeZone.GetLocalDateTime(uEnd).ToString("ddd, dd MMM yyyy HH:mm"), From = "Closing Odometer", Reason = "GPS Estimate", Odometer = Geometry.KilometersToDistance(max), LineStyle = "Italic" };
					details.Add(add);
				}

				ShowDetailReport(details, startDate, endDate, IsLandscape);
			}
			catch (Exception ex)
			{
				// Errors are reported in a message box. ShowDetailReport's missing-folder
				// exception also ends up here.
				MessageBox.Show("An error has occurred.  The error message is: " + ex.Message, "Error Generating Report...", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// The generate trip summary report.
		/// </summary>
		private void GenerateTripSummaryReport()
		{
			// Generate the Report
			try
			{
				// The start year and the twelve-month range are worked out as in
				// GenerateDetailReport, but YearStartMonth is read from Program.UserSettings.
				int startYear = int.Parse(_financialYear.Year.Split('/')[0]);
				int year = startYear;
				DateTime startDate = new DateTime(startYear, Program.UserSettings.YearStartMonth, 1);
				DateTime endDate = startDate.AddYears(1).AddSeconds(-1);

				DateTime uStart = Program.UserSettings.TimeZone.GetUtcDateTime(startDate);
				DateTime uEnd = Program.UserSettings.TimeZone.GetUtcDateTime(endDate);

				OdoSum odoStart = OdoSum.OdoStart(Program.Device.DeviceId, uStart, "ddd, dd MMM yyyy HH:mm");
				List<Summary> details = new List<Summary>();
				Summary addSummary = null;

				// One Summary row is created per month, starting at YearStartMonth. Months past 12
				// wrap and move to the next year. For example, a start month of 7 gives months 7
				// to 12 in the start year, then m=6 gives 13 % 12 = 1 in the following year, up to
				// 18 % 12 = 6.
				for (int m = 0; m < 12; m++)
				{
					int month = Program.UserSettings.YearStartMonth + m;

					int tmp = month;
					if (tmp >= 13)
					{
						tmp %= 12;
					}

					year = month < 13 ? startYear : startYear + 1;

					addSummary = new Summary { Business = 0, Private = 0, Month = tmp, Odometer = string.Empty, Year = year };
					details.Add(addSummary);
				}

				// The rows now exist for all twelve months, so trips only have to update the
				// matching row.
				List<Odometer> odometers = Odometer.GetByDates(Program.Device.DeviceId, uStart, uEnd).ToList();
				List<Trip> allTrips = Trip.GetByDates(Program.Device.DeviceId, uStart, uEnd).ToList();

				// Add an entry for any odometer adjustment
				foreach (Odometer odo in odometers)
				{
					// Here every reading is added, including the opening one, and no time zone is
					// set on the pseudo-trip.
					Trip trip = new Trip { TripId = -99, UserId = -99, DeviceId = odo.DeviceId, StartDate = odo.Date, StartDescription = "ODOMETER", Distance = odo.Reading };
					allTrips.Add(trip);
				}

				// Sort it so that it is by date order
				allTrips = allTrips.OrderBy((item) => item.StartDate).ToList();

				// These are kilometre accumulators for the month in progress. total holds
				// non-business distance and totalBus holds business distance. max is the running
				// odometer, min is the odometer at the start of the month, and discrepancy is the
				// sum of the reading jumps.
				double total;
				double totalBus;
				double max;
				double min;
				double discrepancy;
				double t;

				total = 0;
				totalBus = 0;
				max = odoStart.Reading;
				min = odoStart.Reading;
				discrepancy = 0;

				Trip lastTrip = null;
				for (int i = 0; i < allTrips.Count; i++)
				{
					Trip thisTrip = allTrips[i];

					if (lastTrip != null)
					{
						// A month boundary is found by comparing this item's local start month
						// with the last real trip's. The row for the finished month is looked up
						// by month number.
						if (thisTrip.StartDateLocal.Month != lastTrip.StartDateLocal.Month)
						{
							addSummary = details.Where((item) => item.Month == lastTrip.StartDateLocal.Month).First();

							// Completed stops a row from being overwritten when the same month
							// number comes up again. The accumulators are reset only when a row is
							// filled.
							if (!addSummary.Completed)
							{
								addSummary.Business = Geometry.KilometersToDistance(totalBus);
								// Discrepancies are added to Private. For example, 120 business,
								// 40 private and a reading 15 above the running total give
								// Business 120 and Private 55, with Odometer shown as "min - max".
								addSummary.Private = Geometry.KilometersToDistance((total + discrepancy));
								addSummary.Odometer = Geometry.FormatDecimal(Geometry.KilometersToDistance(min), 2) + " - " + Geometry.FormatDecimal(Geometry.KilometersToDistance(max), 2);
								addSummary.Year = lastTrip.StartDateLocal.Year;
								addSummary.Completed = true;

								// The next month's opening odometer is this month's closing total.
								min = max;
								discrepancy = 0;
								totalBus = 0;
								total = 0;
							}
						}
					}

					bool isOdo = "Odometer".Equals(thisTrip.StartDescription, StringComparison.InvariantCultureIgnoreCase);
					if (isOdo)
					{
						// Need to add the discrepency between the last total and this total
						t = thisTrip.Distance - max;
						// Reading jumps add up within the month, and the running total snaps to
						// the reading.
						discrepancy += t;
						max = thisTrip.Distance;
					}
					else
					{
						total += thisTrip.TripTypeId != TripType.IdBusiness ? thisTrip.Distance : 0;
						totalBus += thisTrip.TripTypeId == TripType.IdBusiness ? thisTrip.Distance : 0;
						max += thisTrip.Distance;
					}


					// Only update on real trips
					if (!isOdo)
					{
						// Only real trips set lastTrip, so readings never start a month boundary.
						// They count toward whichever month is open.
						lastTrip = thisTrip;
					}


					// The last item flushes the open month if any real trip was seen. Months with
					// no trips keep zero totals and an empty Odometer.
					if (i == allTrips.Count - 1 && lastTrip != null)
					{
						addSummary = details.Where((item) => item.Month == lastTrip.StartDateLocal.Month).First();
						if (!addSummary.Completed)
						{
							addSummary.Business = Geometry.KilometersToDistance(totalBus);
							addSummary.Private = Geometry.KilometersToDistance((total + discrepancy));
							addSummary.Month = lastTrip.StartDateLocal.Month;
							addSummary.Odometer = Geometry.FormatDecimal(Geometry.KilometersToDistance(min), 2) + " - " + Geometry.FormatDecimal(Geometry.KilometersToDistance(max), 2);
							addSummary.Year = lastTrip.StartDateLocal.Year;
						}
					}
				}

				// The twelve rows go to the report in calendar order from the start month, whether
				// or not each one was filled.
				ShowSummaryTripReport(details, startDate, endDate);

			}
			catch (Exception ex)
			{
				// Errors are reported in a message box, including the missing-folder exception
				// from ShowSummaryTripReport.
				MessageBox.Show("An error has occurred.  The error message is: " + ex.Message, "Error Generating Report...", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}
		#endregion
		//--------------------------------------------------------------------------------
	}
}
