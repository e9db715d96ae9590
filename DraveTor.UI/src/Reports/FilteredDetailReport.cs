using System;
using System.Collections.Generic;
using System.Linq;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;

namespace DraveTor.UI.Reports
{
    /// <summary>
    /// The custom report: the trips of the filter's grouping and period, with the opening and
    /// closing odometer and, when the filter asks for it, the cost of each trip.
    /// </summary>
    public class FilteredDetailReport : ColumnReport<FilteredEx>
    {
        public FilteredDetailReport(IEnumerable<FilteredEx> Details, ReportFilter ReportFilter, double OpeningOdometer, double ClosingOdometer, BusinessObjects.Device Device)
            : base(Title(ReportFilter), Subtitles(Details.ToList(), ReportFilter, OpeningOdometer, ClosingOdometer, Device), Details, Columns(ReportFilter))
        {
        }

        protected override bool IsItalic(FilteredEx Row)
        {
            return Row.LineStyle == "Italic";
        }

        private static string Title(ReportFilter ReportFilter)
        {
            switch (ReportFilter.TripGrouping)
            {
                case EnumReportTripGrouping.Business:
                    return "Business Trips Report";
                case EnumReportTripGrouping.Private:
                    return "Private Trips Report";
                case EnumReportTripGrouping.Other:
                    return (ReportFilter.OtherTripType?.Description ?? "Other") + " Trips Report";
                default:
                    return "All Trips Report";
            }
        }

        private static IEnumerable<string> Subtitles(List<FilteredEx> Details, ReportFilter ReportFilter, double OpeningOdometer, double ClosingOdometer, BusinessObjects.Device Device)
        {
            foreach (string line in DetailReport.Subtitles(Device, ReportFilter.StartDate, ReportFilter.EndDate, Details.Sum(item => item.Business), Details.Sum(item => item.Private)))
                yield return line;
            if (ReportFilter.TripGrouping == EnumReportTripGrouping.Business && ReportFilter.BusinessGeoName != null && ReportFilter.BusinessGeoName.GeoNameId != 0)
                yield return "Place: " + ReportFilter.BusinessGeoName.Description;
            yield return string.Format("Opening odometer: {0}   Closing odometer: {1}", FormatNumber(OpeningOdometer), FormatNumber(ClosingOdometer));
            if (ReportFilter.IncludeDistanceCost)
                yield return "Cost: " + Geometry.CurrencySymbol + " " + FormatNumber(Details.Sum(item => item.DistanceCost));
        }

        private static IEnumerable<Column> Columns(ReportFilter ReportFilter)
        {
            yield return new Column("Date", 140, row => row.ReportStartDateTime);
            yield return new Column("From", 115, row => row.From);
            yield return new Column("To", 115, row => row.To);
            yield return new Column("Reason", 80, row => Lines(row.Reason, row.Reason2));
            yield return new Column("Business", 60, row => FormatNonZero(row.Business), true);
            yield return new Column("Private", 60, row => FormatNonZero(row.Private), true);
            yield return new Column("Discrepancy", 60, row => FormatNonZero(row.Discrepancy), true);
            if (ReportFilter.IncludeDistanceCost)
                yield return new Column("Cost", 60, row => FormatNonZero(row.DistanceCost), true);
            yield return new Column("Odometer", 70, row => FormatNumber(row.EndOdometer), true);
        }
    }
}
