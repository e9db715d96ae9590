// Stand-in for GMap.NET (namespace GMap.NET.WindowsForms: overlays, markers, routes, polygons),
// written from DraveTor's callers; not GMap.NET's code.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GMap.NET.WindowsForms.ToolTips;

namespace GMap.NET.WindowsForms
{
    public enum HelperLineOptions
    {
        DontShow,
        DontShowHelperLines
    }

    public enum ScaleModes
    {
        Integer,
        ScaleUp
    }

    /// <summary>When a marker's tooltip is drawn.</summary>
    public enum MarkerTooltipMode
    {
        OnMouseOver,
        Always
    }

    public delegate void MarkerClick(GMapMarker item, MouseEventArgs e);

    public delegate void MarkerEnter(GMapMarker item);

    public delegate void MarkerLeave(GMapMarker item);

    /// <summary>A layer of polygons, routes and markers, drawn in that order.</summary>
    public class GMapOverlay : IDisposable
    {
        public GMapOverlay(string id)
        {
            Id = id;
            Markers = new MapCollection<GMapMarker>((item, added) => { item.Overlay = added ? this : null; Changed(); });
            Routes = new MapCollection<GMapRoute>((item, added) => { item.Overlay = added ? this : null; Changed(); });
            Polygons = new MapCollection<GMapPolygon>((item, added) => { item.Overlay = added ? this : null; Changed(); });
        }

        public string Id { get; }

        public MapCollection<GMapMarker> Markers { get; }

        public MapCollection<GMapRoute> Routes { get; }

        public MapCollection<GMapPolygon> Polygons { get; }

        /// <summary>The map showing this overlay, if any.</summary>
        internal GMapControl Control { get; set; }

        internal void Changed()
        {
            Control?.Invalidate();
        }

        /// <summary>Releases the pens and brushes of the routes and polygons still in the overlay.</summary>
        public void Dispose()
        {
            foreach (GMapRoute route in Routes)
                route.Dispose();
            foreach (GMapPolygon polygon in Polygons)
                polygon.Dispose();
        }
    }

    /// <summary>A point on the map drawn by <see cref="OnRender"/> at <see cref="LocalPosition"/>.</summary>
    public abstract class GMapMarker : IDisposable
    {
        private PointLatLng _position;
        private string _toolTipText;

        protected GMapMarker(PointLatLng pos)
        {
            _position = pos;
        }

        public PointLatLng Position
        {
            get { return _position; }
            set
            {
                _position = value;
                Overlay?.Changed();
            }
        }

        /// <summary>The control pixel of <see cref="Position"/>, set by the map before rendering.</summary>
        public Point LocalPosition { get; internal set; }

        /// <summary>The size of the marker's clickable area.</summary>
        public Size Size { get; set; }

        /// <summary>Where the clickable area starts, relative to <see cref="LocalPosition"/>.</summary>
        internal Point Offset { get; set; }

        public object Tag { get; set; }

        public GMapToolTip ToolTip { get; } = new GMapToolTip();

        public MarkerTooltipMode ToolTipMode { get; set; }

        public string ToolTipText
        {
            get { return _toolTipText; }
            set
            {
                _toolTipText = value;
                Overlay?.Changed();
            }
        }

        /// <summary>Whether the mouse is over the marker's area.</summary>
        public bool IsMouseOver { get; internal set; }

        internal GMapOverlay Overlay { get; set; }

        /// <summary>Draws the marker; the base draws nothing.</summary>
        public virtual void OnRender(Graphics g)
        {
        }

        /// <summary>A marker holds no drawing resources of its own.</summary>
        public void Dispose()
        {
        }
    }

    /// <summary>A line through <see cref="Points"/>, drawn with <see cref="Stroke"/>.</summary>
    public class GMapRoute : IDisposable
    {
        private Pen _stroke = new Pen(Color.Blue, 3);

        public GMapRoute(IEnumerable<PointLatLng> points, string name)
        {
            Points = new List<PointLatLng>(points);
            Name = name;
        }

        public string Name { get; }

        public List<PointLatLng> Points { get; }

        public Pen Stroke
        {
            get { return _stroke; }
            set
            {
                _stroke = value;
                Overlay?.Changed();
            }
        }

        internal GMapOverlay Overlay { get; set; }

        public virtual void Dispose()
        {
            _stroke.Dispose();
        }
    }

    /// <summary>A closed area through <see cref="GMapRoute.Points"/>, outlined with the stroke and filled with <see cref="Fill"/>.</summary>
    public class GMapPolygon : GMapRoute
    {
        public GMapPolygon(IEnumerable<PointLatLng> points, string name)
            : base(points, name)
        {
            Stroke = new Pen(Color.FromArgb(160, Color.LightSkyBlue), 1);
        }

        public Brush Fill { get; } = new SolidBrush(Color.FromArgb(30, Color.LightSkyBlue));

        public object Tag { get; set; }

        /// <summary>Tells whether the point lies inside the polygon (even-odd rule on latitude/longitude).</summary>
        public bool IsInside(PointLatLng p)
        {
            bool inside = false;
            for (int i = 0, j = Points.Count - 1; i < Points.Count; j = i++)
            {
                PointLatLng a = Points[i];
                PointLatLng b = Points[j];
                if ((a.Lat > p.Lat) != (b.Lat > p.Lat)
                    && p.Lng < (b.Lng - a.Lng) * (p.Lat - a.Lat) / (b.Lat - a.Lat) + a.Lng)
                    inside = !inside;
            }
            return inside;
        }

        public override void Dispose()
        {
            base.Dispose();
            Fill.Dispose();
        }
    }
}

namespace GMap.NET.WindowsForms.ToolTips
{
    /// <summary>The box a marker's tooltip text is drawn in.</summary>
    public class GMapToolTip
    {
        internal GMapToolTip()
        {
        }

        public Font Font { get; set; } = SystemFonts.DefaultFont;

        /// <summary>Where the box starts, relative to the marker's local position.</summary>
        public Point Offset { get; set; }

        internal void Draw(Graphics g, Point anchor, string text)
        {
            SizeF size = g.MeasureString(text, Font);
            RectangleF box = new RectangleF(anchor.X + Offset.X, anchor.Y + Offset.Y, size.Width + 8, size.Height + 8);
            g.FillRectangle(Brushes.WhiteSmoke, box);
            g.DrawRectangle(Pens.DimGray, box.X, box.Y, box.Width, box.Height);
            g.DrawString(text, Font, Brushes.Black, box.X + 4, box.Y + 4);
        }
    }
}
