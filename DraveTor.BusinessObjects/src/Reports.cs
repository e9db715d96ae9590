/*
 * Defines the shapes used for reports and CSV exports: monthly report rows, trip detail rows, an
 * expense export layout, two trip export layouts, and a per-month trip summary with display text.
 * The CSV classes use LINQtoCSV CsvColumn attributes, and FieldIndex, not declaration order,
 * decides where each column goes. FilteredEx extends CsvExportTemplate, so it inherits the
 * template's columns and adds properties that have no CsvColumn attribute. Device.SummaryIdleTime
 * fills Summary rows. FilteredEx.DurationText and TripSummary.Text both split a count of seconds
 * into days, hours, minutes and seconds.
 */
using System;
using LINQtoCSV;
using DraveTor.Geometrics;

namespace DraveTor.BusinessObjects
{
    /// <summary>
    /// One month row of a yearly report. Business and Private are null when not filled in.
    /// </summary>
    public class Summary
    {
        /// <summary>
        /// SummaryIdleTime keeps this between 1 and 12 by folding months past 12 back into the
        /// range, so 13 becomes 1.
        /// </summary>
        public Int64 Month { get; set; }
        /// <summary>
        /// This is the calendar year of the month, not the financial year label. With a start month
        /// of 7, the January row of "2020/2021" carries 2021.
        /// </summary>
        public Int64 Year { get; set; }
        /// <summary>
        /// SummaryIdleTime never sets this, so it stays null on the rows that method builds.
        /// </summary>
        public Double? Business { get; set; }
        /// <summary>
        /// SummaryIdleTime sets this to the hours in the month minus the driving hours. A 30-day
        /// month with 20 driving hours gives 720 - 20 = 700. The value stays null when the month
        /// has no driving time.
        /// </summary>
        public Double? Private { get; set; }
        /// <summary>
        /// This is text here, while Detail.Odometer is a Double.
        /// </summary>
        public String Odometer { get; set; }
        public Boolean Completed { get; set; }
    }

    /// <summary>
    /// Holds each start and end time twice, as StartDate/EndDate and as local values, with zone
    /// names kept alongside them. The Report* fields are strings, not dates.
    /// </summary>
    public class Detail
    {
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime? StartDateTimeLocal { get; set; }
        public DateTime? EndDateTimeLocal { get; set; }
        public String StartTimeZone { get; set; }
        public String StartTimeZoneWindowsName { get; set; }
        public String EndTimeZone { get; set; }
        public String EndTimeZoneWindowsName { get; set; }
        public String ReportStartDateTime { get; set; }
        public String ReportEndDateTime { get; set; }
        public String From { get; set; }
        public String To { get; set; }
        public String Reason { get; set; }
        public String Reason2 { get; set; }
        public Double Business { get; set; }
        public Double Private { get; set; }
        public Double Discrepancy { get; set; }
        public Double Odometer { get; set; }
        public String LineStyle { get; set; }
    }

    /// <summary>
    /// Class to hold the information for riding with
    /// the CSV or other format of exports.
    /// </summary>
    public class VehicleCostLineItemCsv
    {
        /// <summary>
        /// Field order in the expense export follows FieldIndex, not declaration order.
        /// </summary>
        [CsvColumn(Name = "DateTime", FieldIndex = 1, CanBeNull = false, OutputFormat = "yyyy-MM-dd HH:mm:ss")]
        public DateTime ExpenseDate { get; set; }

        /// <summary>
        /// Every column in this layout sets CanBeNull = false.
        /// </summary>
        [CsvColumn(Name = "Expense Type", FieldIndex = 2, CanBeNull = false)]
        public string ExpenseType { get; set; }

        [CsvColumn(Name = "Description", FieldIndex = 3, CanBeNull = false)]
        public string Description { get; set; }

        /// <summary>
        /// The header gives liters. The value is a float, like Amount.
        /// </summary>
        [CsvColumn(Name = "Volume(L)", FieldIndex = 4, CanBeNull = false)]
        public float Volume { get; set; }

        [CsvColumn(Name = "Amount", FieldIndex = 5, CanBeNull = false)]
        public float Amount { get; set; }

        /// <summary>
        /// This is a plain integer column with no output format.
        /// </summary>
        [CsvColumn(Name = "UTC", FieldIndex = 6, CanBeNull = false)]
        public int Utc { get; set; }
    }

    /// <summary>
    /// Trip export layout with nullable local date and time columns. Null values are written as
    /// empty fields.
    /// </summary>
    public class FilteredCsv
    {
        /// <summary>
        /// FieldIndex values here run from 1 to 30 with no gaps, so the column order is fixed and
        /// unambiguous.
        /// </summary>
        [CsvColumn(Name = "Registration", FieldIndex = 1)]
        public string Registration { get; set; }

        [CsvColumn(Name = "TripType", FieldIndex = 2)]
        public string TripType { get; set; }

        [CsvColumn(Name = "StartLocation", FieldIndex = 3)]
        public string From { get; set; }

        [CsvColumn(Name = "EndLocation", FieldIndex = 4)]
        public string To { get; set; }

        /// <summary>
        /// The same value is split across date and time columns by OutputFormat.
        /// </summary>
        [CsvColumn(Name = "StartDate", FieldIndex = 5, CanBeNull = true, OutputFormat = "dd MMM yyyy")]
        public DateTime? StartDateDomestic { get; set; }

        /// <summary>
        /// This column is nullable like StartDate and uses the same day-month-year format.
        /// </summary>
        [CsvColumn(Name = "EndDate", FieldIndex = 6, CanBeNull = true, OutputFormat = "dd MMM yyyy")]
        public DateTime? EndDateDomestic { get; set; }

        /// <summary>
        /// This holds the same kind of value as the date columns, but HH:mm:ss prints only the time
        /// of day.
        /// </summary>
        [CsvColumn(Name = "StartTime", FieldIndex = 7, CanBeNull = true, OutputFormat = "HH:mm:ss")]
        public DateTime? StartTimeDomestic { get; set; }

        [CsvColumn(Name = "EndTime", FieldIndex = 8, CanBeNull = true, OutputFormat = "HH:mm:ss")]
        public DateTime? EndTimeDomestic { get; set; }

        [CsvColumn(Name = "Reason", FieldIndex = 9)]
        public string Reason { get; set; }

        /// <summary>
        /// Distance is written with exactly four decimals. For example, 12.3 becomes "12.3000".
        /// </summary>
        [CsvColumn(Name = "Distance", FieldIndex = 10, OutputFormat = "0.0000")]
        public double Distance { get; set; }

        /// <summary>
        /// The header marks this column as seconds. It is written with no format.
        /// </summary>
        [CsvColumn(Name = "Duration(Sec)", FieldIndex = 11)]
        public double Duration { get; set; }

        /// <summary>
        /// All four coordinate columns are printed with thirteen decimal places.
        /// </summary>
        [CsvColumn(Name = "StartLon", FieldIndex = 12, OutputFormat = "0.0000000000000")]
        public double StartLon { get; set; }

        [CsvColumn(Name = "StartLat", FieldIndex = 13, OutputFormat = "0.0000000000000")]
        public double StartLat { get; set; }

        [CsvColumn(Name = "EndLon", FieldIndex = 14, OutputFormat = "0.0000000000000")]
        public double EndLon { get; set; }

        [CsvColumn(Name = "EndLat", FieldIndex = 15, OutputFormat = "0.0000000000000")]
        public double EndLat { get; set; }

        [CsvColumn(Name = "DistanceCost", FieldIndex = 16, OutputFormat = "0.00")]
        public double DistanceCost { get; set; }

        [CsvColumn(Name = "Odometer", FieldIndex = 17, OutputFormat = "0.00")]
        public double Odometer { get; set; }
        
        /// <summary>
        /// This column sits between Odometer (17) and StartOdometer (19) in the output.
        /// </summary>
        [CsvColumn(Name = "OdometerDiscrepancy", FieldIndex = 18, OutputFormat = "0.00")]
        public double OdometerDiscrepancy { get; set; }
		
		[CsvColumn(Name = "StartOdometer", FieldIndex = 19, OutputFormat = "0.00")]
        public double StartOdometer { get; set; }

        /// <summary>
        /// This is an integer column with no format applied.
        /// </summary>
        [CsvColumn(Name = "UTC", FieldIndex = 20)]
        public int Utc { get; set; }

        [CsvColumn(Name = "StartTimeZoneOffsetInMinutes", FieldIndex = 21)]
        public int StartTimeZoneOffsetInMinutes { get; set; }

        [CsvColumn(Name = "StartTimeZone", FieldIndex = 22)]
        public string StartTimeZone { get; set; }

        [CsvColumn(Name = "EndTimeZoneOffsetInMinutes", FieldIndex = 23)]
        public int EndTimeZoneOffsetInMinutes { get; set; }

        [CsvColumn(Name = "EndTimeZone", FieldIndex = 24)]
        public string EndTimeZone { get; set; }

        /// <summary>
        /// These DateTime columns are not nullable, so an unset value is written as the default
        /// date, 0001-01-01 00:00:00.
        /// </summary>
        [CsvColumn(Name = "StartDateTimeUtc", FieldIndex = 25, OutputFormat = "yyyy-MM-dd HH:mm:ss")]
        public DateTime StartDateTimeUtc { get; set; }

        [CsvColumn(Name = "EndDateTimeUtc", FieldIndex = 26, OutputFormat = "yyyy-MM-dd HH:mm:ss")]
        public DateTime EndDateTimeUtc { get; set; }

        [CsvColumn(Name = "StartDateTimeForeign", FieldIndex = 27, OutputFormat = "yyyy-MM-dd HH:mm:ss")]
        public DateTime StartDateTimeForeign { get; set; }

        [CsvColumn(Name = "EndDateTimeForeign", FieldIndex = 28, OutputFormat = "yyyy-MM-dd HH:mm:ss")]
        public DateTime EndDateTimeForeign { get; set; }

        /// <summary>
        /// The Windows zone names close the row at columns 29 and 30.
        /// </summary>
        [CsvColumn(Name = "StartTimeZoneWindowsName", FieldIndex = 29)]
        public string StartTimeZoneWindowsName { get; set; }

        [CsvColumn(Name ="EndTimeZoneWindowsName", FieldIndex = 30)]
        public string EndTimeZoneWindowsName { get; set; }
    }


    /// <summary>
    /// Trip row for export and display, adding non-exported fields to the CSV template.
    /// </summary>
    public class FilteredEx : CsvExportTemplate
    {
        /// <summary>
        /// These properties carry no CsvColumn attribute. They are added to the columns inherited
        /// from CsvExportTemplate.
        /// </summary>
        public Int32 TripTypeId { get; set; }
        public String ReportStartDateTime { get; set; }
        public String ReportEndDateTime { get; set; }
        public Double Distance { get; set; }
        public Double Discrepancy { get; set; }

        public Int32 Range { get; set; }
        public Int32 StartAltitude { get; set; }
        public Int32 EndAltitude { get; set; }
        /// <summary>
        /// Stores GeoPoint values as an array alongside the trip row.
        /// </summary>
        public GeoPoint[] PointCache { get; set; }
        public String LineStyle { get; set; }
        public String Reason2 { get; set; }

        /// <summary>
        /// Formats Duration, in seconds, as "d hh:mm:ss". Each part is derived with non-integer
        /// division and then rounded.
        /// </summary>
        public String DurationText
        {
            // The getter reads the inherited Duration column.
            get
            {
                // Floor on Double division drops partial days. For example, 90061.4 seconds gives
                // 1 day, then 1 hour and 1 minute, with 1.4 seconds left over, which rounds to "1
                // 01:01:01".
                Double Days = Math.Floor(Duration / 86400);
                Double Hours = Math.Floor((Duration / 3600) - (Days * 24));
                Double Minutes = Math.Floor((Duration / 60) - (Days * 1440) - (Hours * 60));
                // The remainder keeps any fraction of a second, and the Round on the next line
                // removes it.
                Double Seconds = (Duration % 60);
                return String.Format("{0} {1:00}:{2:00}:{3:00}", (Int32)Math.Round(Days), (Int32)Math.Round(Hours), (Int32)Math.Round(Minutes), (Int32)Math.Round(Seconds));
            }
        }
    }
    
    /// <summary>
    /// Base column layout for trip CSV export. Column order comes from FieldIndex.
    /// </summary>
    public class CsvExportTemplate
    {
        /// <summary>
        /// The column order here differs from FilteredCsv. Business and Private take the place of
        /// Distance, and the time zone columns start at 19.
        /// </summary>
        [CsvColumn(Name = "Registration", FieldIndex = 1)]
        public string Registration { get; set; }

        [CsvColumn(Name = "TripType", FieldIndex = 2)]
        public string TripType { get; set; }

        [CsvColumn(Name = "StartLocation", FieldIndex = 3)]
        public string From { get; set; }

        [CsvColumn(Name = "EndLocation", FieldIndex = 4)]
        public string To { get; set; }

        [CsvColumn(Name = "StartDate", FieldIndex = 5, OutputFormat = "dd MMM yyyy")]
        public DateTime StartDateDomestic { get; set; }

        [CsvColumn(Name = "EndDate", FieldIndex = 6, OutputFormat = "dd MMM yyyy")]
        public DateTime EndDateDomestic { get; set; }

        [CsvColumn(Name = "StartTime", FieldIndex = 7, OutputFormat = "HH:mm:ss")]
        public DateTime StartTimeDomestic { get; set; }

        [CsvColumn(Name = "EndTime", FieldIndex = 8, OutputFormat = "HH:mm:ss")]
        public DateTime EndTimeDomestic { get; set; }

        [CsvColumn(Name = "Reason", FieldIndex = 9)]
        public string Reason { get; set; }

        /// <summary>
        /// Business and Private are both declared with FieldIndex 10.
        /// </summary>
        [CsvColumn(Name = "Business", FieldIndex = 10)]
        public double Business { get; set; }

        [CsvColumn(Name = "Private", FieldIndex = 10)]
        public double Private { get; set; }

        [CsvColumn(Name = "Duration", FieldIndex = 11)]
        public double Duration { get; set; }

        [CsvColumn(Name = "StartLon", FieldIndex = 12, OutputFormat = "0.0000000000000")]
        public double StartLon { get; set; }

        [CsvColumn(Name = "StartLat", FieldIndex = 13, OutputFormat = "0.0000000000000")]
        public double StartLat { get; set; }

        [CsvColumn(Name = "EndLon", FieldIndex = 14, OutputFormat = "0.0000000000000")]
        public double EndLon { get; set; }

        [CsvColumn(Name = "EndLat", FieldIndex = 15, OutputFormat = "0.0000000000000")]
        public double EndLat { get; set; }

        [CsvColumn(Name = "DistanceCost", FieldIndex = 16, OutputFormat = "0.00")]
        public double DistanceCost { get; set; }

        /// <summary>
        /// Odometer (17) comes before StartOdometer (18) in the output, even though it is declared
        /// after it.
        /// </summary>
        [CsvColumn(Name = "StartOdometer", FieldIndex = 18, OutputFormat = "0.00")]
        public double StartOdometer { get; set; }
		
        [CsvColumn(Name = "Odometer", FieldIndex = 17, OutputFormat = "0.00")]
        public double EndOdometer { get; set; }
		
        [CsvColumn(Name = "StartTimeZoneOffsetInMinutes", FieldIndex = 19)]
        public int StartTimeZoneOffsetInMinutes { get; set; }

        [CsvColumn(Name = "StartTimeZone", FieldIndex = 20)]
        public string StartTimeZone { get; set; }

        [CsvColumn(Name = "EndTimeZoneOffsetInMinutes", FieldIndex = 21)]
        public int EndTimeZoneOffsetInMinutes { get; set; }

        [CsvColumn(Name = "EndTimeZone", FieldIndex = 22)]
        public string EndTimeZone { get; set; }

        /// <summary>
        /// The UTC and Foreign pairs share FieldIndex 23 and 24.
        /// </summary>
        [CsvColumn(Name = "StartDateTimeUtc", FieldIndex = 23, OutputFormat = "yyyy-MM-dd HH:mm:ss")]
        public DateTime StartDateTimeUtc { get; set; }

        [CsvColumn(Name = "EndDateTimeUtc", FieldIndex = 24, OutputFormat = "yyyy-MM-dd HH:mm:ss")]
        public DateTime EndDateTimeUtc { get; set; }

        [CsvColumn(Name = "StartDateTimeForeign", FieldIndex = 23, OutputFormat = "yyyy-MM-dd HH:mm:ss")]
        public DateTime StartDateTimeForeign { get; set; }

        [CsvColumn(Name = "EndDateTimeForeign", FieldIndex = 24, OutputFormat = "yyyy-MM-dd HH:mm:ss")]
        public DateTime EndDateTimeForeign { get; set; }

        /// <summary>
        /// The Windows zone names end the template at columns 25 and 26.
        /// </summary>
        [CsvColumn(Name = "StartTimeZoneWindowsName", FieldIndex = 25)]
        public string StartTimeZoneWindowsName { get; set; }

        [CsvColumn(Name = "EndTimeZoneWindowsName", FieldIndex = 26)]
        public string EndTimeZoneWindowsName { get; set; }
    }
    
    /// <summary>
    /// Per-month trip counts, distance and total seconds for one year.
    /// </summary>
    public class TripSummary
    {
		/// <summary>
		/// Year and Month are strings, but Text converts both to integers, so they must hold
		/// numbers.
		/// </summary>
		public string Year { get; set; }
        public string Month { get; set; }
        /// <summary>
        /// Text shows Trips and TripsNew. TripsAuto does not appear there.
        /// </summary>
        public Int64 Trips { get; set; }
		public Int64 TripsAuto { get; set; }
		public Int64 TripsNew { get; set; }
        /// <summary>
        /// Text prints this with two decimals followed by "Km". For example, 5 becomes "5.00Km".
        /// </summary>
        public Double Distance { get; set; }
        public Int64 Seconds { get; set; }
        public string Text
        {
            // Nothing is cached. The text is rebuilt from the current property values on every
            // read.
            get
            {
                // Integer division splits the seconds into parts. For example, 90061 seconds gives
                // 1 day, 1 hour, 1 minute and 1 second, shown as "1 01:01:01".
                long Days = (Seconds / 86400);
                long Hours = ((Seconds / 3600) - (Days * 24));
                long Minutes = ((Seconds / 60) - (Days * 1440) - (Hours * 60));
                long Second = (Seconds % 60);
                String Duration = String.Format("{0} {1:00}:{2:00}:{3:00}", Days, Hours, Minutes, Second);
                // Year and Month must parse as integers forming a valid date, otherwise this
                // throws. The month is shown in the current culture's short form.
                return Convert.ToDateTime(new DateTime(Convert.ToInt32(Year), Convert.ToInt32(Month), 1)).ToString("MMM") + " " + Year + 
					String.Format("      ({0} Trips, {1} New, {2}Km, {3})", Trips, TripsNew, Distance.ToString("0.00"), Duration);
            }
        }

    }
}
