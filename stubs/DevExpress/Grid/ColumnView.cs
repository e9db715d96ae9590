// Stand-in for DevExpress.XtraGrid.Views.Base (the data side of the grid views), written from DraveTor's
// callers. A row handle is a row's position in the view after the find filter and the sort; the
// list-source index is its position in the data source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum GridAnimationType { Default, AnimateAllContent }

    public enum ShowFilterPanelMode { Default, Never }

    public class ColumnViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
    }

    public class ColumnViewOptionsSelection
    {
        private bool _multiSelect;

        internal ColumnView View;

        /// <summary>
        /// Off: the focused row is the selection. On: rows are selected on their own, starting from
        /// the focused row.
        /// </summary>
        public bool MultiSelect
        {
            get => _multiSelect;
            set
            {
                if (_multiSelect != value)
                {
                    _multiSelect = value;
                    View?.OnMultiSelectChanged();
                }
            }
        }
    }

    public class ColumnViewOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl _gridControl;
        private Control _display;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get => _gridControl;
            set
            {
                _gridControl?.Views.Remove(this);
                _gridControl = value;
                value?.Views.Add(this);
            }
        }

        internal Control Display => _display ?? (_display = CreateDisplay());

        /// <summary>
        /// True when the view is its grid's main view and so has a control on screen.
        /// </summary>
        internal bool IsShown => _display != null && _gridControl?.MainView == this;

        public abstract void RefreshData();

        internal abstract Control CreateDisplay();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public abstract class ColumnView : BaseView
    {
        private IList _list = new object[0];
        private int[] _rows = new int[0];
        private int[] _handles = new int[0];
        private int _focused = GridControl.InvalidRowHandle;
        private readonly HashSet<object> _selected = new HashSet<object>();
        private int _updateCount;
        private int _sortCount;
        private bool _pendingStructure;
        private string _findText = "";

        protected ColumnView(ColumnViewOptionsBehavior optionsBehavior, ColumnViewOptionsSelection optionsSelection)
        {
            Columns = new GridColumnCollection(this);
            OptionsBehavior = optionsBehavior;
            OptionsSelection = optionsSelection;
            optionsSelection.View = this;
        }

        public event CustomColumnDataEventHandler CustomUnboundColumnData;

        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        public event CustomColumnSortEventHandler CustomColumnSort;

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public event SelectionChangedEventHandler SelectionChanged;

        public event EventHandler DoubleClick;

        public event KeyEventHandler KeyDown;

        public GridColumnCollection Columns { get; }

        public ColumnViewOptionsBehavior OptionsBehavior { get; }

        public ColumnViewOptionsSelection OptionsSelection { get; }

        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();

        public int DataRowCount => _rows.Length;

        public int SelectedRowsCount => GetSelectedRows().Length;

        public int FocusedRowHandle
        {
            get => _focused;
            set => SetFocusedRow(value, false);
        }

        internal IEnumerable<GridColumn> VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex);

        internal string FindText
        {
            get => _findText;
            set
            {
                _findText = value ?? "";
                RefreshData();
            }
        }

        public object GetRow(int rowHandle) => IsValid(rowHandle) ? _list[_rows[rowHandle]] : null;

        public int GetRowHandle(int listSourceRowIndex)
        {
            return listSourceRowIndex >= 0 && listSourceRowIndex < _handles.Length ? _handles[listSourceRowIndex] : GridControl.InvalidRowHandle;
        }

        public int GetDataSourceRowIndex(int rowHandle) => IsValid(rowHandle) ? _rows[rowHandle] : GridControl.InvalidRowHandle;

        /// <summary>
        /// Rebuilds the rows from the grid's data source: the find filter, then the sort. The
        /// focused and selected objects stay focused and selected while they are still shown; when
        /// the focused object is gone the focus stays at the same position.
        /// </summary>
        public override void RefreshData()
        {
            object focusedRow = GetRow(_focused);
            int oldFocused = _focused;
            IList previous = _list;
            object source = GridControl?.DataSource;
            _list = source as IList ?? (source as IEnumerable)?.Cast<object>().ToList() ?? (IList)new object[0];

            // While filtering and sorting, handles equal list indices, so event handlers that map
            // indices to rows see the new list.
            _rows = Enumerable.Range(0, _list.Count).ToArray();
            _handles = _rows.ToArray();
            IEnumerable<int> rows = _rows;
            if (_findText.Length > 0)
            {
                rows = rows.Where(i => VisibleColumns.Any(c => GetDisplayText(i, c).IndexOf(_findText, StringComparison.CurrentCultureIgnoreCase) >= 0));
            }

            GridColumn[] sortColumns = Columns.Where(c => c.SortOrder != ColumnSortOrder.None).ToArray();
            if (sortColumns.Length > 0)
            {
                rows = rows.OrderBy(i => i, Comparer<int>.Create((a, b) => CompareRows(a, b, sortColumns)));
            }

            int[] order = rows.ToArray();
            _handles = Enumerable.Repeat(GridControl.InvalidRowHandle, _list.Count).ToArray();
            for (int handle = 0; handle < order.Length; handle++)
            {
                _handles[order[handle]] = handle;
            }

            _rows = order;
            _selected.IntersectWith(_rows.Select(i => _list[i]));

            int index = focusedRow == null ? -1 : _list.IndexOf(focusedRow);
            int focused = index >= 0 && _handles[index] >= 0 ? _handles[index]
                : _rows.Length == 0 ? GridControl.InvalidRowHandle
                : Math.Min(Math.Max(oldFocused, 0), _rows.Length - 1);
            // A new list with nothing of it selected gets its focused row selected, as the grid selects the row it focuses.
            if (OptionsSelection.MultiSelect && _selected.Count == 0 && !ReferenceEquals(previous, _list) && IsValid(focused))
            {
                _selected.Add(GetRow(focused));
            }
            UpdateDisplay(true);
            SetFocusedRow(focused, !ReferenceEquals(GetRow(focused), focusedRow));
        }

        public void BeginUpdate() => _updateCount++;

        public void EndUpdate()
        {
            if (_updateCount > 0 && --_updateCount == 0)
            {
                UpdateDisplay(_pendingStructure);
            }
        }

        public void BeginSort() => _sortCount++;

        public void EndSort()
        {
            if (_sortCount > 0 && --_sortCount == 0)
            {
                RefreshData();
            }
        }

        public void RefreshRow(int rowHandle) => UpdateDisplay(false);

        public void MoveNext() => FocusedRowHandle = IsValid(_focused) ? Math.Min(_focused + 1, _rows.Length - 1) : 0;

        /// <summary>
        /// Removes the row's object from the data source list, when the list can shrink.
        /// </summary>
        public void DeleteRow(int rowHandle)
        {
            if (IsValid(rowHandle) && !_list.IsReadOnly && !_list.IsFixedSize)
            {
                // Until the rows are rebuilt, they are read from a copy of the list as it was.
                IList list = _list;
                _list = list.Cast<object>().ToArray();
                list.RemoveAt(_rows[rowHandle]);
                RefreshData();
            }
        }

        /// <summary>
        /// The stand-in's views only display data, so there is no in-place editor to open or close.
        /// </summary>
        public void ShowEditor()
        {
        }

        public void HideEditor()
        {
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            GridColumn column = Columns.FirstOrDefault(c => c.FieldName == fieldName);
            if (column != null)
            {
                SetRowCellValue(rowHandle, column, value);
            }
            else if (IsValid(rowHandle))
            {
                SetFieldValue(_list[_rows[rowHandle]], fieldName, value);
                UpdateDisplay(false);
            }
        }

        /// <summary>
        /// Writes a value into the row: an unbound column hands it to CustomUnboundColumnData, a
        /// bound one sets the object's property when it is writable and takes the value's type.
        /// </summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsValid(rowHandle))
            {
                return;
            }

            int index = _rows[rowHandle];
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, _list[index], value, false));
            }
            else
            {
                SetFieldValue(_list[index], column.FieldName, value);
            }

            UpdateDisplay(false);
        }

        public int[] GetSelectedRows()
        {
            if (!OptionsSelection.MultiSelect)
            {
                return IsValid(_focused) ? new[] { _focused } : new int[0];
            }

            return Enumerable.Range(0, _rows.Length).Where(h => _selected.Contains(GetRow(h))).ToArray();
        }

        public void SelectRow(int rowHandle)
        {
            if (OptionsSelection.MultiSelect && IsValid(rowHandle) && _selected.Add(GetRow(rowHandle)))
            {
                OnSelectionChanged(CollectionChangeAction.Add, rowHandle);
            }
        }

        public void InvertRowSelection(int rowHandle)
        {
            if (OptionsSelection.MultiSelect && IsValid(rowHandle))
            {
                object row = GetRow(rowHandle);
                bool removed = _selected.Remove(row);
                if (!removed)
                {
                    _selected.Add(row);
                }

                OnSelectionChanged(removed ? CollectionChangeAction.Remove : CollectionChangeAction.Add, rowHandle);
            }
        }

        public void SelectAll()
        {
            if (OptionsSelection.MultiSelect)
            {
                _selected.UnionWith(_rows.Select(i => _list[i]));
                OnSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
            }
        }

        public void ClearSelection()
        {
            if (OptionsSelection.MultiSelect && _selected.Count > 0)
            {
                _selected.Clear();
                OnSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
            }
        }

        internal bool IsValid(int rowHandle) => rowHandle >= 0 && rowHandle < _rows.Length;

        internal bool IsRowSelected(int rowHandle) => OptionsSelection.MultiSelect ? _selected.Contains(GetRow(rowHandle)) : rowHandle == _focused;

        /// <summary>
        /// The cell value of the row at a list-source index: the object's field for a bound column,
        /// CustomUnboundColumnData's value for an unbound one.
        /// </summary>
        internal object GetListValue(int listSourceRowIndex, GridColumn column)
        {
            object row = _list[listSourceRowIndex];
            if (column.UnboundType == UnboundColumnType.Bound)
            {
                return GetFieldValue(row, column.FieldName);
            }

            var e = new CustomColumnDataEventArgs(column, row, null, true);
            CustomUnboundColumnData?.Invoke(this, e);
            return e.Value;
        }

        internal string GetDisplayText(int listSourceRowIndex, GridColumn column)
        {
            object value = GetListValue(listSourceRowIndex, column);
            var e = new CustomColumnDisplayTextEventArgs(column, listSourceRowIndex, value?.ToString() ?? "");
            CustomColumnDisplayText?.Invoke(this, e);
            return e.DisplayText ?? "";
        }

        /// <summary>
        /// A user's click or key on a row. With multi-select, Ctrl toggles the row, Shift selects
        /// from the focused row, and a plain click selects the row alone. The row is then focused.
        /// </summary>
        internal void ClickRow(int rowHandle, Keys modifiers)
        {
            if (!IsValid(rowHandle))
            {
                return;
            }

            if (OptionsSelection.MultiSelect)
            {
                if ((modifiers & Keys.Control) != 0)
                {
                    InvertRowSelection(rowHandle);
                }
                else
                {
                    int from = (modifiers & Keys.Shift) != 0 && IsValid(_focused) ? _focused : rowHandle;
                    _selected.Clear();
                    for (int h = Math.Min(from, rowHandle); h <= Math.Max(from, rowHandle); h++)
                    {
                        _selected.Add(GetRow(h));
                    }

                    OnSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
                }
            }

            FocusedRowHandle = rowHandle;
        }

        internal void RaiseDoubleClick() => DoubleClick?.Invoke(this, EventArgs.Empty);

        internal void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);

        internal void OnMultiSelectChanged()
        {
            if (OptionsSelection.MultiSelect)
            {
                _selected.Clear();
                if (IsValid(_focused))
                {
                    _selected.Add(GetRow(_focused));
                }
            }

            UpdateDisplay(false);
        }

        internal void OnColumnChanged(bool affectsRows)
        {
            if (affectsRows && _sortCount == 0)
            {
                RefreshData();
            }
            else
            {
                UpdateDisplay(true);
            }
        }

        /// <summary>
        /// Brings the shown control up to date: structure means columns or rows changed, otherwise
        /// only focus, selection or cell contents did. Held back between BeginUpdate and EndUpdate.
        /// </summary>
        internal void UpdateDisplay(bool structure)
        {
            if (_updateCount > 0)
            {
                _pendingStructure |= structure;
                return;
            }

            _pendingStructure = false;
            if (IsShown)
            {
                SyncDisplay(structure);
            }
        }

        internal abstract void SyncDisplay(bool structure);

        private void SetFocusedRow(int rowHandle, bool force)
        {
            if (!IsValid(rowHandle))
            {
                rowHandle = GridControl.InvalidRowHandle;
            }

            if (rowHandle == _focused && !force)
            {
                return;
            }

            _focused = rowHandle;
            UpdateDisplay(false);
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs());
        }

        private void OnSelectionChanged(CollectionChangeAction action, int rowHandle)
        {
            UpdateDisplay(false);
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(action, rowHandle));
        }

        /// <summary>
        /// Compares two list rows by the sorted columns in turn. A custom-sorted column asks
        /// CustomColumnSort first; its Result is for ascending order and is reversed for descending.
        /// </summary>
        private int CompareRows(int a, int b, GridColumn[] sortColumns)
        {
            foreach (GridColumn column in sortColumns)
            {
                var e = new CustomColumnSortEventArgs(column, _list[a], _list[b], column.SortOrder);
                if (column.SortMode == ColumnSortMode.Custom)
                {
                    CustomColumnSort?.Invoke(this, e);
                }

                int result = e.Handled ? e.Result : CompareValues(GetListValue(a, column), GetListValue(b, column));
                if (result != 0)
                {
                    return column.SortOrder == ColumnSortOrder.Descending ? -result : result;
                }
            }

            return a.CompareTo(b);
        }

        private static int CompareValues(object x, object y)
        {
            if (x == null || y == null)
            {
                return (x == null ? 0 : 1) - (y == null ? 0 : 1);
            }

            return x is IComparable comparable && x.GetType() == y.GetType()
                ? comparable.CompareTo(y)
                : string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
        }

        internal static object GetFieldValue(object row, string fieldName)
        {
            foreach (string part in fieldName.Split('.'))
            {
                PropertyDescriptor property = row == null ? null : TypeDescriptor.GetProperties(row)[part];
                if (property == null)
                {
                    return null;
                }

                row = property.GetValue(row);
            }

            return row;
        }

        private static void SetFieldValue(object row, string fieldName, object value)
        {
            int dot = fieldName.LastIndexOf('.');
            object owner = dot < 0 ? row : GetFieldValue(row, fieldName.Substring(0, dot));
            PropertyDescriptor property = owner == null ? null : TypeDescriptor.GetProperties(owner)[fieldName.Substring(dot + 1)];
            if (property != null && !property.IsReadOnly && (value == null || property.PropertyType.IsInstanceOfType(value)))
            {
                property.SetValue(owner, value);
            }
        }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        internal CustomColumnDataEventArgs(GridColumn column, object row, object value, bool isGetData)
        {
            Column = column;
            Row = row;
            Value = value;
            IsGetData = isGetData;
        }

        public GridColumn Column { get; }

        public object Row { get; }

        public bool IsGetData { get; }

        public object Value { get; set; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        internal CustomColumnDisplayTextEventArgs(GridColumn column, int listSourceRowIndex, string displayText)
        {
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            DisplayText = displayText;
        }

        public GridColumn Column { get; }

        public int ListSourceRowIndex { get; }

        public string DisplayText { get; set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        internal CustomColumnSortEventArgs(GridColumn column, object rowObject1, object rowObject2, ColumnSortOrder sortOrder)
        {
            Column = column;
            RowObject1 = rowObject1;
            RowObject2 = rowObject2;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }

        public object RowObject1 { get; }

        public object RowObject2 { get; }

        public ColumnSortOrder SortOrder { get; }

        public int Result { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
}
