/*
 * Configures SmartGrid controls to list vehicle expenses, either as the full cost grid or as a
 * narrower mileage cost grid. Each Bind method adds its columns and calls CreateColumns. It then
 * lets RefreshExpenseColumns pick the date field and width, and finally hooks cell formatting and
 * the shared date sort. The cell handlers format values by expense type, convert volumes to
 * gallons when that unit is chosen, and rebuild the date text when no UTC offset is shown.
 * RefreshExpenseColumns is public, so it can run again later to switch the date display.
 */
using System;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Classes
{

    public static class CostManager
    {
        /// <summary>
        /// RefreshExpenseColumns runs after CreateColumns, so the field name given to DATETIME here
        /// is only a starting value that the call replaces.
        /// </summary>
        public static void BindVehicleCostSmartGrid(SmartGrid SmartGrid, bool IncludeTimeZones)
        {
            // Custom sort mode makes the grid raise CustomSort, so dates are ordered by
            // DateIncurred rather than by their display text.
            SmartGrid.Columns.Add(new SmartColumn("DATETIME", "Date", "DateTimeIncurredLocalText") { SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom });
            SmartGrid.Columns.Add(new SmartColumn("ITEM_TYPE", "Item Type", "ItemTypeText") { ColumnWidth = 0.4 });
            SmartGrid.Columns.Add(new SmartColumn("TYPE", "Description", "TypeText") { ColumnWidth = 0.6 });
            // The header carries the currency symbol read at bind time, while the cell text comes
            // from VehicleCostSmartGrid_CellDataBinding.
            SmartGrid.Columns.Add(new SmartColumn("VALUE", "Value (" + Geometry.CurrencySymbol + ")", "Value") { HeaderAlignment = DevExpress.Utils.HorzAlignment.Far, CellAlignment = DevExpress.Utils.HorzAlignment.Far, ColumnWidth = 75 });
            SmartGrid.Columns.Add(new SmartColumn("VOLUME", "Volume (" + (Geometry.UseGallons ? "gal." : "L") + ")", "Volume") { HeaderAlignment = DevExpress.Utils.HorzAlignment.Far, CellAlignment = DevExpress.Utils.HorzAlignment.Far, ColumnWidth = 75 });
            SmartGrid.Columns.Add(new SmartColumn("ATTACHMENT", "Attachment", "HasAttachmentText") { ColumnWidth = 50 });
            SmartGrid.CreateColumns();

            RefreshExpenseColumns(SmartGrid, IncludeTimeZones);

            SmartGrid.CellDataBinding += VehicleCostSmartGrid_CellDataBinding;
            SmartGrid.CustomSort += CostSmartGrid_CustomSort;

        }

        /// <summary>
        /// Text with a UTC offset gets the wider 220 width. Without offsets the column narrows to
        /// 200, and the cell handlers rebuild the date from DateIncurred.
        /// </summary>
        public static void RefreshExpenseColumns(SmartGrid SmartGrid, bool IncludeTimeZones)
        {
            if (IncludeTimeZones)
            {
                SmartGrid.SetColumnFieldName("DATETIME", "DateTimeIncurredLocalWithUtcOffsetText");
                SmartGrid.SetColumnWidth("DATETIME", 220);
            }
            else
            {
                SmartGrid.SetColumnFieldName("DATETIME", "DateTimeIncurredLocalText");
                SmartGrid.SetColumnWidth("DATETIME", 200);
            }
        }

        /// <summary>
        /// Formats one cell per call. Rows are cast to Expenses, so the grid must be bound to
        /// Expenses objects.
        /// </summary>
        private static void VehicleCostSmartGrid_CellDataBinding(object Sender, CellDataBindingEventArgs e)
        {
            if (e.SmartColumn.IsColumn("VALUE"))
            {
                Expenses x = (Expenses)e.DataSourceObject;
                // Mileage costs use the user's configured decimal digits, and every other expense
                // type shows 2 digits.
                if (x.TypeId == (long)Expenses.EnumExpenseType.Mileage)
                {
                    e.DisplayResult = Geometry.FormatDecimal(x.Value, Program.UserSettings.MileageCostDecimalDigits);
                }
                else
                {
                    e.DisplayResult = Geometry.FormatDecimal(x.Value, 2);
                }
                e.BindDisplayResultInstead = true;
            }
            else if (e.SmartColumn.IsColumn("VOLUME"))
            {
                float fVolume = ((Expenses)e.DataSourceObject).Volume;
                // A volume of exactly 0 leaves the cell empty instead of showing a formatted zero.
                if (fVolume == 0)
                {
                    e.DisplayResult = "";
                    return;
                }
                else
                {
                    if (Geometry.UseGallons)
                    {
                        // The volume is held in liters. For example, 10 times 0.264172052 gives
                        // 2.64172052, which is then formatted with 2 decimal digits.
                        fVolume = (float)(fVolume * 0.264172052); //convert liters to gallons
                    }
                    e.DisplayResult = Geometry.FormatDecimal(fVolume, 2);
                }
            }
            else if (e.SmartColumn.IsColumn("DATETIME") && e.SmartColumn.FieldName != "DateTimeIncurredLocalWithUtcOffsetText")
            {
                // Converts the stored DateIncurred to the local time of its own time zone, so the
                // date shows as it was where it was incurred. With time zones included the bound
                // text, with its UTC offset, is shown as it is.
                e.DisplayResult = ((Expenses)e.DataSourceObject).DateIncurredTimeZone.GetLocalDateTime(((Expenses)e.DataSourceObject).DateIncurred).ToString("ddd, dd MMM yyyy");
                e.BindDisplayResultInstead = true;
            }
        }

        /// <summary>
        /// Shared by both expense grids, this handler orders rows by DateIncurred. A result of 1
        /// puts the first row after the second and -1 puts it before, and equal timestamps reach
        /// DateTime.Compare, which gives 0. Handled is set only for DATETIME.
        /// </summary>
        private static void CostSmartGrid_CustomSort(object Sender, CustomSortEventArgs e)
        {
            if (e.SmartColumn.IsColumn("DATETIME"))
            {
                e.Handled = true;
                Expenses x1 = e.DataSourceObject1 as Expenses;
                Expenses x2 = e.DataSourceObject2 as Expenses;
                if (x1.DateIncurred > x2.DateIncurred)
                    e.ComparisonResult = 1;
                else if (x1.DateIncurred == x2.DateIncurred)
                    e.ComparisonResult = DateTime.Compare(x1.DateIncurred, x2.DateIncurred);
                else
                    e.ComparisonResult = -1;
            }
        }

        /// <summary>
        /// Builds the narrower mileage grid with date, description and value. It reuses
        /// RefreshExpenseColumns, so the DATEINCURRED field given to DATETIME is replaced right
        /// after CreateColumns.
        /// </summary>
        public static void BindVehicleMileageCostSmartGrid(SmartGrid SmartGrid, bool IncludeTimeZone)
        {
            SmartGrid.Columns.Add(new SmartColumn("DATETIME", "Date", "DATEINCURRED") { SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom });
            SmartGrid.Columns.Add(new SmartColumn("DESCRIPTION", "Description", "Description") { ColumnWidth = 1 });
            SmartGrid.Columns.Add(new SmartColumn("VALUE", "Value (" + Geometry.CurrencySymbol + ")", "Value") { HeaderAlignment = DevExpress.Utils.HorzAlignment.Far, CellAlignment = DevExpress.Utils.HorzAlignment.Far, ColumnWidth = 100 });
            SmartGrid.CreateColumns();

            RefreshExpenseColumns(SmartGrid, IncludeTimeZone);

            SmartGrid.CellDataBinding += VehicleMileageCostSmartGrid_CellDataBinding;
            SmartGrid.CustomSort += CostSmartGrid_CustomSort;
        }

        /// <summary>
        /// Applies the same value and date formatting as the full cost grid, but without the volume
        /// column.
        /// </summary>
        private static void VehicleMileageCostSmartGrid_CellDataBinding(object Sender, CellDataBindingEventArgs e)
        {
            if (e.SmartColumn.IsColumn("VALUE"))
            {
                Expenses x = (Expenses)e.DataSourceObject;
                if (x.TypeId == (long)Expenses.EnumExpenseType.Mileage)
                {
                    e.DisplayResult = Geometry.FormatDecimal(x.Value, Program.UserSettings.MileageCostDecimalDigits);
                }
                else
                {
                    e.DisplayResult = Geometry.FormatDecimal(x.Value, 2);
                }
                e.BindDisplayResultInstead = true;
            }
            else if (e.SmartColumn.IsColumn("DATETIME") && e.SmartColumn.FieldName != "DateTimeIncurredLocalWithUtcOffsetText")
            {
                // This branch runs only when the column is not bound to the offset text, that is,
                // when time zones are off. The date is shifted into the expense's own time zone
                // and shown as weekday, day, abbreviated month and four-digit year.
                Expenses x = (Expenses)e.DataSourceObject;
                e.DisplayResult = x.DateIncurredTimeZone.GetLocalDateTime(x.DateIncurred).ToString("ddd, dd MMM yyyy");
                e.BindDisplayResultInstead = true;
            }
        }
    }
}
