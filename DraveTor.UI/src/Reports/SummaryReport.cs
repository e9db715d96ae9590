using System;
using System.Collections.Generic;
using System.Linq;
using DraveTor.BusinessObjects;

namespace DraveTor.UI.Reports
{
    /// <summary>
    /// The month by month summary of a financial year: business, private and total distance and
    /// the odometer range of each month, totalled at the top.
    /// </summary>
    public class SummaryReport : ColumnReport<Summary>
    {
        public SummaryReport(List<Summary> Summaries, BusinessObjects.Device Device, DateTime StartDate, DateTime EndDate)
            : base("Summary Logbook Report", DetailReport.Subtitles(Device, StartDate, EndDate, Summaries.Sum(item => item.Business ?? 0), Summaries.Sum(item => item.Private ?? 0)), Summaries, Columns())
        {
        }

        private static IEnumerable<Column> Columns()
        {
            yield return new Column("Month", 150, row => new DateTime((int)row.Year, (int)row.Month, 1).ToString("MMMM yyyy"));
            yield return new Column("Business", 100, row => FormatNumber(row.Business ?? 0), true);
            yield return new Column("Private", 100, row => FormatNumber(row.Private ?? 0), true);
            yield return new Column("Total", 100, row => FormatNumber((row.Business ?? 0) + (row.Private ?? 0)), true);
            yield return new Column("Odometer", 200, row => row.Odometer, true);
        }
    }
}
