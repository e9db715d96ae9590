// Stand-in for DevExpress.XtraGrid (the grid control), written from DraveTor's callers: the control shows
// its main view over a data source; every view attached to it reads the same source.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Custom }

    public class GridControl : Control, ISupportInitialize
    {
        /// <summary>
        /// The handle of no row: an empty view's focused row, or a data index the view doesn't show.
        /// </summary>
        public const int InvalidRowHandle = int.MinValue;

        private object _dataSource;
        private BaseView _mainView;

        internal readonly List<BaseView> Views = new List<BaseView>();

        public DefaultBoolean AllowRestoreSelectionAndFocusedRow { get; set; }

        public GridLevelTree LevelTree { get; } = new GridLevelTree();

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        /// <summary>
        /// The business objects to show (an IEnumerable). Every attached view rebuilds its rows; a
        /// view keeps its focused and selected objects when they are still in the new data.
        /// </summary>
        public object DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                foreach (BaseView view in Views.ToArray())
                {
                    view.RefreshData();
                }
            }
        }

        /// <summary>
        /// The view that is shown. Switching views swaps the displayed control.
        /// </summary>
        public BaseView MainView
        {
            get => _mainView;
            set
            {
                if (_mainView == value)
                {
                    return;
                }

                Controls.Clear();
                _mainView = value;
                if (value != null)
                {
                    value.GridControl = this;
                    Control display = value.Display;
                    display.Dock = DockStyle.Fill;
                    Controls.Add(display);
                    value.RefreshData();
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class GridLevelTree
    {
        public List<GridLevelNode> Nodes { get; } = new List<GridLevelNode>();
    }

    public class GridLevelNode
    {
        public BaseView LevelTemplate { get; set; }

        public string RelationName { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    // Placeholder: DraveTor only imports this namespace.
    public static class GridViewInfoNamespace
    {
    }
}
