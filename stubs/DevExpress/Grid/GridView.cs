// Stand-in for DevExpress.XtraGrid.Views.Grid (the table view), written from DraveTor's callers. The
// table is a DataGridView in virtual mode that asks the view for every cell, so sorting, the find
// filter, selection and row styles stay with the view.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridEditingMode { Default, EditForm }

    public enum EditFormModifiedAction { Default, Cancel }

    public enum GridMultiSelectMode { RowSelect, CheckBoxRowSelect }

    public class GridOptionsBehavior : ColumnViewOptionsBehavior
    {
        public GridEditingMode EditingMode { get; set; }

        public bool FocusLeaveOnTab { get; set; }

        public bool ImmediateUpdateRowPosition { get; set; }
    }

    public class GridOptionsSelection : ColumnViewOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;

        public bool EnableAppearanceFocusedRow { get; set; } = true;

        public GridMultiSelectMode MultiSelectMode { get; set; }

        public int CheckBoxSelectorColumnWidth { get; set; }

        public bool ResetSelectionClickOutsideCheckboxSelector { get; set; }

        public DefaultBoolean ShowCheckBoxSelectorInGroupRow { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
    }

    public class GridOptionsEditForm
    {
        public EditFormModifiedAction ActionOnModifiedRowChange { get; set; }
    }

    public class GridOptionsFind
    {
        private bool _alwaysVisible;

        internal GridView View;

        /// <summary>
        /// Shows the find box above the table; typing in it filters the rows.
        /// </summary>
        public bool AlwaysVisible
        {
            get => _alwaysVisible;
            set
            {
                _alwaysVisible = value;
                View?.UpdateDisplay(false);
            }
        }

        public FindMode FindMode { get; set; }

        public string FindNullPrompt { get; set; }

        public bool HighlightFindResults { get; set; }

        public bool ShowClearButton { get; set; }

        public bool ShowCloseButton { get; set; }

        public bool ShowFindButton { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;

        public bool EnableFooterMenu { get; set; } = true;

        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class GridOptionsView
    {
        public GridAnimationType AnimationType { get; set; }

        public bool EnableAppearanceEvenRow { get; set; }

        public bool RowAutoHeight { get; set; }

        public bool ShowGroupPanel { get; set; } = true;
    }

    public class GridViewAppearances
    {
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();

        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();

        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    }

    public class RowClickEventArgs : EventArgs
    {
        internal RowClickEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        internal RowStyleEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>
        /// When set, the row's appearance wins over the selected-row appearance.
        /// </summary>
        public bool HighPriority { get; set; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class GridView : ColumnView
    {
        private GridTable _table;
        private TextBox _findBox;
        private int _rowHeight = -1;

        public GridView() : base(new GridOptionsBehavior(), new GridOptionsSelection())
        {
            OptionsFind.View = this;
        }

        public event RowClickEventHandler RowClick;

        public event RowStyleEventHandler RowStyle;

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();

        public new GridOptionsBehavior OptionsBehavior => (GridOptionsBehavior)base.OptionsBehavior;

        public new GridOptionsSelection OptionsSelection => (GridOptionsSelection)base.OptionsSelection;

        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();

        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();

        public GridOptionsEditForm OptionsEditForm { get; } = new GridOptionsEditForm();

        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();

        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();

        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        /// <summary>
        /// The row height in pixels; -1 keeps the table's default.
        /// </summary>
        public int RowHeight
        {
            get => _rowHeight;
            set
            {
                _rowHeight = value;
                UpdateDisplay(true);
            }
        }

        /// <summary>
        /// Rows whose cell text contains this text (ignoring case) in any visible column stay shown.
        /// </summary>
        public string FindFilterText
        {
            get => FindText;
            set => FindText = value;
        }

        public int GetNextVisibleRow(int rowHandle) => IsValid(rowHandle) && IsValid(rowHandle + 1) ? rowHandle + 1 : GridControl.InvalidRowHandle;

        public int GetPrevVisibleRow(int rowHandle) => IsValid(rowHandle) && IsValid(rowHandle - 1) ? rowHandle - 1 : GridControl.InvalidRowHandle;

        public void MakeRowVisible(int rowHandle)
        {
            if (IsShown && IsValid(rowHandle) && rowHandle < _table.RowCount)
            {
                int first = _table.FirstDisplayedScrollingRowIndex;
                if (rowHandle < first || rowHandle >= first + _table.DisplayedRowCount(false))
                {
                    _table.FirstDisplayedScrollingRowIndex = rowHandle;
                }
            }
        }

        internal override Control CreateDisplay()
        {
            _table = new GridTable(this) { Dock = DockStyle.Fill };
            _findBox = new TextBox { Dock = DockStyle.Top };
            _findBox.TextChanged += (sender, e) =>
            {
                if (_findBox.Text != FindText)
                {
                    FindFilterText = _findBox.Text;
                }
            };
            var panel = new Panel();
            panel.Controls.Add(_table);
            panel.Controls.Add(_findBox);
            return panel;
        }

        internal override void SyncDisplay(bool structure)
        {
            _findBox.Visible = OptionsFind.AlwaysVisible;
            if (_findBox.Text != FindText)
            {
                _findBox.Text = FindText;
            }

            _table.Sync(structure);
        }

        internal RowStyleEventArgs GetRowStyle(int rowHandle)
        {
            var e = new RowStyleEventArgs(rowHandle);
            RowStyle?.Invoke(this, e);
            return e;
        }

        internal void RaiseRowClick(int rowHandle) => RowClick?.Invoke(this, new RowClickEventArgs(rowHandle));

        /// <summary>
        /// A header click sorts by that column alone, ascending first and then toggling.
        /// </summary>
        internal void SortBy(GridColumn column)
        {
            ColumnSortOrder order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            BeginSort();
            foreach (GridColumn other in Columns)
            {
                other.SortOrder = other == column ? order : ColumnSortOrder.None;
            }

            EndSort();
        }
    }

    internal sealed class GridTable : DataGridView
    {
        private readonly GridView _view;
        private bool _syncing;
        private int _busy;
        private bool? _deferred;

        public GridTable(GridView view)
        {
            _view = view;
            VirtualMode = true;
            ReadOnly = true;
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
        }

        /// <summary>
        /// Rebuilds the columns and the row count when the structure changed, then moves the
        /// current cell to the focused row and repaints. Asked for while the table paints or syncs (by a
        /// dialog or DoEvents opened there), it waits until the table is done, as the table can't change
        /// its rows under itself.
        /// </summary>
        public void Sync(bool structure)
        {
            if (_busy > 0)
            {
                _deferred = structure || _deferred == true;
                return;
            }

            _busy++;
            _syncing = true;
            try
            {
                if (structure)
                {
                    Columns.Clear();
                    foreach (GridColumn column in _view.VisibleColumns)
                    {
                        Columns.Add(CreateColumn(column));
                    }

                    if (_view.RowHeight > 0)
                    {
                        RowTemplate.Height = _view.RowHeight;
                    }

                    AlternatingRowsDefaultCellStyle.BackColor = _view.OptionsView.EnableAppearanceEvenRow ? Color.FromArgb(245, 245, 250) : Color.Empty;
                    RowCount = ColumnCount > 0 ? _view.DataRowCount : 0;
                }

                int focused = _view.FocusedRowHandle;
                if (focused >= 0 && focused < RowCount)
                {
                    if (CurrentCell == null || CurrentCell.RowIndex != focused)
                    {
                        CurrentCell = this[CurrentCell?.ColumnIndex ?? 0, focused];
                    }
                }
                else
                {
                    CurrentCell = null;
                }
            }
            finally
            {
                _syncing = false;
                _busy--;
            }

            Invalidate();
            SyncDeferred();
        }

        private void SyncDeferred()
        {
            if (_busy == 0 && _deferred is bool structure)
            {
                _deferred = null;
                Sync(structure);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            _busy++;
            try
            {
                base.OnPaint(e);
            }
            finally
            {
                _busy--;
            }

            SyncDeferred();
        }

        private static DataGridViewColumn CreateColumn(GridColumn column)
        {
            DataGridViewColumn result = column.ColumnEdit is RepositoryItemPictureEdit
                ? new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom, DefaultCellStyle = { NullValue = null } }
                : (DataGridViewColumn)new DataGridViewTextBoxColumn();
            result.Tag = column;
            result.HeaderText = column.HeaderText;
            result.SortMode = DataGridViewColumnSortMode.Programmatic;
            result.HeaderCell.SortGlyphDirection = column.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending
                : column.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
            result.HeaderCell.Style.Alignment = Align(column.AppearanceHeader.TextOptions.HAlignment);

            // A fixed column keeps its width; the others share the free width in proportion to theirs.
            int width = Math.Max(column.Width, 20);
            result.AutoSizeMode = column.OptionsColumn.FixedWidth ? DataGridViewAutoSizeColumnMode.None : DataGridViewAutoSizeColumnMode.Fill;
            result.Width = width;
            result.FillWeight = width;
            return result;
        }

        private static DataGridViewContentAlignment Align(HorzAlignment alignment)
        {
            return alignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight
                : alignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter
                : DataGridViewContentAlignment.MiddleLeft;
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            int index = _view.GetDataSourceRowIndex(e.RowIndex);
            if (index >= 0)
            {
                var column = (GridColumn)Columns[e.ColumnIndex].Tag;
                e.Value = Columns[e.ColumnIndex] is DataGridViewImageColumn
                    ? _view.GetListValue(index, column) as Image
                    : (object)_view.GetDisplayText(index, column);
            }

            base.OnCellValueNeeded(e);
        }

        /// <summary>
        /// Colours each cell from the RowStyle event and the view's selection, and aligns it as its
        /// column says. The table's own selection colours are overridden, as the view keeps the
        /// selection.
        /// </summary>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (e.RowIndex < 0 || !_view.IsValid(e.RowIndex))
            {
                return;
            }

            RowStyleEventArgs style = _view.GetRowStyle(e.RowIndex);
            Color back = style.Appearance.BackColor;
            Color fore = style.Appearance.ForeColor;
            if (_view.IsRowSelected(e.RowIndex) && !style.HighPriority)
            {
                AppearanceObject selected = e.RowIndex == _view.FocusedRowHandle ? _view.Appearance.FocusedRow : _view.Appearance.SelectedRow;
                back = selected.BackColor.IsEmpty ? SystemColors.Highlight : selected.BackColor;
                fore = selected.ForeColor.IsEmpty ? SystemColors.HighlightText : selected.ForeColor;
            }

            if (!back.IsEmpty)
            {
                e.CellStyle.BackColor = back;
            }

            if (!fore.IsEmpty)
            {
                e.CellStyle.ForeColor = fore;
            }

            if (style.Appearance.Options.UseFont)
            {
                e.CellStyle.Font = style.Appearance.Font;
            }

            e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
            e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
            e.CellStyle.Alignment = Align(((GridColumn)Columns[e.ColumnIndex].Tag).AppearanceCell.TextOptions.HAlignment);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            HitTestInfo hit = HitTest(e.X, e.Y);
            if (hit.Type != DataGridViewHitTestType.Cell)
            {
                base.OnMouseDown(e);
                return;
            }

            Focus();
            // A right-click on a selected row keeps the selection, for the context menu to act on.
            if (e.Button != MouseButtons.Right || !_view.IsRowSelected(hit.RowIndex))
            {
                _view.ClickRow(hit.RowIndex, ModifierKeys);
            }

            _view.RaiseRowClick(hit.RowIndex);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            _view.RaiseDoubleClick();
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            var column = (GridColumn)Columns[e.ColumnIndex].Tag;
            if (column.OptionsColumn.AllowSort != DefaultBoolean.False)
            {
                // Re-sorting rebuilds the columns, so it waits until the table has finished the click.
                BeginInvoke((Action)(() => _view.SortBy(column)));
            }
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (!_syncing && CurrentCell != null && CurrentCell.RowIndex != _view.FocusedRowHandle)
            {
                _view.ClickRow(CurrentCell.RowIndex, ModifierKeys);
            }
        }

        /// <summary>
        /// Every key goes to the view's KeyDown; Enter stays on the row instead of moving down.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            _view.RaiseKeyDown(e);
            if (e.KeyCode != Keys.Enter)
            {
                base.OnKeyDown(e);
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Enter)
            {
                OnKeyDown(new KeyEventArgs(keyData));
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }
    }
}
