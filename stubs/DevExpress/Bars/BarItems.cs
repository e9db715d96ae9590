// Stand-in for DevExpress.XtraBars (bar items, links, popup menus), written from DraveTor's callers.
// Items are shown as ToolStrip items; every change to an item or a link list asks the shown bars to rebuild.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarButtonStyle { Default, DropDown, Check, CheckDropDown }

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public enum BarItemEventFireMode { Default, Immediate, Postponed }

    public enum BarStaticItemSize { None, Content, Spring }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; }

        public BarItemLink Link { get; }
    }

    public class BarShortcut
    {
        public BarShortcut(Keys key)
            : this(key, Keys.None)
        {
        }

        public BarShortcut(Keys key, Keys secondKey)
        {
            Key = key;
            SecondKey = secondKey;
        }

        public Keys Key { get; }

        public Keys SecondKey { get; }
    }

    internal static class BarLayout
    {
        public static event Action Changed;

        public static void Raise() => Changed?.Invoke();

        public static void RebuildOnChange(Control control, Action rebuild)
        {
            int pending = 0;
            Action request = () =>
            {
                if (control.IsHandleCreated && !control.IsDisposed && Interlocked.Exchange(ref pending, 1) == 0)
                {
                    control.BeginInvoke((Action)(() =>
                    {
                        pending = 0;
                        rebuild();
                    }));
                }
            };
            Changed += request;
            control.HandleCreated += (sender, e) => rebuild();
            control.Disposed += (sender, e) => Changed -= request;
        }

        public static void Fill(ToolStripItemCollection items, System.Collections.Generic.IEnumerable<BarItemLink> links, bool inMenu)
        {
            foreach (BarItemLink link in links)
            {
                items.Add(link.Item.CreateView(link, inMenu));
            }
        }

        public static void Clear(ToolStripItemCollection items)
        {
            var old = new ToolStripItem[items.Count];
            items.CopyTo(old, 0);
            items.Clear();
            foreach (ToolStripItem item in old)
            {
                item.Dispose();
            }
        }
    }

    public class LayoutCollection<T> : Collection<T>
    {

        public LayoutCollection()
            : this(true)
        {
        }

        internal LayoutCollection(bool shown)
        {
            Shown = shown;
        }

        internal bool Shown { get; }

        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                Items.Add(item);
            }

            Raise();
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Raise();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            Raise();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Raise();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Raise();
        }

        private void Raise()
        {
            if (Shown)
            {
                BarLayout.Raise();
            }
        }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public class BarButtonItemLink : BarItemLink
    {
        internal BarButtonItemLink(BarButtonItem item)
            : base(item)
        {
        }

        public new BarButtonItem Item => (BarButtonItem)base.Item;
    }

    public class BarItemLinkCollection : LayoutCollection<BarItemLink>
    {
        public BarItemLinkCollection()
        {
        }

        internal BarItemLinkCollection(bool shown)
            : base(shown)
        {
        }

        public BarItemLink Add(BarItem item)
        {
            BarItemLink link = item.CreateLink();
            Add(link);
            return link;
        }

        protected override void InsertItem(int index, BarItemLink item)
        {
            item.Item.ShownLinks += Shown ? 1 : 0;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Item.ShownLinks -= Shown ? 1 : 0;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (BarItemLink link in this)
            {
                link.Item.ShownLinks -= Shown ? 1 : 0;
            }

            base.ClearItems();
        }
    }

    public class BarItemImageOptions
    {
        private readonly BarItem _owner;
        private Image _image;
        private Image _largeImage;

        internal BarItemImageOptions(BarItem owner)
        {
            _owner = owner;
        }

        public Image Image
        {
            get => _image;
            set
            {
                _image = value;
                _owner.OnChanged();
            }
        }

        public Image LargeImage
        {
            get => _largeImage;
            set
            {
                _largeImage = value;
                _owner.OnChanged();
            }
        }
    }

    public class BarItem : Component
    {
        private string _caption = "";
        private bool _enabled = true;
        private BarItemVisibility _visibility;

        public BarItem()
        {
            ImageOptions = new BarItemImageOptions(this);
        }

        public event ItemClickEventHandler ItemClick;

        public event ItemClickEventHandler ItemDoubleClick;

        public string Caption
        {
            get => _caption;
            set => Set(ref _caption, value);
        }

        public bool Enabled
        {
            get => _enabled;
            set => Set(ref _enabled, value);
        }

        public BarItemVisibility Visibility
        {
            get => _visibility;
            set => Set(ref _visibility, value);
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public object Tag { get; set; }

        public BarItemImageOptions ImageOptions { get; }

        public SuperToolTip SuperTip { get; set; }

        public BarShortcut ItemShortcut { get; set; }

        public BarItemEventFireMode ItemClickFireMode { get; set; }

        public void PerformClick() => OnClick(null);

        internal int ShownLinks { get; set; }

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            OnChanged();
        }

        internal void OnChanged()
        {
            if (ShownLinks > 0)
            {
                BarLayout.Raise();
            }
        }

        internal virtual BarItemLink CreateLink() => new BarItemLink(this);

        internal virtual void OnClick(BarItemLink link) => ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));

        internal virtual ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            ToolStripItem view = inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
            view.Click += (sender, e) => OnViewClick(view, link);
            return Describe(view, inMenu);
        }

        internal ToolStripItem Describe(ToolStripItem view, bool inMenu)
        {
            view.Text = Caption;
            view.Image = inMenu ? ImageOptions.Image ?? ImageOptions.LargeImage : ImageOptions.LargeImage ?? ImageOptions.Image;
            view.TextImageRelation = inMenu ? TextImageRelation.ImageBeforeText : TextImageRelation.ImageAboveText;
            view.Enabled = Enabled;
            view.Visible = Visibility != BarItemVisibility.Never;
            view.ToolTipText = SuperTip?.ToString();
            view.DoubleClickEnabled = ItemDoubleClick != null;
            view.DoubleClick += (sender, e) => ItemDoubleClick?.Invoke(this, new ItemClickEventArgs(this, null));
            return view;
        }

        internal virtual void OnViewClick(ToolStripItem view, BarItemLink link) => OnClick(link);
    }

    public class BarButtonItem : BarItem
    {
        private bool _down;

        public bool Down
        {
            get => _down;
            set => Set(ref _down, value);
        }

        public BarButtonStyle ButtonStyle { get; set; }

        public bool ActAsDropDown { get; set; }

        public PopupControl DropDownControl { get; set; }

        internal override BarItemLink CreateLink() => new BarButtonItemLink(this);

        internal override void OnClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check)
            {
                Down = !Down;
            }

            base.OnClick(link);
        }

        internal override ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            ToolStripItem view = base.CreateView(link, inMenu);
            if (view is ToolStripButton button)
            {
                button.Checked = Down;
            }
            else
            {
                ((ToolStripMenuItem)view).Checked = Down;
            }

            if (HasDropDown)
            {
                view.Text += " \u25BE";
            }

            return view;
        }

        internal override void OnViewClick(ToolStripItem view, BarItemLink link)
        {
            if (!HasDropDown)
            {
                base.OnViewClick(view, link);
                return;
            }

            if (!ActAsDropDown)
            {
                OnClick(link);
            }

            // An item in its bar's overflow menu is placed in that menu: the drop-down opens under the overflow button.
            ToolStripItem anchor = view.IsOnOverflow ? view.Owner.OverflowButton : view;
            Rectangle bounds = anchor.Bounds;
            DropDownControl.ShowPopup(anchor.Owner.PointToScreen(new Point(bounds.Left, bounds.Bottom)));
        }

        private bool HasDropDown => ButtonStyle == BarButtonStyle.DropDown && DropDownControl != null;
    }

    public class BarCheckItem : BarItem
    {
        private bool _checked;

        public BarCheckItem(BarManager manager, bool check)
        {
            Manager = manager;
            _checked = check;
        }

        public BarManager Manager { get; }

        public bool Checked
        {
            get => _checked;
            set => Set(ref _checked, value);
        }

        public int GroupIndex { get; set; }

        internal override void OnClick(BarItemLink link)
        {
            Checked = !Checked;
            base.OnClick(link);
        }

        internal override ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            ToolStripItem view = base.CreateView(link, inMenu);
            if (view is ToolStripMenuItem menuItem)
            {
                menuItem.Checked = Checked;
            }
            else
            {
                ((ToolStripButton)view).Checked = Checked;
            }

            return view;
        }
    }

    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; }

        public StringAlignment TextAlignment { get; set; }

        internal override ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            var label = new ToolStripStatusLabel
            {
                Spring = AutoSize == BarStaticItemSize.Spring,
                TextAlign = TextAlignment == StringAlignment.Near ? ContentAlignment.MiddleLeft : TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter,
            };
            label.Click += (sender, e) => OnClick(link);
            Describe(label, true);
            return label;
        }
    }

    public class BarEditItem : BarItem
    {
        private object _editValue;

        public RepositoryItem Edit { get; set; }

        public object EditValue
        {
            get => _editValue;
            set => Set(ref _editValue, value);
        }

        public Size Size { get; set; } = new Size(100, 20);

        internal override ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            if (Edit is RepositoryItemProgressBar progress)
            {
                var bar = new ToolStripProgressBar { Minimum = progress.Minimum, Maximum = progress.Maximum, AutoSize = false, Size = Size };
                bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, (int)Convert.ToDouble(EditValue ?? 0)));
                return Describe(bar, true);
            }

            var label = (ToolStripLabel)Describe(new ToolStripLabel(), true);
            label.Text = Caption + EditValue;
            return label;
        }
    }

    public class BarLinkContainerItem : BarItem
    {
        public event EventHandler GetItemData;

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection(false);

        public Collection<object> LinksPersistInfo { get; } = new Collection<object>();

        internal override ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            ToolStripDropDownItem view = inMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            BarLayout.Fill(view.DropDownItems, ItemLinks, true);
            view.DropDownOpening += (sender, e) =>
            {
                GetItemData?.Invoke(this, EventArgs.Empty);
                BarLayout.Clear(view.DropDownItems);
                BarLayout.Fill(view.DropDownItems, ItemLinks, true);
            };
            return Describe(view, inMenu);
        }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container)
        {
            container?.Add(this);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class BarDockControl : Control
    {
    }

    public interface PopupControl
    {
        void ShowPopup(Point location);

        void HidePopup();
    }

    public class PopupMenu : Component, PopupControl, ISupportInitialize
    {
        private ContextMenuStrip _menu;

        public PopupMenu(IContainer container)
        {
            container?.Add(this);
        }

        public string Name { get; set; }

        public Ribbon.RibbonControl Ribbon { get; set; }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection(false);

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);

        public void ShowPopup(Point location)
        {
            _menu?.Dispose();
            _menu = new ContextMenuStrip();
            BarLayout.Fill(_menu.Items, ItemLinks, true);
            _menu.Show(location);
        }

        public void HidePopup() => _menu?.Close();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _menu?.Dispose();
            }

            base.Dispose(disposing);
        }
    }

    public class PopupControlContainer : Panel, PopupControl, ISupportInitialize
    {
        private PopupDropDown _dropDown;
        private ToolStripControlHost _host;

        public PopupControlContainer(IContainer container)
        {
            container?.Add(this);
            Visible = false;
        }

        public void ShowPopup(Point location)
        {
            if (_dropDown == null)
            {
                _host = new ToolStripControlHost(this) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty };
                _dropDown = new PopupDropDown { Padding = Padding.Empty };
                _dropDown.Items.Add(_host);
            }

            // Mono lays out a hidden control's children only once it is shown, and a scrolling child shown
            // before its parent docks it has no size to scroll in: the children wait for their parents.
            Control[] inner = Descendants(this).ToArray();
            Array.ForEach(inner, control => control.SuspendLayout());
            Visible = true;
            Array.ForEach(inner, control => control.ResumeLayout(true));
            _host.Size = Size;
            _dropDown.Show(location);
        }

        public void HidePopup() => _dropDown?.Dismiss();

        /// <summary>
        /// The drop-down and its host go with the container: Mono can't dispose them on the finalizer thread. Once the
        /// container is disposed, the host leaves it alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                _dropDown?.Dispose();
            }
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in Descendants(child))
                {
                    yield return inner;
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
}
