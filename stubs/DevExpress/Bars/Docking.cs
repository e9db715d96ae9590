// Stand-in for DevExpress.XtraBars.Docking, written from DraveTor's callers.
// A dock panel is a docked Panel with a caption strip; auto-hide collapses it to that strip, the caption's x hides it.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public enum DockVisibility { Visible, Hidden, AutoHide }

    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);

    public class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel panel)
        {
            Panel = panel;
        }

        public DockPanel Panel { get; }
    }

    public class DockPanelOptions
    {
        public bool AllowDockAsTabbedDocument { get; set; } = true;

        public bool AllowDockBottom { get; set; } = true;

        public bool AllowDockFill { get; set; } = true;

        public bool AllowDockLeft { get; set; } = true;

        public bool AllowDockRight { get; set; } = true;

        public bool AllowDockTop { get; set; } = true;

        public bool ShowCloseButton { get; set; } = true;

        public bool ShowMaximizeButton { get; set; } = true;
    }

    public class ControlContainer : Panel
    {
    }

    public class DockPanel : Panel
    {
        private const int CaptionSize = 22;
        private DockingStyle _dock = DockingStyle.Left;
        private DockVisibility _visibility;
        private bool _expanded;
        private Size _fullSize;
        private bool _applying;

        public DockPanel()
        {
            Padding = new Padding(0, CaptionSize, 0, 0);
        }

        public new DockingStyle Dock
        {
            get => _dock;
            set
            {
                _dock = value;
                base.Dock = value == DockingStyle.Float ? DockStyle.None : (DockStyle)Enum.Parse(typeof(DockStyle), value.ToString());
            }
        }

        public DockVisibility Visibility
        {
            get => _visibility;
            set
            {
                _visibility = value;
                _expanded = false;
                ApplyState();
            }
        }

        public DockPanelOptions Options { get; } = new DockPanelOptions();

        public DockPanel RootPanel => this;

        public Guid ID { get; set; }

        public DefaultBoolean DockVertical { get; set; }

        public Size FloatSize { get; set; }

        public bool FloatVertical { get; set; }

        public Size OriginalSize { get; set; }

        internal DockManager Manager { get; set; }

        public new void Show() => Visibility = DockVisibility.Visible;

        internal bool Collapsed => _visibility == DockVisibility.AutoHide && !_expanded;

        internal void Expand(bool expanded)
        {
            _expanded = expanded;
            ApplyState();
            Manager?.OnPanelEvent(expanded ? DockManager.ExpandedEvent : DockManager.CollapsedEvent, this);
        }

        internal void SetLayout(DockingStyle dock, DockVisibility visibility, Size size)
        {
            Dock = dock;
            _fullSize = size;
            Visibility = visibility;
        }

        internal Size FullSize => _fullSize;

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (!_applying)
            {
                _fullSize = new Size((specified & BoundsSpecified.Width) != 0 ? width : _fullSize.Width, (specified & BoundsSpecified.Height) != 0 ? height : _fullSize.Height);
            }

            if (Collapsed && IsVertical)
            {
                width = CaptionSize;
            }
            else if (Collapsed)
            {
                height = CaptionSize;
            }

            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            bool sideways = Collapsed && IsVertical;
            var caption = sideways ? new Rectangle(0, 0, CaptionSize, Height) : new Rectangle(0, 0, Width, CaptionSize);
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, caption);
            using (var format = new StringFormat { LineAlignment = StringAlignment.Center, FormatFlags = sideways ? StringFormatFlags.DirectionVertical : 0 })
            {
                e.Graphics.DrawString(Text, Font, SystemBrushes.ActiveCaptionText, caption, format);
                if (Options.ShowCloseButton && !sideways)
                {
                    e.Graphics.DrawString("\u00D7", Font, SystemBrushes.ActiveCaptionText, new Rectangle(Width - CaptionSize, 0, CaptionSize, CaptionSize), format);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (Options.ShowCloseButton && !(Collapsed && IsVertical) && e.Y < CaptionSize && e.X >= Width - CaptionSize)
            {
                Visibility = DockVisibility.Hidden;
                Manager?.OnPanelEvent(DockManager.ClosedPanelEvent, this);
            }
            else if (_visibility == DockVisibility.AutoHide && (e.Y < CaptionSize || Collapsed))
            {
                Expand(!_expanded);
            }
        }

        private bool IsVertical => _dock == DockingStyle.Left || _dock == DockingStyle.Right;

        private void ApplyState()
        {
            base.Visible = _visibility != DockVisibility.Hidden;
            bool collapsed = Collapsed;
            foreach (Control child in Controls)
            {
                child.Visible = !collapsed;
            }

            _applying = true;
            SetBoundsCore(Left, Top, _fullSize.Width, _fullSize.Height, BoundsSpecified.Size);
            _applying = false;
            Invalidate();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Dock = DockStyle.Fill;
        }
    }

    public class DockPanelCollection : System.Collections.ObjectModel.Collection<DockPanel>
    {
        public void AddRange(DockPanel[] panels)
        {
            foreach (DockPanel panel in panels)
            {
                Add(panel);
            }
        }
    }

    public class DockManager : Component, ISupportInitialize
    {
        internal static readonly object ClosedPanelEvent = new object();
        internal static readonly object CollapsedEvent = new object();
        internal static readonly object ExpandedEvent = new object();

        public DockManager(IContainer container)
        {
            container?.Add(this);
            RootPanels = new RootPanelCollection(this);
        }

        public event DockPanelEventHandler ClosedPanel
        {
            add => Events.AddHandler(ClosedPanelEvent, value);
            remove => Events.RemoveHandler(ClosedPanelEvent, value);
        }

        public event DockPanelEventHandler Collapsed
        {
            add => Events.AddHandler(CollapsedEvent, value);
            remove => Events.RemoveHandler(CollapsedEvent, value);
        }

        public event DockPanelEventHandler Expanded
        {
            add => Events.AddHandler(ExpandedEvent, value);
            remove => Events.RemoveHandler(ExpandedEvent, value);
        }

        public ContainerControl Form { get; set; }

        public DockPanelCollection Panels { get; } = new DockPanelCollection();

        public DockPanelCollection RootPanels { get; }

        public StringCollection TopZIndexControls { get; } = new StringCollection();

        public DockPanel ActivePanel
        {
            get => Panels.FirstOrDefault(panel => panel.ContainsFocus);
            set
            {
                if (value != null && value.Collapsed)
                {
                    value.Expand(true);
                }

                value?.Focus();
            }
        }

        public void SaveLayoutToStream(Stream stream)
        {
            using (var writer = new BinaryWriter(stream, Encoding.UTF8, true))
            {
                writer.Write(Panels.Count);
                foreach (DockPanel panel in Panels)
                {
                    writer.Write(panel.Name ?? "");
                    writer.Write((int)panel.Dock);
                    writer.Write((int)panel.Visibility);
                    writer.Write(panel.FullSize.Width);
                    writer.Write(panel.FullSize.Height);
                }
            }
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            using (var reader = new BinaryReader(stream, Encoding.UTF8, true))
            {
                int count = reader.ReadInt32();
                for (int index = 0; index < count; index++)
                {
                    string name = reader.ReadString();
                    var dock = (DockingStyle)reader.ReadInt32();
                    var visibility = (DockVisibility)reader.ReadInt32();
                    var size = new Size(reader.ReadInt32(), reader.ReadInt32());
                    Panels.FirstOrDefault(panel => (panel.Name ?? "") == name)?.SetLayout(dock, visibility, size);
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void OnPanelEvent(object key, DockPanel panel) => ((DockPanelEventHandler)Events[key])?.Invoke(this, new DockPanelEventArgs(panel));

        private class RootPanelCollection : DockPanelCollection
        {
            private readonly DockManager _manager;

            public RootPanelCollection(DockManager manager)
            {
                _manager = manager;
            }

            protected override void InsertItem(int index, DockPanel item)
            {
                base.InsertItem(index, item);
                item.Manager = _manager;
                _manager.Panels.Add(item);
            }
        }
    }
}
