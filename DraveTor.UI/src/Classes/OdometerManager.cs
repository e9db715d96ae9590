/*
 * Sets up a SmartGrid listing Odometer readings with a date column and a reading column.
 * BindSmartGrid adds and creates the columns, and lets RefreshColumns choose the date field and
 * width. It then hooks reading formatting and a date sort that compares Odometer.Date.
 * RefreshColumns is public, so it can run again later to switch between date text with and without
 * UTC offsets.
 */
using System;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DraveTor.BusinessObjects;
using DraveTor.BusinessObjects.Base;
using DraveTor.Geometrics;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Classes
{

    public static class OdometerManager
    {
        public static void BindSmartGrid(SmartGrid SmartGrid, bool IncludeTimeZones)
        {
            // Descending order lists the newest reading first. Because the sort mode is custom,
            // the actual ordering comes from SmartGrid_CustomSort.
            SmartGrid.Columns.Add(new SmartColumn("DATETIME", "Date", "DateTimeLocalText", EnumDateTimeFormat.DateTimeSmart) { SortMode = ColumnSortMode.Custom, UnboundType = UnboundColumnType.DateTime, SortOrder = ColumnSortOrder.Descending, HeaderAlignment = HorzAlignment.Far, CellAlignment = HorzAlignment.Far, });
            SmartGrid.Columns.Add(new SmartColumn("READING", "Reading", "ReadingConv") { HeaderAlignment = HorzAlignment.Far, CellAlignment = HorzAlignment.Far, });
            SmartGrid.CreateColumns();

            RefreshColumns(SmartGrid, IncludeTimeZones);

            SmartGrid.CellDataBinding += SmartGrid_CellDataBinding;
            SmartGrid.CustomSort += SmartGrid_CustomSort;
        }

        public static void RefreshColumns(SmartGrid SmartGrid, bool IncludeTimeZones)
        {
            if (IncludeTimeZones)
            {
                SmartGrid.SetColumnFieldName("DATETIME", "DateTimeLocalWithUtcOffsetText");
                SmartGrid.SetColumnWidth("DATETIME", 220);
            }
            else
            {
                SmartGrid.SetColumnFieldName("DATETIME", "DateTimeLocalText");
                SmartGrid.SetColumnWidth("DATETIME", 200);
            }
        }

        /// <summary>
        /// Compares Odometer.Date directly and gives 1, -1, or 0 for equal dates. Rows must be
        /// Odometer objects.
        /// </summary>
        private static void SmartGrid_CustomSort(object Sender, CustomSortEventArgs e)
        {
            if (e.SmartColumn.IsColumn("DATETIME"))
            {
                e.Handled = true;
                Odometer x1 = e.DataSourceObject1 as Odometer;
                Odometer x2 = e.DataSourceObject2 as Odometer;
                if (x1.Date > x2.Date)
                    e.ComparisonResult = 1;
                else if (x1.Date == x2.Date)
                    e.ComparisonResult = DateTime.Compare(x1.Date, x2.Date);
                else
                    e.ComparisonResult = -1;
            }
        }


        private static void SmartGrid_CellDataBinding(object Sender, CellDataBindingEventArgs e)
        {
            if (e.SmartColumn.IsColumn("READING"))
            {
                // The reading is treated as kilometers and converted with
                // Geometry.KilometersToDistance before being formatted with 2 decimal digits.
                e.DisplayResult = Geometry.FormatDecimal(Geometry.KilometersToDistance(((Odometer)e.DataSourceObject).Reading), 2);
            }
        }

    }

}
