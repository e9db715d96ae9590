// Stand-in for GMap.NET (namespace GMap.NET.WindowsForms.Markers), written from DraveTor's
// callers; not GMap.NET's code.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GMap.NET.WindowsForms.Markers
{
    /// <summary>Colour and size of a <see cref="GMarkerGoogle"/> pin.</summary>
    public enum GMarkerGoogleType
    {
        blue,
        blue_small,
        green,
        green_small,
        purple,
        red,
        red_dot,
        yellow
    }

    /// <summary>A pin whose tip stands on the marker's position.</summary>
    public class GMarkerGoogle : GMapMarker
    {
        private readonly GMarkerGoogleType _type;

        public GMarkerGoogle(PointLatLng p, GMarkerGoogleType type)
            : base(p)
        {
            _type = type;
            Size = type == GMarkerGoogleType.blue_small || type == GMarkerGoogleType.green_small ? new Size(12, 20) : new Size(20, 32);
            Offset = new Point(-Size.Width / 2, -Size.Height);
        }

        public override void OnRender(Graphics g)
        {
            int w = Size.Width;
            Point tip = LocalPosition;
            // A circle of the pin's width on top, closed by two lines down to the tip.
            Rectangle head = new Rectangle(tip.X - w / 2, tip.Y - Size.Height, w, w);
            using (GraphicsPath pin = new GraphicsPath())
            using (Brush fill = new SolidBrush(Colour(_type)))
            {
                pin.AddArc(head, 135, 270);
                pin.AddLine(head.Right - w * 0.15f, head.Bottom - w * 0.15f, tip.X, tip.Y);
                pin.CloseFigure();
                SmoothingMode smoothing = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillPath(fill, pin);
                g.DrawPath(Pens.Black, pin);
                g.FillEllipse(_type == GMarkerGoogleType.red_dot ? Brushes.Black : Brushes.White,
                    tip.X - w / 6f, head.Top + w / 2f - w / 6f, w / 3f, w / 3f);
                g.SmoothingMode = smoothing;
            }
            base.OnRender(g);
        }

        private static Color Colour(GMarkerGoogleType type)
        {
            switch (type)
            {
                case GMarkerGoogleType.blue:
                case GMarkerGoogleType.blue_small:
                    return Color.DodgerBlue;
                case GMarkerGoogleType.green:
                case GMarkerGoogleType.green_small:
                    return Color.LimeGreen;
                case GMarkerGoogleType.purple:
                    return Color.MediumPurple;
                case GMarkerGoogleType.yellow:
                    return Color.Gold;
                default:
                    return Color.Red;
            }
        }
    }
}
