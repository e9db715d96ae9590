// Stand-in for DevExpress.XtraGrid.Views.Card and .Tile (card and tile views), written from DraveTor's
// callers. Both draw their rows as boxes that wrap across a scrolling panel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// The scrolling panel of the card and tile views: one box per row, left to right, then down.
    /// A click or arrow key focuses (and selects) a box; Enter and other keys go to the view's KeyDown.
    /// </summary>
    internal sealed class ItemsPanel : Panel
    {
        private const int Gap = 8;
        private readonly ColumnView _view;
        private readonly Func<Size> _itemSize;
        private readonly Action<Graphics, Rectangle, int> _paintItem;

        public ItemsPanel(ColumnView view, Func<Size> itemSize, Action<Graphics, Rectangle, int> paintItem)
        {
            _view = view;
            _itemSize = itemSize;
            _paintItem = paintItem;
            AutoScroll = true;
            DoubleBuffered = true;
            TabStop = true;
            BackColor = SystemColors.Window;
            SetStyle(ControlStyles.Selectable | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Raised when a box is clicked, with its row handle.
        /// </summary>
        public event Action<int> ItemClick;

        private int PerLine => Math.Max(1, (ClientSize.Width - Gap) / (_itemSize().Width + Gap));

        public void Sync()
        {
            int lines = (_view.DataRowCount + PerLine - 1) / PerLine;
            AutoScrollMinSize = new Size(0, Gap + lines * (_itemSize().Height + Gap));
            Rectangle focused = ItemBounds(_view.FocusedRowHandle);
            if (_view.FocusedRowHandle >= 0 && (focused.Top < 0 || focused.Bottom > ClientSize.Height))
            {
                AutoScrollPosition = new Point(0, focused.Top - AutoScrollPosition.Y - Gap);
            }

            Invalidate();
        }

        private Rectangle ItemBounds(int rowHandle)
        {
            Size size = _itemSize();
            return new Rectangle(
                Gap + rowHandle % PerLine * (size.Width + Gap),
                Gap + rowHandle / PerLine * (size.Height + Gap) + AutoScrollPosition.Y,
                size.Width,
                size.Height);
        }

        private int HitTest(Point point)
        {
            int line = (point.Y - AutoScrollPosition.Y - Gap) / (_itemSize().Height + Gap);
            int rowHandle = line * PerLine + (point.X - Gap) / (_itemSize().Width + Gap);
            return point.X >= Gap && _view.IsValid(rowHandle) && ItemBounds(rowHandle).Contains(point) ? rowHandle : GridControl.InvalidRowHandle;
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            Sync();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int first = Math.Max(0, (-AutoScrollPosition.Y - Gap) / (_itemSize().Height + Gap) * PerLine);
            for (int rowHandle = first; rowHandle < _view.DataRowCount; rowHandle++)
            {
                Rectangle bounds = ItemBounds(rowHandle);
                if (bounds.Top > ClientSize.Height)
                {
                    break;
                }

                _paintItem(e.Graphics, bounds, rowHandle);
                if (_view.IsRowSelected(rowHandle))
                {
                    using (var pen = new Pen(SystemColors.Highlight, 3))
                    {
                        e.Graphics.DrawRectangle(pen, bounds);
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            _view.ClickRow(HitTest(e.Location), ModifierKeys);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int rowHandle = HitTest(e.Location);
            if (rowHandle >= 0)
            {
                ItemClick?.Invoke(rowHandle);
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            _view.RaiseDoubleClick();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Enter:
                    return true;
            }

            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            _view.RaiseKeyDown(e);
            int step = e.KeyCode == Keys.Left ? -1 : e.KeyCode == Keys.Right ? 1 : e.KeyCode == Keys.Up ? -PerLine : e.KeyCode == Keys.Down ? PerLine : 0;
            if (step != 0)
            {
                _view.ClickRow(Math.Min(Math.Max(_view.FocusedRowHandle + step, 0), _view.DataRowCount - 1), e.Modifiers);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Card
{
    public class CardOptionsBehavior : ColumnViewOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }

        public DefaultBoolean AllowDeleteRows { get; set; }

        public bool AllowExpandCollapse { get; set; } = true;

        public bool ReadOnly { get; set; }
    }

    public class CardOptionsView
    {
        public GridAnimationType AnimationType { get; set; }

        public bool ShowCardCaption { get; set; } = true;

        public bool ShowCardExpandButton { get; set; } = true;

        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class CardViewAppearances
    {
        public AppearanceObject Card { get; } = new AppearanceObject();

        public AppearanceObject FieldValue { get; } = new AppearanceObject();
    }

    /// <summary>
    /// Shows each row as a card listing "caption: text" for every visible column.
    /// </summary>
    public class CardView : ColumnView
    {
        private const int LineHeight = 18;
        private ItemsPanel _panel;

        public CardView() : base(new CardOptionsBehavior(), new ColumnViewOptionsSelection())
        {
        }

        public bool ActiveFilterEnabled { get; set; } = true;

        public int FocusedCardTopFieldIndex { get; set; }

        public CardViewAppearances Appearance { get; } = new CardViewAppearances();

        public new CardOptionsBehavior OptionsBehavior => (CardOptionsBehavior)base.OptionsBehavior;

        public CardOptionsView OptionsView { get; } = new CardOptionsView();

        internal override Control CreateDisplay()
        {
            return _panel = new ItemsPanel(this, () => new Size(220, 8 + Math.Max(1, VisibleColumns.Count()) * LineHeight), PaintCard);
        }

        internal override void SyncDisplay(bool structure) => _panel.Sync();

        private void PaintCard(Graphics graphics, Rectangle bounds, int rowHandle)
        {
            AppearanceObject card = Appearance.Card;
            using (var back = new SolidBrush(card.Options.UseBackColor ? card.BackColor : SystemColors.Control))
            {
                graphics.FillRectangle(back, bounds);
            }

            graphics.DrawRectangle(SystemPens.ControlDark, bounds);
            Font font = card.Options.UseFont ? card.Font : _panel.Font;
            int index = GetDataSourceRowIndex(rowHandle);
            int top = bounds.Top + 4;
            foreach (GridColumn column in VisibleColumns)
            {
                var line = new RectangleF(bounds.Left + 4, top, bounds.Width - 8, LineHeight);
                if (GetListValue(index, column) is Image image)
                {
                    graphics.DrawString(column.HeaderText + ":", font, SystemBrushes.ControlText, line);
                    graphics.DrawImage(image, bounds.Right - 4 - LineHeight * image.Width / Math.Max(1, image.Height), top, LineHeight * image.Width / Math.Max(1, image.Height), LineHeight);
                }
                else
                {
                    graphics.DrawString(column.HeaderText + ": " + GetDisplayText(index, column), font, SystemBrushes.ControlText, line);
                }

                top += LineHeight;
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Tile
{
    public class TileViewOptionsTiles
    {
        public bool HighlightFocusedTileOnGridLoad { get; set; }

        public Orientation Orientation { get; set; }
    }

    public class TileViewOptionsView
    {
        public GridAnimationType AnimationType { get; set; }
    }

    public class TileViewAppearances
    {
        public AppearanceObject ItemNormal { get; } = new AppearanceObject();

        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
    }

    public class TileItemElementAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    /// <summary>
    /// One piece of a tile: the column's value (text or picture), or its own Text and Image when it
    /// has no column. Elements with the same alignment are stacked.
    /// </summary>
    public class TileViewItemElement
    {
        public TileItemElementAppearances Appearance { get; } = new TileItemElementAppearances();

        public GridColumn Column { get; set; }

        public string Text { get; set; }

        public Image Image { get; set; }

        public TileItemContentAlignment ImageAlignment { get; set; }

        public TileItemContentAlignment TextAlignment { get; set; }

        public bool ImageVisible { get; set; } = true;

        public bool TextVisible { get; set; } = true;

        internal TileViewItemElement Clone() => (TileViewItemElement)MemberwiseClone();
    }

    /// <summary>
    /// The tile being drawn: a copy of the template's elements that ItemCustomize may change.
    /// </summary>
    public class TileViewItem
    {
        internal TileViewItem(IEnumerable<TileViewItemElement> elements)
        {
            Elements = elements.Select(e => e.Clone()).ToList();
        }

        public List<TileViewItemElement> Elements { get; }
    }

    public class TileViewItemClickEventArgs : EventArgs
    {
    }

    public delegate void TileViewItemClickEventHandler(object sender, TileViewItemClickEventArgs e);

    public class TileViewItemCustomizeEventArgs : EventArgs
    {
        internal TileViewItemCustomizeEventArgs(int rowHandle, TileViewItem item)
        {
            RowHandle = rowHandle;
            Item = item;
        }

        public int RowHandle { get; }

        public TileViewItem Item { get; }
    }

    public delegate void TileViewItemCustomizeEventHandler(object sender, TileViewItemCustomizeEventArgs e);

    /// <summary>
    /// Shows each row as a tile built from TileTemplate; ItemCustomize can change a tile's elements
    /// before it is drawn.
    /// </summary>
    public class TileView : ColumnView
    {
        private const int Padding = 6;
        private ItemsPanel _panel;

        public TileView() : base(new ColumnViewOptionsBehavior(), new ColumnViewOptionsSelection())
        {
        }

        public event TileViewItemClickEventHandler ItemClick;

        public event TileViewItemCustomizeEventHandler ItemCustomize;

        public TileViewAppearances Appearance { get; } = new TileViewAppearances();

        public BorderStyles BorderStyle { get; set; }

        public TileViewOptionsTiles OptionsTiles { get; } = new TileViewOptionsTiles();

        public TileViewOptionsView OptionsView { get; } = new TileViewOptionsView();

        public List<TileViewItemElement> TileTemplate { get; } = new List<TileViewItemElement>();

        internal override Control CreateDisplay()
        {
            _panel = new ItemsPanel(this, () => new Size(200, 120), PaintTile);
            _panel.ItemClick += rowHandle => ItemClick?.Invoke(this, new TileViewItemClickEventArgs());
            return _panel;
        }

        internal override void SyncDisplay(bool structure) => _panel.Sync();

        private void PaintTile(Graphics graphics, Rectangle bounds, int rowHandle)
        {
            AppearanceObject normal = Appearance.ItemNormal;
            using (var back = new SolidBrush(normal.Options.UseBackColor ? normal.BackColor : SystemColors.ControlLight))
            using (var border = new Pen(normal.Options.UseBorderColor ? normal.BorderColor : SystemColors.ControlDark))
            {
                graphics.FillRectangle(back, bounds);
                graphics.DrawRectangle(border, bounds);
            }

            var item = new TileViewItem(TileTemplate);
            ItemCustomize?.Invoke(this, new TileViewItemCustomizeEventArgs(rowHandle, item));
            int index = GetDataSourceRowIndex(rowHandle);
            Rectangle area = Rectangle.Inflate(bounds, -Padding, -Padding);
            var stacked = new Dictionary<TileItemContentAlignment, int>();
            foreach (TileViewItemElement element in item.Elements)
            {
                object value = element.Column == null ? null : GetListValue(index, element.Column);
                Image image = element.ImageVisible ? element.Image ?? value as Image : null;
                if (image != null)
                {
                    Size size = image.Width <= area.Width && image.Height <= area.Height ? image.Size : area.Size;
                    graphics.DrawImage(image, Place(stacked, element.ImageAlignment, size, area));
                }

                string text = !element.TextVisible ? null : element.Column == null ? element.Text : value is Image ? null : GetDisplayText(index, element.Column);
                if (!string.IsNullOrEmpty(text))
                {
                    Font font = element.Appearance.Normal.Options.UseFont ? element.Appearance.Normal.Font : normal.Font;
                    Size size = Size.Ceiling(graphics.MeasureString(text, font, area.Width));
                    using (var brush = new SolidBrush(normal.Options.UseForeColor ? normal.ForeColor : SystemColors.ControlText))
                    {
                        graphics.DrawString(text, font, brush, Place(stacked, element.TextAlignment, size, area));
                    }
                }
            }
        }

        /// <summary>
        /// Where an element of this size goes in the tile: at its alignment's corner, edge or
        /// centre (Default meaning top left), below or above the elements already placed there.
        /// </summary>
        private static Rectangle Place(Dictionary<TileItemContentAlignment, int> stacked, TileItemContentAlignment alignment, Size size, Rectangle area)
        {
            string name = alignment == TileItemContentAlignment.Default ? "TopLeft" : alignment.ToString();
            float across = name.EndsWith("Left") ? 0 : name.EndsWith("Right") ? 1 : 0.5f;
            float down = name.StartsWith("Top") ? 0 : name.StartsWith("Bottom") ? 1 : 0.5f;
            stacked.TryGetValue(alignment, out int offset);
            stacked[alignment] = offset + size.Height;
            int y = area.Top + (int)((area.Height - size.Height) * down) + (down == 1 ? -offset : offset);
            return new Rectangle(area.Left + (int)((area.Width - size.Width) * across), y, size.Width, size.Height);
        }
    }
}
