/*
 * Carries two source objects and a column to a custom sort handler, which fills in the comparison
 * result.
 */
using System;

namespace DraveTor.Windows.Forms
{
    public class CustomSortEventArgs : System.EventArgs
    {
        public object DataSourceObject1 { get; private set; }
        public object DataSourceObject2 { get; private set; }
        public DraveTor.Windows.Forms.SmartColumn SmartColumn { get; private set; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; private set; }
        /// <summary>
        /// Read back after the event; only meaningful when Handled is set true, for example
        /// negative when DataSourceObject1 sorts first.
        /// </summary>
        public int ComparisonResult { get; set; }
        public bool Handled { get; set; }
        public CustomSortEventArgs(object DataSourceObject1, object DataSourceObject2, DraveTor.Windows.Forms.SmartColumn SmartColumn, DevExpress.Data.ColumnSortOrder SortOrder)
        {
            this.DataSourceObject1 = DataSourceObject1;
            this.DataSourceObject2 = DataSourceObject2;
            this.SmartColumn = SmartColumn;
            this.SortOrder = SortOrder;
        }
    }
}
