// Stand-in for DevExpress.XtraBars.Ribbon (ribbon form, pages, groups, status bar, backstage), written from DraveTor's callers.
// The ribbon is two tool strips: the header (application button, quick toolbar, page tabs) and the groups of the selected page.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
    }

    public class RibbonPage : Component
    {
        private string _text = "";
        private bool _visible = true;

        public string Name { get; set; }

        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                BarLayout.Raise();
            }
        }

        public bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                BarLayout.Raise();
            }
        }

        public LayoutCollection<RibbonPageGroup> Groups { get; } = new LayoutCollection<RibbonPageGroup>();
    }

    public class RibbonPageGroup : Component
    {
        private string _text = "";
        private bool _enabled = true;
        private bool _visible = true;

        public string Name { get; set; }

        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                BarLayout.Raise();
            }
        }

        public bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                BarLayout.Raise();
            }
        }

        public bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                BarLayout.Raise();
            }
        }

        public bool AllowTextClipping { get; set; }

        public Image Glyph { get; set; }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar()
        {
            BarLayout.RebuildOnChange(this, () =>
            {
                BarLayout.Clear(Items);
                BarLayout.Fill(Items, ItemLinks, true);
            });
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly ToolStrip _header = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
        private readonly ToolStrip _groups = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, ImageScalingSize = new Size(32, 32), AutoSize = false };
        private RibbonPage _selectedPage;
        private bool _minimized;

        public RibbonControl()
        {
            ExpandCollapseItem.Caption = "\u25B4";
            ExpandCollapseItem.ItemClick += (sender, e) => Minimized = !Minimized;
            Controls.Add(_groups);
            Controls.Add(_header);
            Dock = DockStyle.Top;
            _header.SizeChanged += (sender, e) => Height = 0;
            _groups.SizeChanged += (sender, e) => Height = 0;
            BarLayout.RebuildOnChange(this, Rebuild);
        }

        public event EventHandler SelectedPageChanged;

        public LayoutCollection<RibbonPage> Pages { get; } = new LayoutCollection<RibbonPage>();

        public LayoutCollection<BarItem> Items { get; } = new LayoutCollection<BarItem>();

        public BarItemLinkCollection QuickToolbarItemLinks { get; } = new BarItemLinkCollection();

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();

        public BarManager Manager { get; } = new BarManager(null);

        public Control ApplicationButtonDropDownControl { get; set; }

        public Image ApplicationIcon { get; set; }

        public DefaultBoolean ShowApplicationButton { get; set; }

        public DefaultBoolean ShowExpandCollapseButton { get; set; }

        public RibbonStatusBar StatusBar { get; set; }

        public int MaxItemId { get; set; }

        public bool Minimized
        {
            get => _minimized;
            set
            {
                _minimized = value;
                _groups.Visible = !value;
                Height = 0;
            }
        }

        public RibbonPage SelectedPage
        {
            get => _selectedPage != null && _selectedPage.Visible && Pages.Contains(_selectedPage) ? _selectedPage : Pages.FirstOrDefault(page => page.Visible);
            set
            {
                if (_selectedPage != value)
                {
                    _selectedPage = value;
                    BarLayout.Raise();
                    SelectedPageChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public void ShowApplicationButtonContentControl()
        {
            Control backstage = ApplicationButtonDropDownControl;
            if (backstage == null)
            {
                return;
            }

            if (backstage.Parent == null)
            {
                FindForm()?.Controls.Add(backstage);
            }

            backstage.Dock = DockStyle.Fill;
            backstage.Visible = true;
            backstage.BringToFront();
        }

        public void HideApplicationButtonContentControl()
        {
            if (ApplicationButtonDropDownControl != null)
            {
                ApplicationButtonDropDownControl.Visible = false;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            height = _header.Height + (_minimized ? 0 : _groups.Height);
            base.SetBoundsCore(x, y, width, height, specified);
        }

        private void Rebuild()
        {
            _header.SuspendLayout();
            _groups.SuspendLayout();
            BarLayout.Clear(_header.Items);
            BarLayout.Clear(_groups.Items);

            if (ShowApplicationButton != DefaultBoolean.False && ApplicationButtonDropDownControl != null)
            {
                _header.Items.Add(new ToolStripButton("File", ApplicationIcon, (sender, e) => ShowApplicationButtonContentControl()));
            }

            BarLayout.Fill(_header.Items, QuickToolbarItemLinks, false);
            foreach (ToolStripItem quickItem in _header.Items)
            {
                quickItem.DisplayStyle = quickItem.Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.Image;
            }

            _header.Items.Add(new ToolStripSeparator());
            RibbonPage selected = SelectedPage;
            foreach (RibbonPage page in Pages.Where(page => page.Visible))
            {
                _header.Items.Add(new ToolStripButton(page.Text, null, (sender, e) => SelectedPage = page) { Checked = page == selected });
            }

            if (ShowExpandCollapseButton != DefaultBoolean.False)
            {
                ToolStripItem expandCollapse = ExpandCollapseItem.CreateView(null, false);
                expandCollapse.Alignment = ToolStripItemAlignment.Right;
                _header.Items.Add(expandCollapse);
            }

            foreach (RibbonPageGroup group in selected?.Groups.Where(group => group.Visible) ?? Enumerable.Empty<RibbonPageGroup>())
            {
                _groups.Items.Add(new ToolStripLabel(group.Text) { ForeColor = SystemColors.GrayText });
                int first = _groups.Items.Count;
                BarLayout.Fill(_groups.Items, group.ItemLinks, false);
                // A disabled group disables its items; the item's own Enabled is not read back, as a
                // ToolStripItem reads false while its window is disabled (behind a modal dialog).
                if (!group.Enabled)
                {
                    for (int index = first; index < _groups.Items.Count; index++)
                    {
                        _groups.Items[index].Enabled = false;
                    }
                }

                _groups.Items.Add(new ToolStripSeparator());
            }

            _header.ResumeLayout();
            _groups.ResumeLayout();
            int groupsHeight = 0;
            foreach (ToolStripItem item in _groups.Items)
            {
                Size size = item.GetPreferredSize(Size.Empty);
                if (item.Image != null)
                {
                    item.AutoSize = false;
                    item.Size = size;
                }

                groupsHeight = Math.Max(groupsHeight, size.Height);
            }

            _groups.Height = groupsHeight + _groups.Padding.Vertical + 4;
            Height = 0;
        }
    }

    public delegate void BackstageViewItemEventHandler(object sender, BackstageViewItemEventArgs e);

    public class BackstageViewItemEventArgs : EventArgs
    {
        public BackstageViewItemEventArgs(BackstageViewItemBase item)
        {
            Item = item;
        }

        public BackstageViewItemBase Item { get; }
    }

    public class BackstageViewItemBase : Component
    {
        private bool _visible = true;
        private bool _enabled = true;

        public string Name { get; set; }

        public string Caption { get; set; } = "";

        public Image Glyph { get; set; }

        public bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                BarLayout.Raise();
            }
        }

        public bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                BarLayout.Raise();
            }
        }
    }

    public class BackstageViewItemSeparator : BackstageViewItemBase
    {
    }

    public class BackstageViewButtonItem : BackstageViewItemBase
    {
        public event BackstageViewItemEventHandler ItemClick;

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();

        public AppearanceObject AppearanceHover { get; } = new AppearanceObject();

        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();

        internal void OnItemClick() => ItemClick?.Invoke(this, new BackstageViewItemEventArgs(this));
    }

    public class BackstageViewTabItem : BackstageViewItemBase
    {
        public BackstageViewClientControl ContentControl { get; set; }

        public bool Selected { get; set; }
    }

    public class BackstageViewClientControl : Panel
    {
    }

    public class BackstageViewControl : Control, ISupportInitialize
    {
        private readonly ToolStrip _menu = new ToolStrip { Dock = DockStyle.Left, GripStyle = ToolStripGripStyle.Hidden, LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow, AutoSize = false, Width = 180, ImageScalingSize = new Size(32, 32) };
        private BackstageViewTabItem _selectedTab;

        public BackstageViewControl()
        {
            Visible = false;
            Controls.Add(_menu);
            BarLayout.RebuildOnChange(this, Rebuild);
        }

        public LayoutCollection<BackstageViewItemBase> Items { get; } = new LayoutCollection<BackstageViewItemBase>();

        public ImageCollection Images { get; set; }

        public RibbonControl OwnerControl { get; set; }

        public BackstageViewTabItem SelectedTab
        {
            get => _selectedTab ?? Items.OfType<BackstageViewTabItem>().FirstOrDefault(tab => tab.Selected);
            set
            {
                _selectedTab = value;
                foreach (BackstageViewTabItem tab in Items.OfType<BackstageViewTabItem>())
                {
                    tab.Selected = tab == value;
                }

                BarLayout.Raise();
            }
        }

        public int SelectedTabIndex
        {
            get => Items.IndexOf(SelectedTab);
            set => SelectedTab = value >= 0 && value < Items.Count ? Items[value] as BackstageViewTabItem : null;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void Rebuild()
        {
            BarLayout.Clear(_menu.Items);
            _menu.Items.Add(new ToolStripButton("\u2190", null, (sender, e) => Visible = false));
            BackstageViewTabItem selected = SelectedTab;
            foreach (BackstageViewItemBase item in Items.Where(item => item.Visible))
            {
                if (item is BackstageViewItemSeparator)
                {
                    _menu.Items.Add(new ToolStripSeparator());
                    continue;
                }

                var view = new ToolStripButton(item.Caption, item.Glyph) { Enabled = item.Enabled, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleLeft, TextImageRelation = TextImageRelation.ImageBeforeText };
                if (item is BackstageViewTabItem tab)
                {
                    view.Checked = tab == selected;
                    view.Click += (sender, e) => SelectedTab = tab;
                }
                else
                {
                    view.Click += (sender, e) =>
                    {
                        Visible = false;
                        ((BackstageViewButtonItem)item).OnItemClick();
                    };
                }

                _menu.Items.Add(view);
            }

            foreach (BackstageViewTabItem tab in Items.OfType<BackstageViewTabItem>().Where(tab => tab.ContentControl != null))
            {
                if (tab.ContentControl.Parent != this)
                {
                    Controls.Add(tab.ContentControl);
                }

                tab.ContentControl.Dock = DockStyle.Fill;
                tab.ContentControl.Visible = tab == selected;
                tab.ContentControl.BringToFront();
            }
        }
    }
}
