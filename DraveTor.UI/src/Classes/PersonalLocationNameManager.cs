/*
 * Sets up a SmartGrid for location name rows. The description and coordinate columns are always
 * visible, and six extra columns are shown only when ShowExtendedData is set. Rows are cast to
 * GeoName when bound, and deleted ones are drawn in strikeout.
 */
using System.Drawing;
using DraveTor.BusinessObjects;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Classes
{

    public static class PersonalLocationNameManager
    {
        public static void BindSmartGrid(SmartGrid SmartGrid, bool ShowExtendedData)
        {
            SmartGrid.Columns.Add(new SmartColumn("DESCRIPTION", "Description", "Description"));

            SmartGrid.Columns.Add(new SmartColumn("LATITUDE", "Latitude", "Latitude"));
            SmartGrid.Columns.Add(new SmartColumn("LONGITUDE", "Longitude", "Longitude"));
            SmartGrid.Columns.Add(new SmartColumn("ALTITUDE", "Altitude", "Altitude"));

            // These six columns take their visibility from ShowExtendedData, which is read here at
            // bind time only.
            SmartGrid.Columns.Add(new SmartColumn("TYPE", "Type", "Type")
            {
                Visible = ShowExtendedData
            });

            SmartGrid.Columns.Add(new SmartColumn("BLOCKNAME", "BlockName", "BlockName")
            {
                Visible = ShowExtendedData
            });

            SmartGrid.Columns.Add(new SmartColumn("IS_DELETED", "Deleted", "IsDeleted")
            {
                Visible = ShowExtendedData
            });

            SmartGrid.Columns.Add(new SmartColumn("GEONAME_ID", "GeoName ID", "GeoNameId")
            {
                Visible = ShowExtendedData
            });

            SmartGrid.Columns.Add(new SmartColumn("USER_ID", "User ID", "UserId")
            {
                Visible = ShowExtendedData
            });

            SmartGrid.Columns.Add(new SmartColumn("DEVICE_ID", "Vehicle ID", "DeviceId")
            {
                Visible = ShowExtendedData
            });

            SmartGrid.CreateColumns();

            SmartGrid.RowBinding += SmartGrid_RowBinding;
        }

        /// <summary>
        /// Each row must be a GeoName or a derived type, or the cast throws. Unlike GeoNameManager,
        /// only deleted rows are restyled, and their colour is left unchanged.
        /// </summary>
        private static void SmartGrid_RowBinding(object Sender, RowBindingEventArgs e)
        {
            GeoName x = (GeoName)e.DataSourceObject;

            if (x.IsDeleted)
            {
                e.RowAppearance.Font = new Font(e.RowAppearance.Font, FontStyle.Strikeout);
            }
        }
    }
}
