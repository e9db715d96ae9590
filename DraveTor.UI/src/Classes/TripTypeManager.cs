/*
 * Supplies trip type icons and sets up a SmartGrid to list TripType objects. TripTypeIcons loads
 * every Bitmap in TripTypeResources once into a cached array, and the ICONINDEX cell binding uses
 * each trip type's IconIndex as a position in that array. BindSmartGrid adds three columns,
 * creates them, then hooks row and cell handlers that strike out deleted rows and show Yes/No for
 * IS_DELETED.
 */
using System.Collections.Generic;
using System.Linq;
using DraveTor.BusinessObjects;
using DraveTor.Windows.Forms;
using System.Resources;
using System.Drawing;
using System.Globalization;
using DevExpress.Utils;

namespace DraveTor.UI.Classes
{
    public static class TripTypeManager
    {
        /// <summary>
        /// Null until first read, then never rebuilt, so a later change of UI culture does not
        /// reload the icons.
        /// </summary>
        private static Image[] _tripTypeIcons;

        public static Image[] TripTypeIcons
        {
            get
            {
                if (_tripTypeIcons == null)
                {
                    List<Image> tripTypeIcons = new List<Image>();

                    // Non-bitmap resource entries are skipped; IconIndex values refer to positions
                    // in this enumeration order.
                    foreach (System.Collections.DictionaryEntry item in
                        TripTypeResources.ResourceManager.GetResourceSet(System.Globalization.CultureInfo.CurrentUICulture, true, true))
                    {
                        Bitmap bitmap = item.Value as Bitmap;

                        if (bitmap != null)
                            tripTypeIcons.Add(bitmap);
                    }

                    // Becomes an empty array when no bitmaps exist, and is cached without
                    // retrying.
                    _tripTypeIcons = tripTypeIcons.ToArray();
                }

                return _tripTypeIcons;
            }
        }

        public static TripType[] GetAllOtherTripTypes(int DeviceId)
        {
            return TripType.GetAllOther(DeviceId).ToArray();
        }

        public static void BindSmartGrid(SmartGrid SmartGrid)
        {
            SmartGrid.Columns.Add(new SmartColumn("ICONINDEX", "Icon", "IconIndex") { ColumnType = ColumnType.Icon, ColumnWidth = 32 });
            SmartGrid.Columns.Add(new SmartColumn("DESCRIPTION", "Description", "Description") { SizeType = System.Windows.Forms.SizeType.AutoSize });
            SmartGrid.Columns.Add(new SmartColumn("IS_DELETED", "Is Deleted", "Deleted") { ColumnWidth = 64});

            // Runs after all Add calls so every column is created.
            SmartGrid.CreateColumns();

            SmartGrid.CellDataBinding += new CellDataBindingHandler(SmartGrid_CellDataBinding);
            SmartGrid.RowBinding += new RowBindingHandler(SmartGrid_RowBinding);
        }

        static void SmartGrid_RowBinding(object Sender, RowBindingEventArgs e)
        {
            // Assumes every bound row is a TripType; any other object makes this cast throw.
            if (((TripType)e.DataSourceObject).IsDeleted)
                e.RowAppearance.Font = new System.Drawing.Font(e.RowAppearance.Font, System.Drawing.FontStyle.Strikeout);
        }

        static void SmartGrid_CellDataBinding(object Sender, CellDataBindingEventArgs e)
        {
            // SmartColumn.IsColumn returns true, if the passed string matches
            // the columns ParameterName, DataMember or FieldName
            if (e.SmartColumn.IsColumn("IS_DELETED"))
            {
                TripType ObjectTripType = e.DataSourceObject as TripType;

                if (ObjectTripType != null)
                    e.DisplayResult = ObjectTripType.IsDeleted ? "Yes" : "No";

                // This can be set directly on the column, but because this column
                // is also used for searching, we cannot use the binding system to
                // pass the result of this calculation to the search system, which
                // would cause an application error.
                e.BindDisplayResultInstead = true;
                // The column matched, so the ICONINDEX check is skipped.
                return;
            }

            if (e.SmartColumn.IsColumn("ICONINDEX"))
            {
                TripType TripTypeObject = (TripType)e.DataSourceObject;

                // IconIndex must lie within the icon array: with 3 icons only 0 to 2 are valid,
                // otherwise indexing throws.
                e.DisplayResult = TripTypeIcons[TripTypeObject.IconIndex];
            }
        }
    }
}
