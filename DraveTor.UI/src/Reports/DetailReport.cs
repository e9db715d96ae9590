using System;
using System.Collections.Generic;
using System.Linq;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;

namespace DraveTor.UI.Reports
{
    /// <summary>
    /// The detailed logbook of a financial year: one line per trip and odometer reading, with the
    /// business and private distance and the running odometer, totalled at the top.
    /// </summary>
    public class DetailReport : ColumnReport<Detail>
    {
        public DetailReport(List<Detail> Details, BusinessObjects.Device Device, DateTime StartDate, DateTime EndDate)
            : base("Detailed Logbook Report", Subtitles(Details, Device, StartDate, EndDate), Details, Columns())
        {
        }

        protected override bool IsItalic(Detail Row)
        {
            return Row.LineStyle == "Italic";
        }

        /// <summary>
        /// The vehicle and period lines, then the distance totals with the business share.
        /// </summary>
        internal static IEnumerable<string> Subtitles(BusinessObjects.Device Device, DateTime StartDate, DateTime EndDate, double Business, double Private)
        {
            double total = Business + Private;
            return VehicleAndPeriod(Device, StartDate, EndDate).Concat(new[] { string.Format("Business: {0} {3}   Private: {1} {3}   Business use: {2}%", FormatNumber(Business), FormatNumber(Private), FormatNumber(total == 0 ? 0 : Business * 100 / total), Geometry.DistanceSymbol) });
        }

        private static IEnumerable<string> Subtitles(List<Detail> Details, BusinessObjects.Device Device, DateTime StartDate, DateTime EndDate)
        {
            return Subtitles(Device, StartDate, EndDate, Details.Sum(item => item.Business), Details.Sum(item => item.Private));
        }

        private static IEnumerable<Column> Columns()
        {
            yield return new Column("Date", 140, row => row.ReportStartDateTime);
            yield return new Column("From", 115, row => row.From);
            yield return new Column("To", 115, row => row.To);
            yield return new Column("Reason", 80, row => Lines(row.Reason, row.Reason2));
            yield return new Column("Business", 60, row => FormatNonZero(row.Business), true);
            yield return new Column("Private", 60, row => FormatNonZero(row.Private), true);
            yield return new Column("Discrepancy", 60, row => FormatNonZero(row.Discrepancy), true);
            yield return new Column("Odometer", 70, row => FormatNumber(row.Odometer), true);
        }
    }

    /// <summary>
    /// The detailed report on a landscape page, where the same columns have more room.
    /// </summary>
    public class DetailReportLandscape : DetailReport
    {
        public DetailReportLandscape(List<Detail> Details, BusinessObjects.Device Device, DateTime StartDate, DateTime EndDate)
            : base(Details, Device, StartDate, EndDate)
        {
            this.Landscape = true;
        }
    }
}
