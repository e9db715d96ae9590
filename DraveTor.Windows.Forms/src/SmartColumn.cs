using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;

namespace DraveTor.Windows.Forms
{
    /// <summary>
    /// A column of a SmartGrid: the key, header and the (dotted) property path of the row object it shows.
    /// </summary>
    public class SmartColumn
    {
        private ColumnSortOrder _sortOrder = ColumnSortOrder.None;

        public event EventHandler SortOrderChanged;

        public SmartColumn(string ColumnKey, string HeaderText, string FieldName)
        {
            this.ColumnKey = ColumnKey;
            this.HeaderText = HeaderText;
            this.FieldName = FieldName;
        }

        public SmartColumn(string ColumnKey, string HeaderText, string FieldName, EnumDateTimeFormat DateTimeFormat)
            : this(ColumnKey, HeaderText, FieldName)
        {
            this.DateTimeFormat = DateTimeFormat;
        }

        public string ColumnKey { get; set; }
        public string HeaderText { get; set; }
        public string FieldName { get; set; }
        public bool Visible { get; set; } = true;

        /// <summary>
        /// Above 1 a width in pixels, from 0 to 1 a fraction of the grid's width.
        /// </summary>
        public double? ColumnWidth { get; set; }
        public SizeType SizeType { get; set; }
        public ColumnType ColumnType { get; set; }
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public ColumnSortMode SortMode { get; set; }
        public HorzAlignment HeaderAlignment { get; set; } = HorzAlignment.Default;
        public HorzAlignment CellAlignment { get; set; } = HorzAlignment.Default;
        public UnboundColumnType UnboundType { get; set; }
        public string Mask { get; set; }
        public string FontName { get; set; } = "Tahoma";
        public float FontSize { get; set; } = 8.25F;
        public FontStyle FontStyle { get; set; }
        public bool UseFont { get; set; }
        public Image Image { get; set; }
        public TileItemContentAlignment TileTextElementAlignment { get; set; }
        public bool? IsNumeric { get; set; }
        public EnumDateTimeFormat DateTimeFormat { get; set; }

        /// <summary>
        /// The key column that matches imported CSV rows to the rows of the grid.
        /// </summary>
        public bool IsRowIdentifier { get; set; }

        public ColumnSortOrder SortOrder
        {
            get { return _sortOrder; }
            set
            {
                _sortOrder = value;
                SortOrderChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsColumn(string ColumnKey)
        {
            return string.Equals(this.ColumnKey, ColumnKey, StringComparison.InvariantCultureIgnoreCase);
        }
    }

    public enum ColumnType
    {
        None,
        MemoEdit,
        Combobox,
        Image,
        Checkbox,
        DateTime,
        Icon
    }

    [Flags]
    public enum EnumDateTimeFormat
    {
        Date = 1,
        Time = 2,
        Minutes = 4,
        Seconds = 8,
        MilliSeconds = 16,
        DateTimeSmart = 32,
        CustomDateTime = 64
    }

    public class CacheInvalidatedEventArgs : EventArgs
    {
        public object Value { get; private set; }

        public CacheInvalidatedEventArgs(object Value)
        {
            this.Value = Value;
        }
    }

    public delegate void ObjectSelectedHandler(object Sender, ObjectSelectedEventArgs e);
    public delegate void ObjectsSelectedHandler(object Sender, ObjectsSelectedEventArgs e);
    public delegate void ObjectRemovedHandler(object Sender, ObjectSelectedEventArgs e);
    public delegate void RowBindingHandler(object Sender, RowBindingEventArgs e);
    public delegate void CellDataBindingHandler(object Sender, CellDataBindingEventArgs e);
    public delegate void CustomSortHandler(object Sender, CustomSortEventArgs e);
    public delegate void DataRowImportingHandler(object Sender, DataRowImportingEventArgs e);
    public delegate void ExportClickHandler(object Sender, ExportClickEventArgs e);
}

/// <summary>
/// The view a SmartGrid shows its rows in. Tile and TileView are one view.
/// </summary>
public enum EnumSmartGridViewType
{
    Detail,
    Card,
    Tile,
    TileView = Tile
}
