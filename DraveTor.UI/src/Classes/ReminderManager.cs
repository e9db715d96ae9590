using DraveTor.BusinessObjects;
using DevExpress.Utils;
using DraveTor.Windows.Forms;
using DraveTor.Geometrics;

namespace DraveTor.UI.Classes
{
    public static class ReminderManager
    {
        /// <summary>
        /// Columns must be added before CreateColumns, and the handlers are attached on every call,
        /// so binding the same grid twice runs each handler twice per row.
        /// </summary>
        public static void BindSmartGrid(SmartGrid SmartGrid)
        {
            SmartGrid.Columns.Add(new SmartColumn("REMINDER", "Reminder", "ReminderText") { ColumnWidth = 150 });
            SmartGrid.Columns.Add(new SmartColumn("DUEDATE", "Due Date", "DueDate")
            {
                HeaderAlignment = HorzAlignment.Far,
                CellAlignment = HorzAlignment.Far,
                ColumnWidth = 150
            });
            SmartGrid.Columns.Add(new SmartColumn("DUEMILEAGE", "Due Mileage", "DueMileage")
            {
                HeaderAlignment = HorzAlignment.Far,
                CellAlignment = HorzAlignment.Far,
                ColumnWidth = 100
            });
            // AutoSize lets the description take the remaining width after the fixed columns.
            SmartGrid.Columns.Add(new SmartColumn("DESCRIPTION", "Description", "Description") { SizeType = System.Windows.Forms.SizeType.AutoSize });

            SmartGrid.CreateColumns();

            SmartGrid.CellDataBinding += new CellDataBindingHandler(SmartGrid_CellDataBinding);
            SmartGrid.RowBinding += new RowBindingHandler(SmartGrid_RowBinding);
        }

        static void SmartGrid_RowBinding(object Sender, RowBindingEventArgs e)
        {
            // The hard cast throws if a row's data object is not a Reminders; the cell handler
            // below uses "as" and tolerates it.
            if (((Reminders)e.DataSourceObject).IsDeleted)
                e.RowAppearance.Font = new System.Drawing.Font(e.RowAppearance.Font, System.Drawing.FontStyle.Strikeout);
        }

        static void SmartGrid_CellDataBinding(object Sender, CellDataBindingEventArgs e)
        {
            // SmartColumn.IsColumn returns true, if the passed string matches
            // the columns ParameterName, DataMember or FieldName
            if (e.SmartColumn.IsColumn("DUEDATE"))
            {
                Reminders Reminder = e.DataSourceObject as Reminders;

                if (Reminder != null)
                {
                    // A due date that is null or not after Constants.MIN_DATE leaves the cell
                    // without a display result rather than showing a placeholder date.
                    if (Reminder.DueDate.HasValue && Reminder.DueDate.Value > Constants.MIN_DATE)
                        e.DisplayResult = Reminder.DueDate.Value.ToLocalTime().ToString("ddd, d MMM yyy");
                }

                // This can be set directly on the column, but because this column
                // is also used for searching, we cannot use the binding system to
                // pass the result of this calculation to the search system, which
                // would cause an application error.
                e.BindDisplayResultInstead = true;
            }
        }
    }
}
