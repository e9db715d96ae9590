/*
 * Wraps a DevExpress GridControl that holds three views (grid, card and tile), one of which is
 * active at a time as _selectedView and as the control's MainView. Callers fill Columns with
 * SmartColumn definitions and then set DataSource or call AddRow; CreateColumns turns the
 * definitions into view columns, editors and tile elements the first time data is bound. Cell
 * text, unbound values, row styling and sorting go out to the host through the CellDataBinding,
 * RowBinding and CustomSort events, and fall back to reflection over dotted property paths. Focus,
 * selection, click and Enter changes come back as ObjectsSelected or ObjectSelected, and data
 * changes raise CacheInvalidated. A small toolbar panel carries selection, report export and CSV
 * import buttons, and SetScreen recomputes its visibility and width after most setting changes and
 * on resize.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Tile;
using DevExpress.XtraReports.UI;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DraveTor.Windows.Forms
{
    public class SmartGrid : XtraUserControl
    {
        #region Events & Delegates

        /// <summary>
        /// Raised by btnExport_Click before the report is built, so handlers can fill ReportHeader
        /// and IncludeColumnHeaders on the args that the report constructor then reads.
        /// </summary>
        public event ExportClickHandler ExportClick;

        protected virtual void OnExportClick(ExportClickEventArgs e)
        {
            ExportClick?.Invoke(this, e);
        }

        /// <summary>
        /// Raised once per CSV line during import, with the zero-based line number, the parsed
        /// cells and any existing item matched on the row identifier column (or null). A handler
        /// can set IsHandled to skip the default update, or supply DataItem so that a line with no
        /// match becomes a new row.
        /// </summary>
        public event DataRowImportingHandler DataRowImporting;

        protected virtual void OnDataRowImporting(DataRowImportingEventArgs e)
        {
            DataRowImporting?.Invoke(this, e);
        }

        /// <summary>
        /// Raised for every cell value the grid needs: display text, unbound data, tile images,
        /// RefreshRow, CompileDataSource and GetCellValue. A handler that sets
        /// BindDisplayResultInstead replaces the reflected property value with DisplayResult.
        /// </summary>
        public event CellDataBindingHandler CellDataBinding;

        protected virtual void OnCellDataBinding(CellDataBindingEventArgs e)
        {
            CellDataBinding?.Invoke(this, e);
        }

        /// <summary>
        /// Raised from gridView1's RowStyle for data rows only (handle above -1) and only while
        /// events are not suspended. Handlers get the row's live appearance object and can restyle
        /// it.
        /// </summary>
        public event RowBindingHandler RowBinding;

        protected virtual void OnRowBinding(RowBindingEventArgs e)
        {
            RowBinding?.Invoke(this, e);
        }

        /// <summary>
        /// Raised from the view's CustomColumnSort for columns that have a SmartColumn. The grid
        /// uses the handler's ComparisonResult only when the handler sets Handled; otherwise it
        /// sorts in its own way.
        /// </summary>
        public event CustomSortHandler CustomSort;

        protected virtual void OnCustomSort(CustomSortEventArgs e)
        {
            CustomSort?.Invoke(this, e);
        }

        /// <summary>
        /// Raised by RemoveRow and RemoveRange for each item passed in, after the item has been
        /// removed from the internal list.
        /// </summary>
        public event ObjectRemovedHandler ObjectRemoved;

        protected virtual void OnObjectRemoved(ObjectSelectedEventArgs e)
        {
            ObjectRemoved?.Invoke(this, e);
        }

        /// <summary>
        /// Carries an array of data items, not row handles. It is raised after focus or selection
        /// changes, row clicks, SelectRow(s), RemoveRange and RefreshRow.
        /// </summary>
        public event ObjectsSelectedHandler ObjectsSelected;

        protected virtual void OnObjectsSelected(ObjectsSelectedEventArgs e)
        {
            ObjectsSelected?.Invoke(this, e);
        }

        /// <summary>
        /// Carries one data item, the first selected row. It is raised on double-click, on Enter,
        /// and on a tile click.
        /// </summary>
        public event ObjectSelectedHandler ObjectSelected;

        protected virtual void OnObjectSelected(ObjectSelectedEventArgs e)
        {
            ObjectSelected?.Invoke(this, e);
        }

        /// <summary>
        /// Declared as a plain EventHandler but always raised with CacheInvalidatedEventArgs, so
        /// handlers must cast the args to read the changed item or source.
        /// </summary>
        public event EventHandler CacheInvalidated;

        protected virtual void OnCacheInvalidated(CacheInvalidatedEventArgs e)
        {
            CacheInvalidated?.Invoke(this, e);
        }

        #endregion Events & Delegates

        #region Members
        // --------------------------------------------------------------------------------
        protected const int INVALID_ROW_HANDLE = -2147483648;

        /// <summary>
        /// True while rows are being bound in BindDataSource and during AddRow;
        /// RaiseObjectsSelected checks it so that no ObjectsSelected fires while loading is under
        /// way.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// Set by CreateColumns and cleared by ClearColumns. BindDataSource, AddRow, CreateRows and
        /// the design-time OnLoad test it so that view columns are built only once per definition
        /// set.
        /// </summary>
        private bool _columnsCreated;

        /// <summary>
        /// CurrencyManager that the form's BindingContext hands out for the current internal list;
        /// it is reset to null on every bind and left null when there is no data.
        /// </summary>
        private System.Windows.Forms.CurrencyManager _dataManager;
        /// <summary>
        /// Item properties read from _dataManager at bind time.
        /// </summary>
        private PropertyDescriptorCollection _properties;
        private Color _highlightColor = Color.OrangeRed;
        /// <summary>
        /// Default selection colour, parsed from HTML colour notation. The constructor and the
        /// SelectorColour setter apply it to gridView1's selected, focused and hidden-selection
        /// rows.
        /// </summary>
        private Color _selectorColour = ColorTranslator.FromHtml("#3399FF");
        /// <summary>
        /// Set by SuspendEvents and cleared by ResumeEvents. While it is set, RowStyle skips
        /// RowBinding and highlighting, and RefreshRow raises no ObjectsSelected or
        /// CacheInvalidated.
        /// </summary>
        private bool _eventsSuspended;
        private bool _allowExport;
        private bool _allowImport;
        private bool _allowMultiSelect;
        private bool _allowCheckBoxRowSelect;
        private bool _allowSearch;
        private bool _showSelectionButtons = true;
        private bool _allowGroupPanel = true;
        private bool _allowRemoveColumns = true;
        private bool _showGroupPanel = true;
        private bool _enableSelector = true;
        /// <summary>
        /// Starts at the enum's zero value. The constructor passes it to ChangeGridView, whose
        /// default branch picks gridView1 for any value other than Card or Tile.
        /// </summary>
        private EnumSmartGridViewType _smartGridViewType;
        /// <summary>
        /// The active view, always the same object as dataGridControl1.MainView. Most row and
        /// column operations go through it, while the find panel, appearance, menus, row style and
        /// adjacent-row lookups always address gridView1 directly.
        /// </summary>
        private ColumnView _selectedView;

        /// <summary>
        /// Private List&lt;object&gt; holding the bound items. Every assignment in this class
        /// stores a List&lt;object&gt;, which is why AddRow, RemoveRow, RemoveRange and
        /// FindRowIdByDataItem can cast it to IList.
        /// </summary>
        private IEnumerable<object> _dataSource;

        /// <summary>
        /// The column definitions exposed by Columns. Their order sets the order of view columns
        /// and tile elements, and CSV import matches cells to columns by this index.
        /// </summary>
        private readonly List<SmartColumn> _columns;
        /// <summary>
        /// Created lazily as an empty array by HighlightedRows; gridView1_RowStyle paints any row
        /// whose data item appears in it yellow.
        /// </summary>
        private object[] _highlightedRows;

        private System.ComponentModel.IContainer components;
        #endregion Members

        #region Designer Properties

        // --------------------------------------------------------------------------------
        public Color SelectorColour
        {
            get { return _selectorColour; }
            set
            {
                // Acts only on a real change. The colour goes to gridView1's three row appearances
                // only; the card and tile views keep their designer colours.
                if (_selectorColour != value)
                {
                    _selectorColour = value;

                    gridView1.Appearance.SelectedRow.BackColor = SelectorColour;
                    gridView1.Appearance.FocusedRow.BackColor = SelectorColour;
                    gridView1.Appearance.HideSelectionRow.BackColor = SelectorColour;

                    SetScreen();
                }
            }
        }

        // --------------------------------------------------------------------------------
        public bool AllowImport
        {
            get { return _allowImport; }
            set
            {
                // The import button appears only when this, ShowGroupPanel and the Detail view
                // type all hold.
                if (_allowImport != value)
                {
                    _allowImport = value;
                    SetScreen();
                }
            }
        }

        /// <summary>
        /// Read by AddRow: when true, new items are inserted at index 0 of the internal list
        /// instead of being appended.
        /// </summary>
        public bool PrependNewRow { get; set; } = false;

        // --------------------------------------------------------------------------------
        public int RowHeight
        {
            get
            {
                // Always reads and writes gridView1's row height, whichever view is active.
                return gridView1.RowHeight;
            }
            set
            {
                if (gridView1.RowHeight != value)
                {
                    gridView1.RowHeight = value;
                    SetScreen();
                }
            }
        }

        /// <summary>
        /// Not serialized by the designer. A change only swaps MainView through ChangeGridView; it
        /// neither rebuilds columns nor reruns SetScreen, so columns built earlier stay on the
        /// previously active view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EnumSmartGridViewType SmartGridViewType
        {
            get { return _smartGridViewType; }
            set
            {
                if (_smartGridViewType != value)
                {
                    _smartGridViewType = value;
                    ChangeGridView(SmartGridViewType);
                }
            }
        }

        // --------------------------------------------------------------------------------
        public bool AllowExport
        {
            get { return _allowExport; }
            set
            {
                if (_allowExport != value)
                {
                    // Shown only together with ShowGroupPanel and the Detail view; the click
                    // builds a report preview.
                    _allowExport = value;
                    SetScreen();
                }
            }
        }

        // --------------------------------------------------------------------------------
        public bool AllowMultiSelect
        {
            // SetScreen copies this into the active view's OptionsSelection.MultiSelect. It also
            // decides which handler raises ObjectsSelected: FocusedRowChanged when false,
            // SelectionChanged when true.
            [DebuggerHidden()]
            get { return _allowMultiSelect; }
            set
            {
                if (_allowMultiSelect != value)
                {
                    _allowMultiSelect = value;
                    SetScreen();
                }
            }
        }

        // --------------------------------------------------------------------------------

        public bool AllowCheckBoxRowSelect
        {
            // Takes effect only when the active view's selection options are GridOptionsSelection,
            // that is on gridView1; SetScreen then switches between check-box and plain row
            // selection.
            [DebuggerHidden()]
            get { return _allowCheckBoxRowSelect; }
            set
            {
                if (_allowCheckBoxRowSelect != value)
                {
                    _allowCheckBoxRowSelect = value;
                    SetScreen();
                }
            }
        }

        // --------------------------------------------------------------------------------
        public bool ShowSelectionButtons
        {
            // The third condition, next to ShowGroupPanel and AllowMultiSelect, for showing the
            // select-all, clear and invert buttons.
            [DebuggerHidden()]
            get { return _showSelectionButtons; }
            set
            {
                if (_showSelectionButtons != value)
                {
                    _showSelectionButtons = value;
                    SetScreen();
                }
            }
        }

        // --------------------------------------------------------------------------------
        public bool AllowDefaultSelection { get; set; }

        // --------------------------------------------------------------------------------
        public bool AllowGroupPanel
        {
            // Governs gridView1's group panel, column and footer context menus; whether the group
            // panel is shown at all is ShowGroupPanel.
            [DebuggerHidden()]
            get { return _allowGroupPanel; }
            set
            {
                if (_allowGroupPanel != value)
                {
                    _allowGroupPanel = value;
                    SetScreen();
                }
            }
        }

        // --------------------------------------------------------------------------------
        public bool AllowRemoveColumns
        {
            // Mapped to gridView1's AllowQuickHideColumns, which lets users drag column headers
            // off the grid to hide them.
            [DebuggerHidden()]
            get { return _allowRemoveColumns; }
            set
            {
                if (_allowRemoveColumns != value)
                {
                    _allowRemoveColumns = value;
                    SetScreen();
                }
            }
        }

        // --------------------------------------------------------------------------------
        public bool AllowSearch
        {
            // Mapped to gridView1's find panel being always visible; SetScreen applies the other
            // find options whatever this value is.
            [DebuggerHidden()]
            get { return _allowSearch; }
            set
            {
                if (_allowSearch != value)
                {
                    _allowSearch = value;
                    SetScreen();
                }
            }
        }

        // --------------------------------------------------------------------------------
        public bool ShowGroupPanel
        {
            // Besides gridView1's group panel, this gates every toolbar button and pnlControls
            // itself; when false the whole toolbar is hidden.
            [DebuggerHidden()]
            get { return _showGroupPanel; }
            set
            {
                if (_showGroupPanel != value)
                {
                    _showGroupPanel = value;
                    SetScreen();
                }
            }
        }

        // --------------------------------------------------------------------------------
        public void ShowLoadingPanel()
        {
        }

        // --------------------------------------------------------------------------------
        public void HideLoadingPanel()
        {
        }

        // --------------------------------------------------------------------------------
        public int RowCount
        {
            get
            {
                // Counts data rows in the active view. gridView1_RowClick uses it to ignore clicks
                // on an empty grid.
                return _selectedView.DataRowCount;
            }
        }

        // --------------------------------------------------------------------------------
        public int SelectedRowCount
        {
            get { return _selectedView.SelectedRowsCount; }
        }

        // --------------------------------------------------------------------------------
        public bool EnableSelector
        {
            // Mapped to gridView1's focused-row appearance, so turning it off stops the focused
            // row being painted in the selector colour.
            get { return _enableSelector; }
            set
            {
                if (_enableSelector != value)
                {
                    _enableSelector = value;
                    SetScreen();
                }
            }
        }

        // --------------------------------------------------------------------------------
        public object[] HighlightedRows
        {
            get
            {
                // Never returns null; the first call creates an empty array and stores it.
                if (_highlightedRows == null)
                {
                    _highlightedRows = new object[0];
                }

                return _highlightedRows;
            }
        }

        #endregion Designer Properties

        #region Business & Data Access Logic

        /// <summary>
        /// InitializeComponent must run first because it creates the views that ChangeGridView, the
        /// appearance settings and the handler wiring all use. After that the initial view is
        /// chosen, gridView1 is styled, and event handlers are attached in code. The card view gets
        /// no handlers here.
        /// </summary>
        public SmartGrid()
        {
            InitializeComponent();

            // Created after InitializeComponent, but before anything can call CreateColumns or
            // FindColumn.
            _columns = new List<SmartColumn>();
            ChangeGridView(SmartGridViewType);

            gridView1.Appearance.SelectedRow.BackColor = SelectorColour;
            gridView1.Appearance.SelectedRow.ForeColor = Color.White;

            gridView1.Appearance.FocusedRow.BackColor = SelectorColour;
            gridView1.Appearance.FocusedRow.ForeColor = Color.White;

            gridView1.Appearance.HideSelectionRow.BackColor = SelectorColour;
            gridView1.Appearance.HideSelectionRow.ForeColor = Color.White;

            // RowAutoHeight lets rows grow to fit memo and image editors.
            // ImmediateUpdateRowPosition moves a row to its sorted place as soon as one of its
            // values changes.
            gridView1.OptionsView.RowAutoHeight = true;
            gridView1.OptionsBehavior.ImmediateUpdateRowPosition = true;

            // Turns off master-detail expansion in gridView1, so the level nodes that hold the
            // card and tile views never open as detail rows.
            gridView1.OptionsDetail.EnableMasterViewMode = false;
            this.gridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView1_KeyDown);
            this.gridView1.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridView1_CustomColumnSort);
            this.gridView1.DoubleClick += new EventHandler(this.gridView1_DoubleClick);
            this.gridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView1_RowStyle);
            this.gridView1.RowClick += new RowClickEventHandler(this.gridView1_RowClick);

            gridView1.FocusedRowChanged += new FocusedRowChangedEventHandler(gridView1_FocusedRowChanged);
            gridView1.CustomUnboundColumnData += gridView1_CustomUnboundColumnData;
            gridView1.CustomColumnDisplayText += gridView1_CustomColumnDisplayText;
            gridView1.SelectionChanged += gridView1_SelectionChanged;

            // The tile view reuses gridView1's unbound-data and display-text handlers. Those
            // handlers resolve rows through _selectedView, not through the sender.
            this.tileView1.ItemClick += new TileViewItemClickEventHandler(this.tileView1_ItemClick);
            this.tileView1.CustomUnboundColumnData += new CustomColumnDataEventHandler(this.gridView1_CustomUnboundColumnData);
            this.tileView1.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(this.gridView1_CustomColumnDisplayText);
            this.tileView1.ItemCustomize += new TileViewItemCustomizeEventHandler(this.tileView1_ItemCustomize);


            tileView1.KeyDown += tileView1_KeyDown;
        }

        /// <summary>
        /// Only the first column of ColumnType.Image is used. Its image comes from CellDataBinding,
        /// and only when the handler sets BindDisplayResultInstead; otherwise the tile keeps the
        /// static image that CreateColumns put on the element.
        /// </summary>
        private void tileView1_ItemCustomize(object sender, TileViewItemCustomizeEventArgs e)
        {
            // get the column in the column collection that is of type ColumnType.Image
            var column = _columns.Where(item => item.ColumnType == ColumnType.Image).FirstOrDefault();
            if (column != null)
            {
                // Turns the tile's row handle, which follows sorting, into a position in the bound
                // list, which is _dataSource; that position then picks the data item.
                var row = tileView1.GetDataSourceRowIndex(e.RowHandle);
                var args = new CellDataBindingEventArgs(_dataSource.ToArray()[row], column);

                OnCellDataBinding(args);

                // Elements[2] is the third element of the tile template. Because CreateColumns
                // adds one element per SmartColumn in Columns order, this is the third column's
                // element, whichever column is the image column.
                if(args.BindDisplayResultInstead)
                e.Item.Elements[2].Image = args.DisplayResult as Image;

            }
        }

        /// <summary>
        /// The grid column's Name is matched to a SmartColumn's ColumnKey. Image columns keep their
        /// default painting. Other cells show DisplayResult when the handler sets
        /// BindDisplayResultInstead, or else the reflected property value. Interpolation turns null
        /// into an empty string and formats other values with the current culture's default
        /// ToString, because FormatValue is not applied here.
        /// </summary>
        private void gridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            var column = FindColumn(e.Column.Name);
            if (column != null)
            {
                if (column.ColumnType == ColumnType.Image) return;
                // The event gives a list-source index, so it is turned into a row handle on the
                // active view before the data item is fetched.
                var rowHandle = _selectedView.GetRowHandle(e.ListSourceRowIndex);
                var dataItem = _selectedView.GetRow(rowHandle);

                var args = new CellDataBindingEventArgs(dataItem, column);

                OnCellDataBinding(args);
                e.DisplayText = (args.BindDisplayResultInstead)
                    ? $"{args.DisplayResult}"
                    : $"{GetObjectPropertyValue(column.FieldName, dataItem)}";
            }
        }

        private void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Only reads are served; values the grid writes back to an unbound column (IsSetData)
            // are ignored.
            if (e.IsGetData)
            {
                var column = FindColumn(e.Column.Name);
                if (column != null)
                {
                    var args = new CellDataBindingEventArgs(e.Row, column);

                    OnCellDataBinding(args);

                    // The value is taken from DisplayResult whether or not
                    // BindDisplayResultInstead was set, so unbound columns depend on a
                    // CellDataBinding handler to supply their values.
                    e.Value = args.DisplayResult;
                }
            }
        }

        private void gridView1_RowClick(object sender, RowClickEventArgs e)
        {
            // Reports just the clicked row, whatever else is selected. The deferred
            // ObjectsSelected from the focus or selection handlers can follow it.
            if (e.RowHandle != INVALID_ROW_HANDLE && RowCount > 0)
            {
                object[] selectedRows = new object[] { _selectedView.GetRow(e.RowHandle) };

                OnObjectsSelected(new ObjectsSelectedEventArgs(selectedRows));
            }
        }

        // --------------------------------------------------------------------------------
        public void ChangeGridView(EnumSmartGridViewType SmartGridViewType)
        {
            // The parameter shadows the property of the same name, so the switch reads the
            // argument. Detail and any unlisted value fall to gridView1.
            switch (SmartGridViewType)
            {
                case EnumSmartGridViewType.Card:
                    _selectedView = cardView1;
                    break;
                case EnumSmartGridViewType.Tile:
                    _selectedView = tileView1;
                    break;
                case EnumSmartGridViewType.Detail:
                default:
                    _selectedView = gridView1;
                    break;
            }

            // Assigning MainView makes the control show the chosen view. Columns that were built
            // on another view do not move with it.
            dataGridControl1.MainView = _selectedView;
        }

        /// <summary>
        /// Order matters: first the active view's selection options, then gridView1's find panel,
        /// then an early return that hides the whole toolbar for Card and Tile, and only for other
        /// view types the button, menu and panel layout. Example: with AllowMultiSelect and
        /// AllowExport on and 32-pixel buttons, the width is 32+32+32+32 = 128 and the panel sits
        /// at Width - 128.
        /// </summary>
        private void SetScreen()
        {
            var totalWidth = 0;

            if (_selectedView != null)
            {
                // ClearSelection later forces MultiSelect on, and the focus and selection handlers
                // set it back to AllowMultiSelect.
                _selectedView.OptionsSelection.MultiSelect = AllowMultiSelect;
                // The cast yields null for the card and tile views, whose selection options are
                // another type, so check-box selection applies only to gridView1.
                var selectionOptions = _selectedView.OptionsSelection as GridOptionsSelection;

                // Check if gridview selection
                if (selectionOptions != null)
                {
                    if (AllowCheckBoxRowSelect)
                    {
                        // A 30-pixel check-box column is shown; clicking a row outside the check
                        // box resets the selection to that row, and group rows get no check box.
                        selectionOptions.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
                        selectionOptions.ResetSelectionClickOutsideCheckboxSelector = true;
                        selectionOptions.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.False;
                        selectionOptions.CheckBoxSelectorColumnWidth = 30;
                    }
                    else
                    {
                        selectionOptions.MultiSelectMode = GridMultiSelectMode.RowSelect;
                    }
                }
            }

            // The find settings always target gridView1. FindMode.Always filters as the user
            // types, the prompt text shows while the box is empty, and all find buttons are hidden
            // so only the text box remains.
            gridView1.OptionsFind.AlwaysVisible = _allowSearch;
            gridView1.OptionsFind.FindMode = FindMode.Always;
            gridView1.OptionsFind.FindNullPrompt = "Type to filter";
            gridView1.OptionsFind.HighlightFindResults = true;
            gridView1.OptionsFind.ShowClearButton = false;
            gridView1.OptionsFind.ShowFindButton = false;
            gridView1.OptionsFind.ShowCloseButton = false;

            // Card and Tile hide every button and the panel, then return before the gridView1 menu
            // and group panel settings below.
            switch (SmartGridViewType)
            {
                case EnumSmartGridViewType.Detail:
                    break;
                case EnumSmartGridViewType.Card:
                case EnumSmartGridViewType.Tile:
                    btnClearSelection.Visible = false;
                    btnSelectAll.Visible = false;
                    btnInvertSelection.Visible = false;
                    btnExport.Visible = false;
                    btnImport.Visible = false;
                    pnlControls.Visible = false;
                    return;
            }

            // Each selection button needs ShowGroupPanel, AllowMultiSelect and
            // ShowSelectionButtons all true.
            btnClearSelection.Visible = ShowGroupPanel && AllowMultiSelect && ShowSelectionButtons;
            btnSelectAll.Visible = ShowGroupPanel && AllowMultiSelect && ShowSelectionButtons;
            btnInvertSelection.Visible = ShowGroupPanel && AllowMultiSelect && ShowSelectionButtons;

            btnExport.Visible = ShowGroupPanel && AllowExport;

            btnImport.Visible = ShowGroupPanel && AllowImport;

            gridView1.OptionsMenu.EnableGroupPanelMenu = AllowGroupPanel;
            gridView1.OptionsMenu.EnableColumnMenu = AllowGroupPanel;
            gridView1.OptionsMenu.EnableFooterMenu = AllowGroupPanel;

            gridView1.OptionsView.ShowGroupPanel = ShowGroupPanel;

            gridView1.OptionsCustomization.AllowQuickHideColumns = AllowRemoveColumns;
            gridView1.OptionsSelection.EnableAppearanceFocusedRow = EnableSelector;

            // The width counts the selection buttons whenever AllowMultiSelect is on, and export
            // and import whenever their Allow flags are on; ShowSelectionButtons and
            // ShowGroupPanel are not part of the sum.
            if (AllowMultiSelect)
            {
                totalWidth += btnClearSelection.Width + btnInvertSelection.Width + btnSelectAll.Width;
            }

            if (AllowExport)
            {
                totalWidth += btnExport.Width;
            }

            if (AllowImport)
            {
                totalWidth += btnImport.Width;
            }

            pnlControls.Width = totalWidth;
            // The panel is right-aligned to the control's current width; OnResize calls SetScreen
            // so it stays there.
            pnlControls.Left = Width - pnlControls.Width;
            // The panel is shown when import, export or multi-select is turned on.
            pnlControls.Visible = totalWidth > 0 && ShowGroupPanel && (AllowImport || AllowExport || AllowMultiSelect);
        }

        #region Columns

        // --------------------------------------------------------------------------------
        public void ClearColumns()
        {
            // Clears the definitions, the active view's columns and the created flag, so the next
            // bind or AddRow rebuilds columns from whatever Columns then holds.
            _columns.Clear();
            _columnsCreated = false;
            _selectedView.Columns.Clear();
        }

        #endregion Columns

        #region DataSource

        /// <summary>
        /// The getter returns the internal copy, not the object that was assigned.
        /// </summary>
        [Category("Data")]
        [DefaultValue(null)]
        public virtual object DataSource
        {
            get { return _dataSource; }
            set
            {
                // Null clears the data. Any other value is copied item by item into a new list, so
                // later changes to the caller's collection are not seen by the grid.
                List<object> result = null;

                if (value != null)
                {
                    result = new List<object>();

                    // The cast to IEnumerable throws InvalidCastException for a non-enumerable
                    // value before _dataSource is touched.
                    foreach (var item in (IEnumerable)value)
                    {
                        result.Add(item);
                    }
                }

                _dataSource = result;

                // Binding runs before CacheInvalidated, so handlers see the new rows; the event
                // carries the value as the caller passed it.
                BindDataSource();

                OnCacheInvalidated(new CacheInvalidatedEventArgs(value));
            }
        }

        #endregion

        // --------------------------------------------------------------------------------
        [ReadOnly(true)]
        [MergableProperty(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual List<SmartColumn> Columns
        {
            get
            {
                // Returns the live list. Definitions added after CreateColumns has run reach the
                // view only when columns are rebuilt.
                return _columns;
            }
        }

        public SmartColumn FindColumn(string ColumnKey)
        {
            // Matches ColumnKey case-insensitively with invariant rules and returns the first
            // match, or null when none matches. A definition whose ColumnKey is null makes the
            // lookup throw NullReferenceException.
            return Columns.Where(item =>
                    item.ColumnKey.Equals(ColumnKey, StringComparison.InvariantCultureIgnoreCase))
                .FirstOrDefault();
        }

        public void SetColumnVisible(string ColumnKey, bool Visible)
        {
            // The key must name an existing definition, or FindColumn returns null and this line
            // throws. When the view has no matching column yet, only the definition changes, and
            // CreateColumns picks it up later.
            FindColumn(ColumnKey).Visible = Visible;

            var col = FindGridColumn(ColumnKey);
            if (col != null)
            {
                col.Visible = Visible;
            }
        }

        public void SetColumnFieldName(string ColumnKey, string FieldName)
        {
            FindColumn(ColumnKey).FieldName = FieldName;

            var gridCol = FindGridColumn(ColumnKey);
            if (gridCol != null)
            {
                // BeginSort and EndSort wrap the field change so the view re-sorts once, after the
                // column is bound to the new field.
                _selectedView.BeginSort();

                gridCol.FieldName = FieldName;

                _selectedView.EndSort();
            }
        }

        public void SetColumnWidth(string ColumnKey, double? ColumnWidth)
        {
            // The same rule as SetColumnVisible: the key must exist. The width goes through
            // SetGridColumnWidth only when the view column exists.
            FindColumn(ColumnKey).ColumnWidth = ColumnWidth;

            var col = FindGridColumn(ColumnKey);
            if (col != null)
            {
                SetGridColumnWidth(col, ColumnWidth);
            }
        }

        public void SetColumnHeaderText(string ColumnKey, string HeaderText)
        {
            // The caption on the view changes only for non-empty text, while the definition stores
            // whatever is passed, even null.
            FindColumn(ColumnKey).HeaderText = HeaderText;

            var col = FindGridColumn(ColumnKey);
            if (col != null)
            {
                SetGridColumnHeaderText(col, HeaderText);
            }
        }

        private static void SetGridColumnHeaderText(GridColumn GridColumn, string ColumnHeaderText)
        {
            // Null or empty text leaves the current caption unchanged.
            if (!String.IsNullOrEmpty(ColumnHeaderText))
            {
                GridColumn.Caption = ColumnHeaderText;
            }
        }

        private GridColumn FindGridColumn(string ColumnKey)
        {
            // Searches only the active view, by column Name as set from ColumnKey in
            // CreateColumns, and returns null when nothing matches. A null key throws.
            return _selectedView.Columns.Where(item =>
                ColumnKey.Equals(item.Name, StringComparison.InvariantCultureIgnoreCase))
                .FirstOrDefault();
        }

        /// <summary>
        /// Values above 1 in absolute size are fixed pixel widths; values between 0 and 1 are
        /// scaled by 100. Examples: 150 gives width 150, fixed; 0.25 gives 25, not fixed; exactly 1
        /// gives 100, not fixed. Null gives 0, not fixed, and 0 gives width 0 with FixedWidth left
        /// as it was.
        /// </summary>
        private static void SetGridColumnWidth(GridColumn GridColumn, double? ColumnWidth)
        {
            var width = 0;

            if (ColumnWidth.HasValue)
            {
                var number = Math.Abs(ColumnWidth.Value);
                if (number > 1)
                {
                    width = (int)ColumnWidth.Value;
                    GridColumn.OptionsColumn.FixedWidth = true;
                }
                else
                if (number > 0)
                {
                    // The scaled value is truncated by the int cast: 0.255 becomes 25.5 and then
                    // 25.
                    width = (int)(ColumnWidth * 100).Value;
                    GridColumn.OptionsColumn.FixedWidth = false;
                }
            }
            else
            {
                GridColumn.OptionsColumn.FixedWidth = false;
            }

            GridColumn.Width = width;
        }

        /// <summary>
        /// Rebuilds the active view's columns from Columns, in order, and clears the tile template.
        /// Every column is read-only and unfilterable, with merging allowed. Editors are picked by
        /// ColumnType and registered with the control. For the tile view each column also gets a
        /// template element. SortOrderChanged is subscribed on each definition on every call.
        /// </summary>
        public void CreateColumns()
        {
            _selectedView.Columns.Clear();
            tileView1.TileTemplate.Clear();

            foreach (var smartColumn in Columns)
            {
                GridColumn gridColumn    = null;

                if (SmartGridViewType == EnumSmartGridViewType.Tile)
                {
                    // The tile view needs TileViewColumn instances; the grid and card views take
                    // plain GridColumn.
                    gridColumn = new TileViewColumn();
                }
                else
                {
                    gridColumn = new GridColumn();
                }

                // The column joins the view before its properties are set.
                _selectedView.Columns.Add(gridColumn);

                SetGridColumnWidth(gridColumn, smartColumn.ColumnWidth);

                gridColumn.Caption = smartColumn.HeaderText;
                gridColumn.FieldName = smartColumn.FieldName;
                // Name carries ColumnKey. Every handler and FindGridColumn find the definition
                // through this name, so both must stay equal.
                gridColumn.Name = smartColumn.ColumnKey;
                gridColumn.Visible = smartColumn.Visible;
                // AllowEdit and ReadOnly at column level keep cells from being edited, even though
                // the editors below are created with ReadOnly false.
                gridColumn.OptionsColumn.AllowEdit = false;
                gridColumn.OptionsColumn.AllowGroup = smartColumn.AllowGroup;
                gridColumn.OptionsColumn.AllowMerge = DefaultBoolean.True;
                gridColumn.OptionsColumn.AllowSort = smartColumn.AllowSort;
                gridColumn.SortMode = smartColumn.SortMode;
                gridColumn.OptionsColumn.ReadOnly = true;
                gridColumn.OptionsColumn.TabStop = false;
                gridColumn.OptionsFilter.AllowFilter = false;

                gridColumn.AppearanceHeader.TextOptions.HAlignment = smartColumn.HeaderAlignment;
                gridColumn.AppearanceHeader.Options.UseTextOptions = true;

                gridColumn.AppearanceCell.TextOptions.HAlignment = smartColumn.CellAlignment;
                gridColumn.AppearanceCell.Options.UseTextOptions = true;

                // A bound UnboundType makes the view ask for the column's values through
                // CustomUnboundColumnData, which gets them from CellDataBinding.
                gridColumn.UnboundType = smartColumn.UnboundType;
                gridColumn.SortOrder = smartColumn.SortOrder;

                smartColumn.SortOrderChanged += column_SortOrderChanged;

                RepositoryItem editor = null;

                // ColumnType.None and any value not listed keep the view's default editor.
                switch (smartColumn.ColumnType)
                {
                    case ColumnType.MemoEdit:
                        editor = new RepositoryItemMemoEdit()
                        {
                            ReadOnly = false,
                            AutoHeight = true,
                            Appearance =
                            {
                                TextOptions =
                                {
                                    WordWrap = WordWrap.NoWrap
                                }
                            },
                            WordWrap = true
                        };
                        break;
                    case ColumnType.Combobox:
                        editor = new RepositoryItemComboBox()
                        {
                            ReadOnly = false,
                            AutoHeight = true
                        };
                        break;
                    case ColumnType.Image:
                        editor = new RepositoryItemPictureEdit()
                        {
                            ReadOnly = false,
                            AutoHeight = true
                        };
                        break;
                    case ColumnType.Checkbox:
                        // The check box uses the user-defined style and allows no third, greyed
                        // state.
                        editor = new RepositoryItemCheckEdit()
                        {
                            ReadOnly = false,
                            AutoHeight = true,
                            CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined,
                            AllowGrayed = false
                        };
                        break;
                    case ColumnType.DateTime:
                        // The definition's Mask is both the input mask and the display format of
                        // the date editor.
                        editor = new RepositoryItemDateEdit()
                        {
                            Mask =
                            {
                                EditMask = smartColumn.Mask,
                                UseMaskAsDisplayFormat = true
                            }
                        };
                        break;
                    case ColumnType.None:
                        break;
                }

                if (editor != null)
                {
                    // Registering the editor in the control's repository lets the control manage
                    // it alongside the column.
                    _selectedView.GridControl.RepositoryItems.Add(editor);

                    switch (SmartGridViewType)
                    {
                        case EnumSmartGridViewType.Card:
                        case EnumSmartGridViewType.Tile:
                            break;
                        default:
                            // RowAutoHeight is reapplied for gridView1 so that rows with these
                            // editors can grow; card and tile views are left alone.
                            gridView1.OptionsView.RowAutoHeight = true;
                            break;
                    }

                    gridColumn.ColumnEdit = editor;
                }

                if (SmartGridViewType == EnumSmartGridViewType.Tile)
                {
                    // Each element shows the column's field, in the definition's font; UseFont
                    // decides whether that font overrides the tile's appearance.
                    var element = new TileViewItemElement
                    {
                        Text = gridColumn.FieldName,
                        Column = gridColumn,
                        Appearance =
                                {
                                    Normal =
                                    {
                                        Font =
                                            new Font(smartColumn.FontName,smartColumn.FontSize,smartColumn.FontStyle),
                                        Options =
                                        {
                                            UseFont = smartColumn.UseFont
                                        }
                                    }
                                }
                    };
                    // if display is an image then format it.
                    if (smartColumn.ColumnType == ColumnType.Image)
                    {
                        // Image columns show the definition's static image, centred and without
                        // text; tileView1_ItemCustomize may replace it per tile.
                        element.Image = smartColumn.Image;
                        element.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
                        element.TextVisible = false;
                        element.ImageVisible = true;
                    }
                    else { 
                        element.TextAlignment = smartColumn.TileTextElementAlignment;
                        element.ImageVisible  = false;
                        element.TextVisible   = true;
                    }
                    
                    // Elements are added in Columns order; tileView1_ItemCustomize reaches the
                    // image element by its index in this order.
                    tileView1.TileTemplate.Add(element);
                    
                }
            }

            _columnsCreated = true;
        }

        // --------------------------------------------------------------------------------
        private void column_SortOrderChanged(object Sender, EventArgs e)
        {
            // Reacts only when the sender is a SmartColumn; other senders are ignored.
            var column = Sender as SmartColumn;
            if (column != null)
            {
                // The grid column is looked up by key in the current view. If that view has no
                // column with this key, nothing is changed.
                var gridColumn = FindGridColumn(column.ColumnKey);
                if (gridColumn != null)
                {
                    gridColumn.SortOrder = column.SortOrder;
                }
            }
        }

        // --------------------------------------------------------------------------------
        public void SetEditMode(bool Value)
        {
            // Sets Editable on the active view. On gridView1 it also switches editing to the
            // edit-form popup and discards pending edits when the focused row changes. It then
            // opens or closes the editor on the focused cell.
            _selectedView.OptionsBehavior.Editable = Value;
            switch (SmartGridViewType)
            {
                case EnumSmartGridViewType.Card:
                case EnumSmartGridViewType.Tile:
                    break;
                default:
                    gridView1.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.EditForm;
                    gridView1.OptionsEditForm.ActionOnModifiedRowChange = DevExpress.XtraGrid.Views.Grid.EditFormModifiedAction.Cancel;
                    break;
            }

            if (Value)
            {
                _selectedView.ShowEditor();
                return;
            }

            _selectedView.HideEditor();
        }

        // --------------------------------------------------------------------------------
        protected override void OnLoad(EventArgs e)
        {
            // In the designer columns are built on load so they appear at design time; at run time
            // they wait for the first bind. SetScreen runs after base.OnLoad, so it also sees what
            // Load handlers set.
            if (DesignMode && !_columnsCreated)
            {
                CreateColumns();
            }
            base.OnLoad(e);
            SetScreen();
        }

        // --------------------------------------------------------------------------------
        private void BindDataSource()
        {
            // Nothing is bound in the designer.
            if (DesignMode) return;

            // The control is detached from the old list first, so it never shows the old rows
            // against rebuilt columns.
            dataGridControl1.DataSource = null;

            if (!_columnsCreated) CreateColumns();

            _dataManager = null;
            if (DataSource != null)
            {
                // The form's BindingContext supplies a CurrencyManager for the internal list.
                _dataManager = (System.Windows.Forms.CurrencyManager)BindingContext[DataSource];
                _properties = _dataManager.GetItemProperties();
                // _isLoading suppresses ObjectsSelected while the rows are being bound.
                _isLoading = true;
                CreateRows();
                _isLoading = false;

                // Both branches report selection. ClearSelection empties the view's default
                // selection and then raises ObjectsSelected with nothing in it; with
                // AllowDefaultSelection the grid's own initial selection is kept and reported.
                if (!AllowDefaultSelection)
                {
                    ClearSelection();
                }
                else
                {
                    RaiseObjectsSelected();
                }
            }
        }
        #endregion Business & Data Access Logic

        #region Find
        // --------------------------------------------------------------------------------
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SearchText
        {
            get
            {
                // Reads and writes gridView1's find filter, whichever view is active.
                return gridView1.FindFilterText;
            }

            set
            {
                gridView1.FindFilterText = value;
            }
        }
        #endregion Find

        #region Data

        // -------------------------------------------------------------------------
        public bool HasRow(object DataItem)
        {
            var result = false;

            if (_dataSource != null)
            {
                // Uses the list's Contains, so the match is by Equals on the stored items; with no
                // data the result is false.
                result = _dataSource.Contains(DataItem);
            }

            return result;
        }

        // --------------------------------------------------------------------------------
        public void AddRange(IEnumerable<object> DataItems)
        {
            // The input is copied to a list first, and each item then goes through AddRow on its
            // own, so rebinding, refresh and CacheInvalidated happen once per item.
            DataItems
                .ToList()
                .ForEach((item) =>
                {
                    AddRow(item);
                });
        }

        // --------------------------------------------------------------------------------
        public void AddRow(object DataItem)
        {
            // _isLoading stays true for the whole add, so the rebind below raises no
            // ObjectsSelected.
            _isLoading = true;
            if (!_columnsCreated)
            {
                CreateColumns();
            }



            // Its possible to change from a null data item collection
            if (_dataSource == null)
            {
                _dataSource = new List<object>();                
            }

            // Untyped collections in .NET suck!
            // This ugly code is really the only way to get around it
            // Yes, we could make the DataSource have a restrictive data type,
            // However, we want the grid to be able to support binding to both an 
            // actual EntityCollection, as well as an ArrayList collection or any
            // other type of collection at design-time, should the programmer so desire.
            if (_dataSource != null)
            {
                // This cast succeeds because _dataSource is always a List<object> by this point.
                var dataSource = (IList)_dataSource;

                if (PrependNewRow)
                {
                    dataSource.Insert(0, DataItem);
                }
                else
                {
                    dataSource.Add(DataItem);
                }
                
            }

            // Reassigning the same list to the control makes it pick up the new item, and
            // RefreshData reloads the view; no ObjectsSelected is raised for the new row.
            CreateRows();

            _selectedView.RefreshData();

            _isLoading = false;

            OnCacheInvalidated(new CacheInvalidatedEventArgs(DataItem));
        }

        // --------------------------------------------------------------------------------
        public void RemoveRange(IEnumerable<object> DataItems)
        {
            // Untyped collections in .NET suck!
            // This ugly code is really the only way to get around it
            // Yes, we could make the DataSource have a restrictive data type,
            // However, we want the grid to be able to support binding to both an 
            // actual EntityCollection, as well as an ArrayList collection or any
            // other type of collection at design-time, should the programmer so desire.
            if (_dataSource != null)
            {
                // Each item is handled on its own: its row is deleted from the view if found, the
                // item is removed from the list, and ObjectRemoved and CacheInvalidated are
                // raised. After the loop one ObjectsSelected reports what is left selected, even
                // when there is no data.
                foreach (var item in DataItems)
                {
                    // The handle must be found before the list removal, because the lookup uses
                    // the item's index in _dataSource.
                    var rowId = FindRowIdByDataItem(item);
                    // Only non-negative handles, that is data rows, are deleted through the view.
                    if (rowId > -1)
                    {
                        _selectedView.DeleteRow(rowId);
                    }

                    ((IList)_dataSource).Remove(item);

                    OnObjectRemoved(new ObjectSelectedEventArgs(item));

                    OnCacheInvalidated(new CacheInvalidatedEventArgs(item));
                }
            }

            RaiseObjectsSelected();
        }

        // --------------------------------------------------------------------------------
        public void RemoveRow(object DataItem)
        {
            // Untyped collections in .NET suck!
            // This ugly code is really the only way to get around it
            // Yes, we could make the DataSource have a restrictive data type,
            // However, we want the grid to be able to support binding to both an 
            // actual EntityCollection, as well as an ArrayList collection or any
            // other type of collection at design-time, should the programmer so desire.
            if (_dataSource != null)
            {
                // Same steps as RemoveRange for one item, without the closing ObjectsSelected.
                var rowId = FindRowIdByDataItem(DataItem);
                if (rowId > -1)
                {
                    _selectedView.DeleteRow(rowId);
                }

                ((IList)_dataSource).Remove(DataItem);

                OnObjectRemoved(new ObjectSelectedEventArgs(DataItem));

                // Moves focus to the next row after the deletion.
                _selectedView.MoveNext();

                OnCacheInvalidated(new CacheInvalidatedEventArgs(DataItem));
            }
        }

        // --------------------------------------------------------------------------------
        public void RefreshRow(object DataItem)
        {
            // Null items are ignored; the row handle is resolved here and the work is done by the
            // overload below.
            if (DataItem != null)
            {
                var rowId = FindRowIdByDataItem(DataItem);
                RefreshRow(rowId, DataItem);
            }
        }

        // --------------------------------------------------------------------------------
        public void RefreshRows()
        {
            // Repaints the currently selected rows.
            RefreshRows(GetSelectedRows());
        }

        // --------------------------------------------------------------------------------
        public void RefreshRows(IEnumerable<object> Rows)
        {
            // Only repaints the matching rows of the active view; it does not raise
            // CellDataBinding or any selection events. The input is copied with ToArray before the
            // loop.
            if (_dataSource != null)
            {
                foreach (var item in Rows.ToArray())
                {
                    if (item != null)
                    {
                        var rowId = FindRowIdByDataItem(item);
                        _selectedView.RefreshRow(rowId);
                    }
                }
            }
        }

        // --------------------------------------------------------------------------------
        public void RefreshRow(int RowId, object DataItem)
        {
            // For each definition the value is recomputed (handler or reflection), the column's
            // visibility and alignment are reset, and the value is written into the cell. The row
            // is then focused and selected and, unless events are suspended, reported. Cell
            // alignment Default is derived from the value: an Int32 gives Far, while a string or
            // null gives Near.
            if (DataItem != null)
            {
                // A handle of -1, which FindRowIdByDataItem returns for a null item, skips the
                // whole update.
                if (RowId != -1)
                {
                    for (int i = 0; i < _columns.Count; i++)
                    {
                        var smartColumn = _columns[i];

                        var args = new CellDataBindingEventArgs(DataItem, smartColumn);
                        OnCellDataBinding(args);
                        object result = null;
                        if (args.BindDisplayResultInstead)
                        {
                            result = args.DisplayResult;
                        }
                        else
                        {
                            result = GetObjectPropertyValue(smartColumn.FieldName, DataItem);
                        }

                        // Every definition needs a matching view column in the active view, as
                        // CreateColumns makes; otherwise column is null and the next line throws.
                        var column = FindGridColumn(smartColumn.ColumnKey);
                        column.Visible = smartColumn.Visible;
                        var alignment = smartColumn.CellAlignment;
                        if (smartColumn.CellAlignment == HorzAlignment.Default)
                        {
                            alignment = GetDefaultAlignment(result);
                        }
                        column.AppearanceCell.TextOptions.HAlignment = alignment;

                        if (smartColumn.HeaderAlignment == HorzAlignment.Default)
                        {
                            alignment = smartColumn.HeaderAlignment;
                        }
                        column.AppearanceHeader.TextOptions.HAlignment = alignment;

                        // Images go through gridView1, whatever view is current. Everything else
                        // is set unformatted on the selected view by field name; FormatValue still
                        // runs so the column's IsNumeric is recorded.
                        if (smartColumn.ColumnType == ColumnType.Image)
                        {
                            gridView1.SetRowCellValue(RowId, column, result as Image);
                        }
                        else
                        {
                        FormatValue(result, smartColumn);
                        
                        _selectedView.SetRowCellValue(RowId, smartColumn.FieldName, result);                            
                        }


                    }

                    // Scrolling the row into view is done only on gridView1.
                    if (SmartGridViewType == EnumSmartGridViewType.Detail)
                    {
                        gridView1.MakeRowVisible(RowId);
                    }

                    // The row is added to the selection without clearing it first, so with
                    // multi-select on a refresh adds to what is already selected.
                    _selectedView.FocusedRowHandle = RowId;
                    _selectedView.SelectRow(RowId);

                    if (!_eventsSuspended)
                    {
                        OnObjectsSelected(new ObjectsSelectedEventArgs(GetSelectedRows()));

                        OnCacheInvalidated(new CacheInvalidatedEventArgs(DataItem));
                    }
                }
            }
        }

        private void gridView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            // Group and other special rows have negative handles and are skipped, as are all rows
            // while events are suspended.
            if (!_eventsSuspended && e.RowHandle > -1)
            {
                object dataItem = _selectedView.GetRow(e.RowHandle);

                OnRowBinding(new RowBindingEventArgs(dataItem, e.Appearance, e.HighPriority));

                // The highlight is applied after RowBinding, so it overrides the handler's back
                // colour; HighPriority makes it win over the view's even-row appearance.
                if (HighlightedRows.Contains(dataItem))
                {
                    e.Appearance.BackColor = Color.Yellow;
                    e.HighPriority = true;
                }
            }
        }

        // --------------------------------------------------------------------------------
        public void SuspendEvents()
        {
            // BeginUpdate stops the view repainting until EndUpdate; each SuspendEvents needs a
            // matching ResumeEvents, because these calls nest.
            _eventsSuspended = true;
            _selectedView.BeginUpdate();
        }

        // --------------------------------------------------------------------------------
        public void ResumeEvents(bool PerformRefresh)
        {
            // Clears the flag and ends the view update, which lets the view repaint.
            _eventsSuspended = false;
            _selectedView.EndUpdate();
        }

        // --------------------------------------------------------------------------------
        public bool SelectRows(IEnumerable<object> DataItems)
        {
            // Clears the selection, then focuses and selects each item that is found. With
            // multi-select on all of them stay selected; with it off the last found item ends up
            // focused. ObjectsSelected reports the requested items, found or not, and the method
            // always returns true.
            var result = true;

            _selectedView.ClearSelection();

            DataItems.ToList().ForEach(item =>
            {
                var rowId = FindRowIdByDataItem(item);
                if (rowId > -1)
                {
                    _selectedView.FocusedRowHandle = rowId;
                    _selectedView.SelectRow(rowId);

                    if (SmartGridViewType == EnumSmartGridViewType.Detail)
                    {
                        gridView1.MakeRowVisible(rowId);
                    }
                }
            });

            OnObjectsSelected(new ObjectsSelectedEventArgs(DataItems.ToArray()));

            return result;
        }

        // --------------------------------------------------------------------------------
        public bool SelectRow(object DataItem)
        {
            // Returns false and leaves the selection untouched when the item is not in the list;
            // otherwise it makes the item the only selected row and reports it.
            var rowId = FindRowIdByDataItem(DataItem);
            if (rowId > -1)
            {
                _selectedView.ClearSelection();
                _selectedView.FocusedRowHandle = rowId;
                _selectedView.SelectRow(rowId);

                if (SmartGridViewType == EnumSmartGridViewType.Detail)
                {
                    gridView1.MakeRowVisible(rowId);
                }

                OnObjectsSelected(new ObjectsSelectedEventArgs(new object[] { DataItem }));

                return true;
            }

            return false;
        }

        // --------------------------------------------------------------------------------
        public object GetAdjacentRow(object DataItem, bool Forward = true)
        {
            // Navigation always goes through gridView1, whichever view is active. At either end,
            // or when the neighbour is a group row (negative handle), the result is null.
            object result = null;
            var rowId = FindRowIdByDataItem(DataItem);

            if (Forward)
            {
                rowId = gridView1.GetNextVisibleRow(rowId);
            }
            else
            {
                rowId = gridView1.GetPrevVisibleRow(rowId);
            }

            if (rowId > -1)
            {
                result = gridView1.GetRow(rowId);
            }

            return result;
        }

        // --------------------------------------------------------------------------------
        private int FindRowIdByDataItem(object DataItem)
        {
            // Data must be bound: with _dataSource null, the IndexOf call throws
            // NullReferenceException. A null item returns -1 without touching the list.
            var rowId = -1;

            if (DataItem != null)
            {
                var row = ((IList)_dataSource).IndexOf(DataItem);
                // Turns the item's list position into the active view's row handle; handles follow
                // the view's sort and filter, so they can differ from list positions.
                rowId = _selectedView.GetRowHandle(row);
            }

            return rowId;
        }

        // --------------------------------------------------------------------------------
        private void CreateRows()
        {
            // Columns are built before binding, so the view binds against the SmartColumn layout.
            if (!_columnsCreated) CreateColumns();

            dataGridControl1.DataSource = _dataSource;
        }

        // --------------------------------------------------------------------------------
        private object CompileDataSource()
        {
            // Builds one ExpandoObject per non-null item, holding each column's formatted value
            // under its FieldName. When two columns share a FieldName the later one overwrites the
            // earlier. If there is no data, an empty list is created and stored in _dataSource.
            List<object> result = new List<object>();

            // Untyped collections in .NET suck!
            // This ugly code is really the only way to get around it
            // Yes, we could make the DataSource have a restrictive data type,
            // However, we want the grid to be able to support binding to both an 
            // actual EntityCollection, as well as an ArrayList collection or any
            // other type of collection at design-time, should the programmer so desire.
            if (_dataSource == null) { _dataSource = new List<object>(); }
            {
                object cellValue = null;

                // Here we have to remember that we are creating ExpandoObjects,
                // so we over write binding to those objects. E.g. Bind to Expando,
                // not what it references!
                foreach (var item in _dataSource)
                {
                    if (item != null)
                    {
                        dynamic gridRow = new ExpandoObject();

                        var dynamicDictionary = gridRow as IDictionary<string, object>;

                        foreach (var column in _columns)
                        {
                            object result1 = null;
                            var args = new CellDataBindingEventArgs(item, column);
                            OnCellDataBinding(args);
                            result1 = (args.BindDisplayResultInstead) ? args.DisplayResult : GetObjectPropertyValue(column.FieldName, item);

                            // FormatValue also records on the definition, once, whether the column
                            // holds numeric values.
                            cellValue = FormatValue(result1, column);

                            dynamicDictionary[column.FieldName] = cellValue;
                        }

                        // The source item is kept under a fixed key, so each ExpandoObject can be
                        // mapped back to the item it came from.
                        dynamicDictionary["INTERNAL_DATAITEM"] = item;

                        result.Add(gridRow);
                    }
                }
            }

            return result;
        }

        // --------------------------------------------------------------------------------
        internal object GetCellValue(object DataItem, SmartColumn SmartColumn)
        {
            // Applies the same rule as the display paths: DisplayResult when the handler sets
            // BindDisplayResultInstead, otherwise the reflected value of FieldName.
            var args = new CellDataBindingEventArgs(DataItem, SmartColumn);
            OnCellDataBinding(args);
            if (!args.BindDisplayResultInstead)
            {
                return GetObjectPropertyValue(SmartColumn.FieldName, DataItem);
            }
            else
            {
                return args.DisplayResult;
            }
        }

        // --------------------------------------------------------------------------------
        internal HorzAlignment GetDefaultAlignment(object CellValue)
        {
            // Far alignment for DateTime, Int16, Int32, Int64, decimal, float and double, matched
            // by exact runtime type; null and every other type, such as byte, bool or string, give
            // Near.
            HorzAlignment result = HorzAlignment.Near;
            if (CellValue != null)
            {
                var type = CellValue.GetType();
                if (type == typeof(DateTime))
                {
                    result = HorzAlignment.Far;
                }
                else if (type == typeof(Int16) || type == typeof(Int32) || type == typeof(Int64))
                {
                    result = HorzAlignment.Far;
                }
                else if (type == typeof(decimal) || type == typeof(float) || type == typeof(double))
                {
                    result = HorzAlignment.Far;
                }
            }
            return result;
        }

        // --------------------------------------------------------------------------------
        internal object FormatValue(object CellValue, SmartColumn Column)
        {
            // Returns the value ready for a cell and, on the first non-null value only, records
            // IsNumeric on the definition; later values never change it, and null leaves both the
            // result and IsNumeric null. A DateTime counts as numeric and becomes a string in a
            // pattern picked from DateTimeFormat.
            object result = null;
            if (CellValue != null)
            {
                var type = CellValue.GetType();

                if (type == typeof(DateTime))
                {
                    if (!Column.IsNumeric.HasValue) { Column.IsNumeric = true; }

                    var format = "yyyy-MM-dd";

                    // The checks run from most to least detailed, and the first match wins. Date
                    // with MilliSeconds gives six fractional digits. Date with Minutes, or Date
                    // with Time alone, gives minute precision. Seconds alone gives "HH:mm:ss".
                    // With no matching flag, including Time alone, the date-only pattern from
                    // above is kept.
                    if (Column.DateTimeFormat.HasFlag(EnumDateTimeFormat.Date) && Column.DateTimeFormat.HasFlag(EnumDateTimeFormat.MilliSeconds))
                    {
                        format = "yyyy-MM-dd HH:mm:ss:ffffff";
                    }
                    else if (Column.DateTimeFormat.HasFlag(EnumDateTimeFormat.Date) && Column.DateTimeFormat.HasFlag(EnumDateTimeFormat.Time) && Column.DateTimeFormat.HasFlag(EnumDateTimeFormat.Seconds))
                    {
                        format = "yyyy-MM-dd HH:mm:ss";
                    }
                    else if (Column.DateTimeFormat.HasFlag(EnumDateTimeFormat.Date) && Column.DateTimeFormat.HasFlag(EnumDateTimeFormat.Seconds))
                    {
                        format = "yyyy-MM-dd HH:mm:ss";
                    }
                    else if (Column.DateTimeFormat.HasFlag(EnumDateTimeFormat.Date) && Column.DateTimeFormat.HasFlag(EnumDateTimeFormat.Minutes))
                    {
                        format = "yyyy-MM-dd HH:mm";
                    }
                    else if (Column.DateTimeFormat.HasFlag(EnumDateTimeFormat.Date) && Column.DateTimeFormat.HasFlag(EnumDateTimeFormat.Time))
                    {
                        format = "yyyy-MM-dd HH:mm";
                    }
                    else if (Column.DateTimeFormat.HasFlag(EnumDateTimeFormat.Date))
                    {
                        format = "yyyy-MM-dd";
                    }
                    else if (Column.DateTimeFormat.HasFlag(EnumDateTimeFormat.MilliSeconds))
                    {
                        format = "HH:mm:ss:ffffff";
                    }
                    else if (Column.DateTimeFormat.HasFlag(EnumDateTimeFormat.Seconds))
                    {
                        format = "HH:mm:ss";
                    }
                    else if (Column.DateTimeFormat.HasFlag(EnumDateTimeFormat.Minutes))
                    {
                        format = "HH:mm";
                    }

                    result = ((DateTime)CellValue).ToString(format);
                }
                else if (type == typeof(Int16) || type == typeof(Int32) || type == typeof(Int64))
                {
                    if (!Column.IsNumeric.HasValue) { Column.IsNumeric = true; }
                    result = CellValue;
                }
                else if (type == typeof(decimal) || type == typeof(float) || type == typeof(double))
                {
                    if (!Column.IsNumeric.HasValue) { Column.IsNumeric = true; }
                    result = CellValue;
                }
                else if (type == typeof(System.Drawing.Image) || type == typeof(System.Drawing.Bitmap))
                {
                    // Values whose runtime type is exactly Bitmap or Image pass through unchanged
                    // as images and mark the column as non-numeric.
                    if (!Column.IsNumeric.HasValue) { Column.IsNumeric = false; }
                    result = CellValue;
                }
                else
                {
                    // Any other type becomes its ToString text and marks the column as
                    // non-numeric; for example the bool true becomes "True" and the byte 5 becomes
                    // "5".
                    if (!Column.IsNumeric.HasValue) { Column.IsNumeric = false; }
                    result = CellValue.ToString();
                }
            }
            return result;
        }

        // --------------------------------------------------------------------------------
        private void RaiseObjectsSelected()
        {
            // Suppressed while loading; otherwise it reports every selected item of the active
            // view.
            if (!_isLoading)
            {
                OnObjectsSelected(new ObjectsSelectedEventArgs(GetSelectedRows()));
            }
        }

        // --------------------------------------------------------------------------------
        private void RaiseObjectSelected()
        {
            {
                // Only the first selected handle is used. Nothing is raised when no row is
                // selected or when that handle has no data item.
                var rowIds = _selectedView.GetSelectedRows();
                if (rowIds.Length > 0)
                {
                    var dataItem = _selectedView.GetRow(rowIds[0]);
                    if (dataItem != null)
                    {
                        OnObjectSelected(new ObjectSelectedEventArgs(dataItem));
                    }
                }
            }
        }

        #endregion Data

        #region Event Handlers

        // --------------------------------------------------------------------------------
        private void gridView1_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            // The view raises this only for columns whose SortMode is Custom, which CreateColumns
            // copies from the definition. If the handler leaves Handled false, the view's default
            // comparison applies.
            var column = FindColumn(e.Column.Name);
            if (column != null)
            {
                var item1 = e.RowObject1;
                var item2 = e.RowObject2;

                CustomSortEventArgs args = new CustomSortEventArgs(item1, item2, column, e.SortOrder);
                OnCustomSort(args);

                if (args.Handled)
                {
                    e.Result = args.ComparisonResult;
                    e.Handled = args.Handled;
                }
            }
        }

        // --------------------------------------------------------------------------------
        void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Used only when multi-select is off. Created is checked because BeginInvoke needs a
            // window handle. Deferring the report lets the view finish updating its selection
            // before GetSelectedRows reads it.
            if (Created && !AllowMultiSelect)
            {
                // ClearSelection forces MultiSelect on. Once a real row is focused, this puts it
                // back to AllowMultiSelect, which is off here.
                if (_selectedView.FocusedRowHandle != INVALID_ROW_HANDLE && _selectedView.OptionsSelection.MultiSelect)
                {
                    _selectedView.OptionsSelection.MultiSelect = _allowMultiSelect;
                }

                BeginInvoke((MethodInvoker)(() => { RaiseObjectsSelected(); }));
            }
        }

        void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Used only when multi-select is on. The report is deferred in the same way, so one
            // click yields one ObjectsSelected after the selection has settled.
            if (Created && AllowMultiSelect)
            {
                if (_selectedView.FocusedRowHandle != INVALID_ROW_HANDLE && _selectedView.OptionsSelection.MultiSelect)
                {
                    _selectedView.OptionsSelection.MultiSelect = _allowMultiSelect;
                }

                BeginInvoke((MethodInvoker)(() => { RaiseObjectsSelected(); }));
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // A double-click reports the single first selected item through ObjectSelected.
            RaiseObjectSelected();
        }

        void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                RaiseObjectSelected();
            }
        }

        private void tileView1_ItemClick(object sender, TileViewItemClickEventArgs e)
        {
            // A tile click reports the first selected item, as double-click and Enter do in the
            // grid view.
            RaiseObjectSelected();
        }

        private void tileView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                RaiseObjectSelected();
            }
        }

        #endregion Event Handlers

        protected override void OnResize(EventArgs e)
        {
            // SetScreen runs after the base resize, so the toolbar is laid out against the new
            // width.
            base.OnResize(e);

            SetScreen();
        }

        // --------------------------------------------------------------------------------
        public object[] GetRows()
        {
            // Returns a new array in list order (insertion or prepend order), not the view's
            // sorted order; with no data it is empty.
            var result = new List<object>();

            if (_dataSource != null)
            {
                foreach (var item in _dataSource)
                {
                    result.Add(item);
                }
            }

            return result.ToArray();
        }

        // --------------------------------------------------------------------------------
        public object[] GetSelectedRows()
        {
            // Resolves the active view's selected handles to data items, in the order the view
            // returns them.
            var result = new List<object>();

            foreach (var id in _selectedView.GetSelectedRows())
            {
                result.Add(_selectedView.GetRow(id));
            }

            return result.ToArray();
        }

        // --------------------------------------------------------------------------------
        private void btnInvertSelection_Click(object sender, EventArgs e)
        {
            // Remembers the current selection, selects everything, then toggles each remembered
            // row. Example: five rows with 1 and 3 selected become all five selected, then 0, 2
            // and 4.
            if (AllowMultiSelect)
            {
                int[] selectedIds = _selectedView.GetSelectedRows();
                _selectedView.SelectAll();
                foreach (var id in selectedIds)
                {
                    _selectedView.InvertRowSelection(id);
                }
            }
        }

        // --------------------------------------------------------------------------------
        private void btnClearSelection_Click(object sender, EventArgs e)
        {
            if (AllowMultiSelect)
            {
                // Clear goes through ClearSelection, so ObjectsSelected is raised straight away
                // with an empty selection.
                ClearSelection();
            }
        }

        public void ClearSelection()
        {
            // MultiSelect is turned on first so that clearing leaves no row selected, since in
            // single-select mode the focused row counts as selected. The focus and selection
            // handlers later set it back to AllowMultiSelect.
            _selectedView.OptionsSelection.MultiSelect = true;
            _selectedView.ClearSelection();
            RaiseObjectsSelected();
        }

        // --------------------------------------------------------------------------------
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            if (AllowMultiSelect)
            {
                // No event is raised here; in multi-select mode the deferred SelectionChanged
                // handler reports the new selection.
                _selectedView.SelectAll();
            }
        }

        // --------------------------------------------------------------------------------
        private void btnExport_Click(object sender, EventArgs e)
        {
            // The ExportClick handlers run before the report is created, and any exception from
            // them, the report or the preview is shown to the user rather than passed on.
            try
            {
                var args = new ExportClickEventArgs();
                OnExportClick(args);

                var report = new SmartGridReport(this, args.ReportHeader, args.IncludeColumnHeaders);
                report.ShowPreview();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(ParentForm, ex, "Error Exporting Data...");
            }
        }

        public SmartColumn GetDataRowIdentifierColumn()
        {
            // Returns the first definition flagged IsRowIdentifier, or null; CSV import uses it to
            // match lines to existing items.
            foreach (var col in _columns)
            {
                if (col.IsRowIdentifier)
                {
                    return col;
                }
            }

            return null;
        }

        // --------------------------------------------------------------------------------
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Reads the chosen file as comma-separated fields, line by line. Numbering starts at
            // 0, and the first line is processed like any other. A line whose identifier cell
            // equals an existing item's identifier text updates that item; other lines become new
            // items only if a DataRowImporting handler supplies one.
            try
            {
                var dialog = new OpenFileDialog()
                {
                    AddExtension = true,
                    CheckPathExists = true,
                    DefaultExt = "csv",
                    Filter = @"Comma Seperated Values (*.csv)|*.csv|All Files (*.*)|*.*",
                    FilterIndex = 1,
                    ShowHelp = false,
                    SupportMultiDottedExtensions = true,
                    Title = @"Import from CSV File",
                    ValidateNames = true
                };

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var fileName = dialog.FileName.Trim();
                    // A blank name or a file that no longer exists ends the import without a
                    // message.
                    if (fileName.Length > 0 && File.Exists(fileName))
                    {

                        var parser = new TextFieldParser(fileName) { TextFieldType = FieldType.Delimited };
                                parser.SetDelimiters(",");
                        // Starts at -1 so that the first line read is numbered 0.
                        var lineNumber = -1;

                        while (!parser.EndOfData)
                        {
                            try
                            {
                                lineNumber++;
                                    var cells = parser.ReadFields().ToList();

                                // Try search for existing data item based upon the column that has the
                                // IsRowIdentifier flag set to true, if there is no flagged column,
                                // we simply create a new data row object.
                                var idColumn = GetDataRowIdentifierColumn();

                                // Rows are re-read for each line, so items added by earlier lines
                                // can be matched by later ones.
                                var rows = GetRows();
                                object dataItem = null;

                                if (idColumn != null)
                                {
                                    // Get the value of the cell
                                    var cellValue = cells[_columns.IndexOf(idColumn)].Trim();
                                    // An empty identifier cell never matches, so such lines are
                                    // treated as new.
                                    if (cellValue.Length > 0)
                                    {
                                        foreach (var row in rows)
                                        {
                                            if (row != null)
                                            {
                                                // The stored value goes through interpolation and
                                                // Trim, and the comparison is an exact,
                                                // case-sensitive string match; an int 42 matches the
                                                // cell "42", and a null value never matches.
                                                var value = $"{GetObjectPropertyValue(idColumn.FieldName, row)}".Trim();
                                                if (value.Length > 0 && value == cellValue)
                                                {
                                                    dataItem = row;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }                                                                     

                                var args = new DataRowImportingEventArgs(lineNumber, cells, dataItem);
                                OnDataRowImporting(args);

                                // A handler that sets IsHandled takes over the line completely;
                                // nothing below runs for it.
                                if (!args.IsHandled)
                                {
                                    var isAddRow = false;

                                    if (dataItem == null)
                                    {
                                        // With no match, the new item must come from the handler's
                                        // DataItem; if that stays null, the line is dropped
                                        // without a message.
                                        dataItem = args.DataItem;

                                        // A little hack to be able to call the correct
                                        // method below when the data row has been created.
                                        isAddRow = true;
                                    }

                                    if (dataItem != null)
                                    {
                                        // Cells are matched to definitions by position, so the
                                        // file's column order must follow Columns. The identifier
                                        // column is never written, not even on new items. A line
                                        // with fewer cells than columns throws and ends the whole
                                        // import through the outer catch.
                                        foreach (var column in _columns)
                                        {
                                            if (!column.IsRowIdentifier)
                                            {
                                                var cellValue = cells[_columns.IndexOf(column)].Trim();
                                                SetObjectPropertyValue(column.FieldName, dataItem, cellValue);
                                            }
                                        }

                                        // New items go through AddRow, which rebinds the grid;
                                        // matched items go through RefreshRow, which re-reads
                                        // values, focuses and selects the row.
                                        if (isAddRow)
                                        {
                                            AddRow(dataItem);
                                        }
                                        else
                                        {
                                            RefreshRow(dataItem);
                                        }
                                    }
                                }
                                
                            }
                            catch (MalformedLineException ex)
                            {

                                // Only a malformed line is skipped here; the loop goes on with the
                                // next line.
                                WinUtil.ShowErrorMessage(ParentForm,"Skipping data row",ex, "Error in Data Import");
                            }


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure, including a converter that cannot parse a cell, ends the rest
                // of the import after one message.
                WinUtil.ShowErrorMessage(ParentForm, ex, "Error Importing Data");
            }
        }

        /// <summary>
        /// Walks a dotted path to the last property and converts the text with that property type's
        /// TypeConverter. Example: "Owner.Age" with "42" first reads Owner, leaving "Age"; since no
        /// dot remains, Age is looked up on the Owner object and its int converter yields 42. A
        /// one-segment name such as "Year" uses the Year property itself. It returns null when the
        /// object, a segment or the target property is missing; text the converter cannot parse
        /// throws.
        /// </summary>
        public static object ConvertDataItemValue(string FieldName, object DataObject,string DataItemValue)
        {
            var obj = DataObject;
            var fieldPath = FieldName;
            object convertedValue = null;

            if (obj != null)
            {
                PropertyInfo prop = null;
                while (obj != null && !string.IsNullOrEmpty(fieldPath))
                {
                    // The first segment is taken and removed from fieldPath along with its dot;
                    // "A.B.C" leaves "B.C".
                    var propName = fieldPath.Split('.')[0];
                    prop = obj.GetType().GetProperty(propName);
                    fieldPath = fieldPath.Substring(propName.Length);

                    if (fieldPath.StartsWith(".")) { fieldPath = fieldPath.Substring(1); }

                    // A missing or unreadable segment leaves obj unchanged for the next step.
                    if (prop != null && prop.CanRead)
                    {
                        obj = prop.GetValue(obj, null);                        
                    }

                    // Once at most one segment remains, the target is chosen: the property just
                    // read when the path is used up, or else the last segment on the current
                    // object. The loop ends here either way.
                    if (!fieldPath.Contains(".")){

                        var targetProperty = fieldPath.Length == 0 ? prop : obj?.GetType().GetProperty(fieldPath);
                        if (targetProperty != null)
                        {
                            TypeConverter converter = TypeDescriptor.GetConverter(targetProperty.PropertyType);
                            convertedValue = converter.ConvertFromString(DataItemValue);
                        }

                        break;                        
                    }                    
                }
            }

            return convertedValue;
        }

        // --------------------------------------------------------------------------------
        public static object GetObjectPropertyValue(string FieldName, object DataObject)
        {
            // Reads a dotted path one property at a time; "Owner.Name" returns the Name of the
            // item's Owner. A null along the way returns null, and an empty FieldName returns the
            // item itself. A segment that names no property leaves obj unchanged and the walk
            // moves on, so for a single unknown name the data item itself is returned.
            var obj = DataObject;
            var fieldPath = FieldName;

            while (obj != null && !string.IsNullOrEmpty(fieldPath))
            {
                var propName = fieldPath.Split('.')[0];
                var prop = obj.GetType().GetProperty(propName);
                fieldPath = fieldPath.Substring(propName.Length);

                if (fieldPath.StartsWith(".")) { fieldPath = fieldPath.Substring(1); }

                if (prop != null)
                {
                    obj = prop.GetValue(obj, null);
                }
            }

            return obj;
        }

        // --------------------------------------------------------------------------------
        private void SetObjectPropertyValue(string FieldName, object DataObject, string Value)
        {
            // Converts the text to the target property's type first and then writes the result
            // with the overload below.
            object cellValue = ConvertDataItemValue(FieldName, DataObject, Value);

            SetObjectPropertyValue(FieldName, DataObject, cellValue);
        }

        /// <summary>
        /// Walks to the object that owns the last segment and writes the value there. Each segment
        /// before the last must name an existing property, or prop is null when its value is read.
        /// A null object along the path, a missing last property or a read-only property means
        /// nothing is written.
        /// </summary>
        private void SetObjectPropertyValue(string FieldName, object DataObject, object Value)
        {
            var fieldPath = FieldName;
            var obj = DataObject;
            PropertyInfo prop = null;

            while (obj != null && !string.IsNullOrEmpty(fieldPath))
            {
                var propName = fieldPath.Split('.')[0];
                prop = obj.GetType().GetProperty(propName);
                // With no dot left, prop is the final property on obj, and the loop stops before
                // reading its value.
                if (!fieldPath.Contains("."))
                {
                    break;
                }

                fieldPath = fieldPath.Substring(propName.Length);

                if (fieldPath.StartsWith(".")) { fieldPath = fieldPath.Substring(1); }

                obj = prop.GetValue(obj, null);
            }

            if (obj != null && prop != null)
            {
                if (prop.CanWrite)
                {                    
                    prop.SetValue(obj, Value, null);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container of components, then lets the base control dispose its
            // children.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.cardView1 = new DevExpress.XtraGrid.Views.Card.CardView();
            this.dataGridControl1 = new DevExpress.XtraGrid.GridControl();
            this.tileView1 = new DevExpress.XtraGrid.Views.Tile.TileView();
            this.tvElementMake = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.tvElementRegistrationNumber = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.tvElementYear = new DevExpress.XtraGrid.Columns.TileViewColumn();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement1 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement2 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement3 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement4 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartGrid));
            this.tvElementClosed = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colLoggedIn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOdometerReading = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeviceId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVehicleUid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUserId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegistrationDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegistrationNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPassword = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMake = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOdometerStart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClosed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAutoUpdate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastPointer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPasswordSaved = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHasAgps = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAutoAgps = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeviceSerial = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearSelection = new DevExpress.XtraEditors.SimpleButton();
            this.btnInvertSelection = new DevExpress.XtraEditors.SimpleButton();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.btnImport = new DevExpress.XtraEditors.SimpleButton();
            this.pnlControls = new DevExpress.XtraEditors.GroupControl();
            this.deviceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cardView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlControls)).BeginInit();
            this.pnlControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // cardView1
            // 
            this.cardView1.ActiveFilterEnabled = false;
            this.cardView1.Appearance.Card.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.cardView1.Appearance.Card.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.cardView1.Appearance.Card.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cardView1.Appearance.Card.Options.UseBackColor = true;
            this.cardView1.Appearance.Card.Options.UseFont = true;
            this.cardView1.Appearance.FieldValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.cardView1.Appearance.FieldValue.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.cardView1.Appearance.FieldValue.BorderColor = System.Drawing.Color.Black;
            this.cardView1.Appearance.FieldValue.Options.UseBackColor = true;
            this.cardView1.Appearance.FieldValue.Options.UseBorderColor = true;
            this.cardView1.FocusedCardTopFieldIndex = 0;
            this.cardView1.GridControl = this.dataGridControl1;
            this.cardView1.Name = "cardView1";
            this.cardView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.cardView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.cardView1.OptionsBehavior.AllowExpandCollapse = false;
            this.cardView1.OptionsBehavior.Editable = false;
            this.cardView1.OptionsBehavior.ReadOnly = true;
            this.cardView1.OptionsFilter.AllowFilterEditor = false;
            this.cardView1.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.cardView1.OptionsView.ShowCardCaption = false;
            this.cardView1.OptionsView.ShowCardExpandButton = false;
            this.cardView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            // 
            // dataGridControl1
            // 
            this.dataGridControl1.AllowRestoreSelectionAndFocusedRow = DevExpress.Utils.DefaultBoolean.True;
            this.dataGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.LevelTemplate = this.cardView1;
            gridLevelNode1.RelationName = "Level1";
            gridLevelNode2.LevelTemplate = this.tileView1;
            gridLevelNode2.RelationName = "Level2";
            this.dataGridControl1.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2});
            this.dataGridControl1.Location = new System.Drawing.Point(0, 0);
            this.dataGridControl1.MainView = this.gridView1;
            this.dataGridControl1.Name = "dataGridControl1";
            this.dataGridControl1.Size = new System.Drawing.Size(748, 389);
            this.dataGridControl1.TabIndex = 0;
            this.dataGridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.tileView1,
            this.gridView1,
            this.cardView1});
            // 
            // tileView1
            // 
            this.tileView1.Appearance.ItemNormal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.tileView1.Appearance.ItemNormal.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.tileView1.Appearance.ItemNormal.BorderColor = System.Drawing.Color.Black;
            this.tileView1.Appearance.ItemNormal.ForeColor = System.Drawing.Color.Black;
            this.tileView1.Appearance.ItemNormal.Options.UseBackColor = true;
            this.tileView1.Appearance.ItemNormal.Options.UseBorderColor = true;
            this.tileView1.Appearance.ItemNormal.Options.UseForeColor = true;
            this.tileView1.Appearance.ViewCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tileView1.Appearance.ViewCaption.Image = global::DraveTor.Windows.Forms.Properties.Resources.LLB_car2_small;
            this.tileView1.Appearance.ViewCaption.Options.UseFont = true;
            this.tileView1.Appearance.ViewCaption.Options.UseImage = true;
            this.tileView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tileView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.tvElementMake,
            this.tvElementRegistrationNumber,
            this.tvElementYear,
            this.tvElementClosed});
            this.tileView1.GridControl = this.dataGridControl1;
            this.tileView1.Name = "tileView1";
            this.tileView1.OptionsTiles.HighlightFocusedTileOnGridLoad = true;
            this.tileView1.OptionsTiles.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tileView1.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            tileViewItemElement1.Column = this.tvElementMake;
            tileViewItemElement1.Text = "tvElementMake";
            tileViewItemElement2.Column = this.tvElementRegistrationNumber;
            tileViewItemElement2.Text = "tvElementRegistrationNumber";
            tileViewItemElement3.Column = this.tvElementYear;
            tileViewItemElement3.Text = "tvElementYear";
            tileViewItemElement4.Text = "ClosedImage";
            this.tileView1.TileTemplate.Add(tileViewItemElement1);
            this.tileView1.TileTemplate.Add(tileViewItemElement2);
            this.tileView1.TileTemplate.Add(tileViewItemElement3);
            this.tileView1.TileTemplate.Add(tileViewItemElement4);
            // 
            // tvElementMake
            // 
            this.tvElementMake.Caption = "Make";
            this.tvElementMake.FieldName = "Make";
            this.tvElementMake.Name = "tvElementMake";
            this.tvElementMake.OptionsColumn.AllowEdit = false;
            this.tvElementMake.Visible = true;
            this.tvElementMake.VisibleIndex = 0;
            // 
            // tvElementRegistrationNumber
            // 
            this.tvElementRegistrationNumber.Caption = "Registration Number";
            this.tvElementRegistrationNumber.FieldName = "RegistrationNumber";
            this.tvElementRegistrationNumber.Name = "tvElementRegistrationNumber";
            this.tvElementRegistrationNumber.OptionsColumn.AllowEdit = false;
            this.tvElementRegistrationNumber.Visible = true;
            this.tvElementRegistrationNumber.VisibleIndex = 1;
            // 
            // tvElementYear
            // 
            this.tvElementYear.Caption = "Year";
            this.tvElementYear.FieldName = "Year";
            this.tvElementYear.Name = "tvElementYear";
            this.tvElementYear.OptionsColumn.AllowEdit = false;
            this.tvElementYear.Visible = true;
            this.tvElementYear.VisibleIndex = 2;
            // 
            // tvElementClosed
            // 
            this.tvElementClosed.AppearanceCell.Image = global::DraveTor.Windows.Forms.Properties.Resources.LLB_car2;
            this.tvElementClosed.AppearanceCell.Options.UseImage = true;
            this.tvElementClosed.Caption = "Closed";
            this.tvElementClosed.Image = global::DraveTor.Windows.Forms.Properties.Resources.LLB_car2;
            this.tvElementClosed.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.tvElementClosed.Name = "tvElementClosed";
            this.tvElementClosed.OptionsColumn.AllowEdit = false;
            this.tvElementClosed.UnboundExpression = "Closed";
            this.tvElementClosed.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.tvElementClosed.Visible = true;
            this.tvElementClosed.VisibleIndex = 3;
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLoggedIn,
            this.colOdometerReading,
            this.colDeviceId,
            this.colVehicleUid,
            this.colUserId,
            this.colRegistrationDate,
            this.colRegistrationNumber,
            this.colPassword,
            this.colMake,
            this.colYear,
            this.colOdometerStart,
            this.colPurchaseValue,
            this.colClosed,
            this.colAutoUpdate,
            this.colLastPointer,
            this.colPasswordSaved,
            this.colHasAgps,
            this.colAutoAgps,
            this.colDeviceSerial});
            this.gridView1.GridControl = this.dataGridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.RowAutoHeight = true;
            // 
            // colLoggedIn
            // 
            this.colLoggedIn.FieldName = "LoggedIn";
            this.colLoggedIn.Name = "colLoggedIn";
            this.colLoggedIn.Visible = true;
            this.colLoggedIn.VisibleIndex = 0;
            // 
            // colOdometerReading
            // 
            this.colOdometerReading.FieldName = "OdometerReading";
            this.colOdometerReading.Name = "colOdometerReading";
            this.colOdometerReading.OptionsColumn.ReadOnly = true;
            this.colOdometerReading.Visible = true;
            this.colOdometerReading.VisibleIndex = 1;
            // 
            // colDeviceId
            // 
            this.colDeviceId.FieldName = "DeviceId";
            this.colDeviceId.Name = "colDeviceId";
            this.colDeviceId.Visible = true;
            this.colDeviceId.VisibleIndex = 2;
            // 
            // colVehicleUid
            // 
            this.colVehicleUid.FieldName = "VehicleUid";
            this.colVehicleUid.Name = "colVehicleUid";
            this.colVehicleUid.Visible = true;
            this.colVehicleUid.VisibleIndex = 3;
            // 
            // colUserId
            // 
            this.colUserId.FieldName = "UserId";
            this.colUserId.Name = "colUserId";
            this.colUserId.Visible = true;
            this.colUserId.VisibleIndex = 4;
            // 
            // colRegistrationDate
            // 
            this.colRegistrationDate.FieldName = "RegistrationDate";
            this.colRegistrationDate.Name = "colRegistrationDate";
            this.colRegistrationDate.Visible = true;
            this.colRegistrationDate.VisibleIndex = 5;
            // 
            // colRegistrationNumber
            // 
            this.colRegistrationNumber.FieldName = "RegistrationNumber";
            this.colRegistrationNumber.Name = "colRegistrationNumber";
            this.colRegistrationNumber.Visible = true;
            this.colRegistrationNumber.VisibleIndex = 6;
            // 
            // colPassword
            // 
            this.colPassword.FieldName = "Password";
            this.colPassword.Name = "colPassword";
            this.colPassword.Visible = true;
            this.colPassword.VisibleIndex = 7;
            // 
            // colMake
            // 
            this.colMake.FieldName = "Make";
            this.colMake.Name = "colMake";
            this.colMake.Visible = true;
            this.colMake.VisibleIndex = 8;
            // 
            // colYear
            // 
            this.colYear.FieldName = "Year";
            this.colYear.Name = "colYear";
            this.colYear.Visible = true;
            this.colYear.VisibleIndex = 9;
            // 
            // colOdometerStart
            // 
            this.colOdometerStart.FieldName = "OdometerStart";
            this.colOdometerStart.Name = "colOdometerStart";
            this.colOdometerStart.Visible = true;
            this.colOdometerStart.VisibleIndex = 10;
            // 
            // colPurchaseValue
            // 
            this.colPurchaseValue.FieldName = "PurchaseValue";
            this.colPurchaseValue.Name = "colPurchaseValue";
            this.colPurchaseValue.Visible = true;
            this.colPurchaseValue.VisibleIndex = 11;
            // 
            // colClosed
            // 
            this.colClosed.FieldName = "Closed";
            this.colClosed.Name = "colClosed";
            this.colClosed.Visible = true;
            this.colClosed.VisibleIndex = 12;
            // 
            // colAutoUpdate
            // 
            this.colAutoUpdate.FieldName = "AutoUpdate";
            this.colAutoUpdate.Name = "colAutoUpdate";
            this.colAutoUpdate.Visible = true;
            this.colAutoUpdate.VisibleIndex = 13;
            // 
            // colLastPointer
            // 
            this.colLastPointer.FieldName = "LastPointer";
            this.colLastPointer.Name = "colLastPointer";
            this.colLastPointer.Visible = true;
            this.colLastPointer.VisibleIndex = 14;
            // 
            // colPasswordSaved
            // 
            this.colPasswordSaved.FieldName = "PasswordSaved";
            this.colPasswordSaved.Name = "colPasswordSaved";
            this.colPasswordSaved.Visible = true;
            this.colPasswordSaved.VisibleIndex = 15;
            // 
            // colHasAgps
            // 
            this.colHasAgps.FieldName = "HasAgps";
            this.colHasAgps.Name = "colHasAgps";
            this.colHasAgps.Visible = true;
            this.colHasAgps.VisibleIndex = 16;
            // 
            // colAutoAgps
            // 
            this.colAutoAgps.FieldName = "AutoAgps";
            this.colAutoAgps.Name = "colAutoAgps";
            this.colAutoAgps.Visible = true;
            this.colAutoAgps.VisibleIndex = 17;
            // 
            // colDeviceSerial
            // 
            this.colDeviceSerial.FieldName = "DeviceSerial";
            this.colDeviceSerial.Name = "colDeviceSerial";
            this.colDeviceSerial.Visible = true;
            this.colDeviceSerial.VisibleIndex = 18;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnSelectAll.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectAll.Image")));
            this.btnSelectAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnSelectAll.Location = new System.Drawing.Point(71, 0);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(32, 32);
            this.btnSelectAll.TabIndex = 1;
            this.btnSelectAll.ToolTip = "Select all";
            this.btnSelectAll.Visible = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnClearSelection
            // 
            this.btnClearSelection.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnClearSelection.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClearSelection.Image = ((System.Drawing.Image)(resources.GetObject("btnClearSelection.Image")));
            this.btnClearSelection.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnClearSelection.Location = new System.Drawing.Point(135, 0);
            this.btnClearSelection.Name = "btnClearSelection";
            this.btnClearSelection.Size = new System.Drawing.Size(32, 32);
            this.btnClearSelection.TabIndex = 2;
            this.btnClearSelection.ToolTip = "Clear Selection";
            this.btnClearSelection.Visible = false;
            this.btnClearSelection.Click += new System.EventHandler(this.btnClearSelection_Click);
            // 
            // btnInvertSelection
            // 
            this.btnInvertSelection.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnInvertSelection.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnInvertSelection.Image = ((System.Drawing.Image)(resources.GetObject("btnInvertSelection.Image")));
            this.btnInvertSelection.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnInvertSelection.Location = new System.Drawing.Point(103, 0);
            this.btnInvertSelection.Name = "btnInvertSelection";
            this.btnInvertSelection.Size = new System.Drawing.Size(32, 32);
            this.btnInvertSelection.TabIndex = 3;
            this.btnInvertSelection.ToolTip = "Invert Selection";
            this.btnInvertSelection.Visible = false;
            this.btnInvertSelection.Click += new System.EventHandler(this.btnInvertSelection_Click);
            // 
            // btnExport
            // 
            this.btnExport.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnExport.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnExport.Image = ((System.Drawing.Image)(resources.GetObject("btnExport.Image")));
            this.btnExport.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnExport.Location = new System.Drawing.Point(7, 0);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(32, 32);
            this.btnExport.TabIndex = 4;
            this.btnExport.ToolTip = "Export...";
            this.btnExport.Visible = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnImport.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnImport.Image = ((System.Drawing.Image)(resources.GetObject("btnImport.Image")));
            this.btnImport.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnImport.Location = new System.Drawing.Point(39, 0);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(32, 32);
            this.btnImport.TabIndex = 5;
            this.btnImport.ToolTip = "Import from CSV File";
            this.btnImport.Visible = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // pnlControls
            // 
            this.pnlControls.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlControls.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlControls.Controls.Add(this.btnExport);
            this.pnlControls.Controls.Add(this.btnImport);
            this.pnlControls.Controls.Add(this.btnSelectAll);
            this.pnlControls.Controls.Add(this.btnInvertSelection);
            this.pnlControls.Controls.Add(this.btnClearSelection);
            this.pnlControls.Location = new System.Drawing.Point(579, 1);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(167, 32);
            this.pnlControls.TabIndex = 6;
            // 
            // SmartGrid
            // 
            this.Controls.Add(this.pnlControls);
            this.Controls.Add(this.dataGridControl1);
            this.Name = "SmartGrid";
            this.Size = new System.Drawing.Size(748, 389);
            ((System.ComponentModel.ISupportInitialize)(this.cardView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlControls)).EndInit();
            this.pnlControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.deviceBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Hosts all three views; MainView always holds the active one.
        /// </summary>
        private DevExpress.XtraGrid.GridControl dataGridControl1;
        /// <summary>
        /// Addressed directly by many members, such as appearance, the find panel, menus, row style
        /// and adjacent-row lookups, even when another view is active.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SimpleButton btnSelectAll;
        private DevExpress.XtraEditors.SimpleButton btnClearSelection;
        private DevExpress.XtraEditors.SimpleButton btnInvertSelection;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private DevExpress.XtraEditors.SimpleButton btnImport;
        /// <summary>
        /// Holds the five toolbar buttons, docked right; SetScreen sets its width, position and
        /// visibility.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl pnlControls;
        /// <summary>
        /// Shares the grid's unbound-data and display-text handlers and has its own click, key and
        /// tile-customizing handlers.
        /// </summary>
        private DevExpress.XtraGrid.Views.Tile.TileView tileView1;
        /// <summary>
        /// Wired to no handlers in the constructor, so clicks and keys in the card view raise no
        /// selection events.
        /// </summary>
        private DevExpress.XtraGrid.Views.Card.CardView cardView1;
        /// <summary>
        /// Columns set up on tileView1 at design time; CreateColumns removes them when it runs with
        /// the tile view active.
        /// </summary>
        private DevExpress.XtraGrid.Columns.TileViewColumn tvElementMake;
        private DevExpress.XtraGrid.Columns.TileViewColumn tvElementRegistrationNumber;
        private DevExpress.XtraGrid.Columns.TileViewColumn tvElementYear;
        private DevExpress.XtraGrid.Columns.TileViewColumn tvElementClosed;
        private System.Windows.Forms.BindingSource deviceBindingSource;
        /// <summary>
        /// Columns set up on gridView1 at design time; CreateColumns or ClearColumns removes them
        /// when gridView1 is the active view.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colLoggedIn;
        private DevExpress.XtraGrid.Columns.GridColumn colOdometerReading;
        private DevExpress.XtraGrid.Columns.GridColumn colDeviceId;
        private DevExpress.XtraGrid.Columns.GridColumn colVehicleUid;
        private DevExpress.XtraGrid.Columns.GridColumn colUserId;
        private DevExpress.XtraGrid.Columns.GridColumn colRegistrationDate;
        private DevExpress.XtraGrid.Columns.GridColumn colRegistrationNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colPassword;
        private DevExpress.XtraGrid.Columns.GridColumn colMake;
        private DevExpress.XtraGrid.Columns.GridColumn colYear;
        private DevExpress.XtraGrid.Columns.GridColumn colOdometerStart;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseValue;
        private DevExpress.XtraGrid.Columns.GridColumn colClosed;
        private DevExpress.XtraGrid.Columns.GridColumn colAutoUpdate;
        private DevExpress.XtraGrid.Columns.GridColumn colLastPointer;
        private DevExpress.XtraGrid.Columns.GridColumn colPasswordSaved;
        private DevExpress.XtraGrid.Columns.GridColumn colHasAgps;
        private DevExpress.XtraGrid.Columns.GridColumn colAutoAgps;
        private DevExpress.XtraGrid.Columns.GridColumn colDeviceSerial;
    }
}
