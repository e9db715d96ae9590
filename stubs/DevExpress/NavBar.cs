// Stand-in for DevExpress.XtraNavBar, written from DraveTor's callers.
// The nav bar paints its groups and links as rows; a click on a caption expands the group, a click on a link raises LinkClicked.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;

namespace DevExpress.XtraNavBar
{
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link)
        {
            Link = link;
        }

        public NavBarItemLink Link { get; }
    }

    public class NavBarItem : Component
    {
        private string _caption = "";

        public event NavBarLinkEventHandler LinkClicked;

        public string Caption
        {
            get => _caption;
            set
            {
                _caption = value;
                BarLayout.Raise();
            }
        }

        public object Tag { get; set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        internal void OnLinkClicked(NavBarItemLink link) => LinkClicked?.Invoke(this, new NavBarLinkEventArgs(link));
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item)
        {
            Item = item;
        }

        public NavBarItem Item { get; }

        public void PerformClick() => Item.OnLinkClicked(this);
    }

    public class NavBarGroup : Component
    {
        private string _caption = "";
        private bool _expanded;

        public string Caption
        {
            get => _caption;
            set
            {
                _caption = value;
                BarLayout.Raise();
            }
        }

        public bool Expanded
        {
            get => _expanded;
            set
            {
                _expanded = value;
                BarLayout.Raise();
            }
        }

        public int SelectedLinkIndex { get; set; }

        public LayoutCollection<NavBarItemLink> ItemLinks { get; } = new LayoutCollection<NavBarItemLink>();

        public NavBarItemLink AddItem()
        {
            var link = new NavBarItemLink(new NavBarItem());
            ItemLinks.Add(link);
            return link;
        }
    }

    public class NavBarControl : ScrollableControl, ISupportInitialize
    {
        private const int GroupHeight = 24;
        private const int LinkHeight = 20;
        private NavBarItemLink _selectedLink;

        public NavBarControl()
        {
            AutoScroll = true;
            DoubleBuffered = true;
            BarLayout.RebuildOnChange(this, () =>
            {
                AutoScrollMinSize = new Size(0, Rows().Select(row => row.Bounds.Bottom).DefaultIfEmpty(AutoScrollPosition.Y).Last() - AutoScrollPosition.Y);
                Invalidate();
            });
        }

        public LayoutCollection<NavBarGroup> Groups { get; } = new LayoutCollection<NavBarGroup>();

        public NavBarItemLink SelectedLink
        {
            get => _selectedLink;
            set
            {
                _selectedLink = value;
                Invalidate();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal IEnumerable<(Rectangle Bounds, NavBarGroup Group, NavBarItemLink Link)> Rows()
        {
            int y = AutoScrollPosition.Y;
            foreach (NavBarGroup group in Groups)
            {
                yield return (new Rectangle(0, y, ClientSize.Width, GroupHeight), group, null);
                y += GroupHeight;
                if (group.Expanded)
                {
                    foreach (NavBarItemLink link in group.ItemLinks)
                    {
                        yield return (new Rectangle(0, y, ClientSize.Width, LinkHeight), group, link);
                        y += LinkHeight;
                    }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                foreach (var row in Rows())
                {
                    if (row.Link == null)
                    {
                        e.Graphics.FillRectangle(SystemBrushes.ControlDark, row.Bounds);
                        TextRenderer.DrawText(e.Graphics, (row.Group.Expanded ? "\u25BE " : "\u25B8 ") + row.Group.Caption, bold, row.Bounds, SystemColors.ControlText, TextFormatFlags.VerticalCenter);
                        continue;
                    }

                    AppearanceObject look = row.Link.Item.Appearance;
                    bool selected = row.Link == _selectedLink;
                    Color back = selected ? SystemColors.Highlight : look.BackColor.IsEmpty ? BackColor : look.BackColor;
                    Color fore = selected ? SystemColors.HighlightText : look.ForeColor.IsEmpty ? ForeColor : look.ForeColor;
                    using (var brush = new SolidBrush(back))
                    {
                        e.Graphics.FillRectangle(brush, row.Bounds);
                    }

                    TextRenderer.DrawText(e.Graphics, "   " + row.Link.Item.Caption, Font, row.Bounds, fore, TextFormatFlags.VerticalCenter);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (var row in Rows())
            {
                if (row.Bounds.Contains(e.Location))
                {
                    if (row.Link == null)
                    {
                        row.Group.Expanded = !row.Group.Expanded;
                    }
                    else
                    {
                        row.Link.PerformClick();
                    }

                    return;
                }
            }
        }
    }
}
