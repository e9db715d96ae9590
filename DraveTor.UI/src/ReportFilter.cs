using System;

using DraveTor.BusinessObjects;
using DraveTor.Geometrics;

namespace DraveTor.UI
{
    #region + ReportFilter

    /// <summary>
    /// A class that stores variables that represent the types of data that can be used when filtering a report
    /// </summary>
    public class ReportFilter
    {
        public bool IncludeTripTimeZones { get; set; }

        public EnumReportTripGrouping TripGrouping { get; set; }

        public GeoName BusinessGeoName { get; set; }

        public TripType OtherTripType { get; set; }

        public bool IncludeUnknownTrips { get; set; }

        public bool IncludeDistanceCost { get; set; }

        /// <summary>
        /// Both dates default to the moment the filter is made, so a new filter covers a single
        /// instant until it is set.
        /// </summary>
        public DateTime EndDate { get; set; } = DateTime.Now;

        public DateTime StartDate { get; set; } = DateTime.Now;

        /// <summary>
        /// The zone used to filter trip dates and the zone used to show them both start from
        /// Geometry.TimeZone and can be set apart.
        /// </summary>
        public DraveTor.Geometrics.TimeZone TripDateTimeZone { get; set; } = Geometry.TimeZone;

        public DraveTor.Geometrics.TimeZone TripDateTimeZoneDisplay { get; set; } = Geometry.TimeZone;

        public EnumReportExportTypes ExportType { get; set; } = EnumReportExportTypes.Pdf;
    }

    #endregion + ReportFilter
}
