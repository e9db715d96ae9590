/*
 * Sets up a one-column SmartGrid of GeoName descriptions and colours each row by its edit state
 * when the row is bound.
 */
using System.Drawing;
using DraveTor.BusinessObjects;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Classes
{
    public static class GeoNameManager
    {
        public static void BindSmartGrid(SmartGrid SmartGrid)
        {
            SmartGrid.Columns.Add(new SmartColumn("DESCRIPTION", "Description", "Description"));
            SmartGrid.CreateColumns();

            SmartGrid.RowBinding += SmartGrid_RowBinding; ;
        }

        /// <summary>
        /// The checks run in order, so a deleted row gets purple strikeout even if it is also new
        /// or dirty, and a new row stays blue even if dirty. Unchanged rows keep the default look.
        /// </summary>
        private static void SmartGrid_RowBinding(object Sender, RowBindingEventArgs e)
        {
            GeoName x = (GeoName)e.DataSourceObject;

            if (x.IsDeleted)
            {
                e.RowAppearance.Font = new Font(e.RowAppearance.Font, FontStyle.Strikeout);
                e.RowAppearance.ForeColor = Color.Purple;
            }
            else if (x.IsNew)
            {
                e.RowAppearance.ForeColor = Color.Blue;
            }
            else if (x.IsDirty)
            {
                e.RowAppearance.ForeColor = Color.Red;
            }
        }

    }
}
