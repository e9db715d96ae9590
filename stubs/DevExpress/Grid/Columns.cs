// Stand-in for DevExpress.XtraGrid.Columns (grid columns), written from DraveTor's callers.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;

        public DefaultBoolean AllowGroup { get; set; }

        public DefaultBoolean AllowMerge { get; set; }

        public DefaultBoolean AllowSort { get; set; }

        public bool FixedWidth { get; set; }

        public bool ReadOnly { get; set; }

        public bool TabStop { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>
    /// A column of a view. Changes that reach the rows (field, unbound type, sorting) re-sort the
    /// view when the column is sorted; the others only redraw it.
    /// </summary>
    public class GridColumn : Component
    {
        private string _caption = "";
        private string _fieldName = "";
        private int _visibleIndex = -1;
        private int _width = 75;
        private UnboundColumnType _unboundType;
        private RepositoryItem _columnEdit;
        private ColumnSortMode _sortMode;
        private ColumnSortOrder _sortOrder;

        public ColumnView View { get; internal set; }

        public string Name { get; set; } = "";

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();

        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();

        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();

        public string Caption
        {
            get => _caption;
            set => Set(ref _caption, value ?? "", false);
        }

        public string FieldName
        {
            get => _fieldName;
            set => Set(ref _fieldName, value ?? "", true);
        }

        /// <summary>
        /// Showing a hidden column puts it after the visible ones; hiding it clears VisibleIndex.
        /// </summary>
        public bool Visible
        {
            get => _visibleIndex >= 0;
            set
            {
                if (value != Visible)
                {
                    VisibleIndex = value ? (View?.Columns.Max(c => c.VisibleIndex) ?? -1) + 1 : -1;
                }
            }
        }

        public int VisibleIndex
        {
            get => _visibleIndex;
            set => Set(ref _visibleIndex, value < 0 ? -1 : value, false);
        }

        public int Width
        {
            get => _width;
            set => Set(ref _width, value, false);
        }

        public UnboundColumnType UnboundType
        {
            get => _unboundType;
            set => Set(ref _unboundType, value, true);
        }

        public RepositoryItem ColumnEdit
        {
            get => _columnEdit;
            set => Set(ref _columnEdit, value, false);
        }

        public ColumnSortMode SortMode
        {
            get => _sortMode;
            set => Set(ref _sortMode, value, true);
        }

        public ColumnSortOrder SortOrder
        {
            get => _sortOrder;
            set
            {
                bool wasSorted = _sortOrder != ColumnSortOrder.None;
                _sortOrder = value;
                View?.OnColumnChanged(wasSorted || value != ColumnSortOrder.None);
            }
        }

        /// <summary>
        /// The header text: the caption, or the field name split into words when there is none.
        /// </summary>
        internal string HeaderText => _caption.Length > 0 ? _caption : Regex.Replace(_fieldName, "(?<=[a-z])(?=[A-Z])", " ");

        private void Set<T>(ref T field, T value, bool affectsRows)
        {
            field = value;
            View?.OnColumnChanged(affectsRows && _sortOrder != ColumnSortOrder.None);
        }
    }

    public class TileViewColumn : GridColumn
    {
        public Image Image { get; set; }

        public StringAlignment ImageAlignment { get; set; }

        public string UnboundExpression { get; set; }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView _view;

        internal GridColumnCollection(ColumnView view)
        {
            _view = view;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
            {
                Add(column);
            }
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = _view;
            _view.OnColumnChanged(item.SortOrder != ColumnSortOrder.None);
        }

        protected override void RemoveItem(int index)
        {
            GridColumn item = this[index];
            base.RemoveItem(index);
            item.View = null;
            _view.OnColumnChanged(item.SortOrder != ColumnSortOrder.None);
        }

        protected override void ClearItems()
        {
            bool sorted = this.Any(c => c.SortOrder != ColumnSortOrder.None);
            foreach (GridColumn column in this)
            {
                column.View = null;
            }

            base.ClearItems();
            _view.OnColumnChanged(sorted);
        }
    }
}
