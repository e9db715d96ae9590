// Stand-in for GMap.NET (GMap.NET.WindowsForms.GMapControl), written from DraveTor's callers; not
// GMap.NET's code. No tiles can be fetched here: the map is drawn on EmptyTileColor with its
// overlays on top, in Web Mercator (256 pixels per tile, 2^Zoom tiles across the world).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GMap.NET.MapProviders;

namespace GMap.NET.WindowsForms
{
    /// <summary>A map centred on <see cref="Position"/> at <see cref="Zoom"/>, showing <see cref="Overlays"/>.</summary>
    public class GMapControl : UserControl
    {
        private const double MaxLatitude = 85.05112878;

        private PointLatLng _position;
        private double _zoom = 2;
        private GMapMarker _hoveredMarker;
        private bool _dragArmed;
        private bool _dragging;
        private Point _dragFrom;
        private double _dragCentreX;
        private double _dragCentreY;
        private Cursor _cursorBeforeDrag;

        public GMapControl()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            Overlays = new MapCollection<GMapOverlay>((overlay, added) =>
            {
                overlay.Control = added ? this : null;
                Invalidate();
            });
        }

        public event MarkerClick OnMarkerClick;

        public event MarkerEnter OnMarkerEnter;

        public event MarkerLeave OnMarkerLeave;

        public event MapZoomChanged OnMapZoomChanged;

        public event MapDrag OnMapDrag;

        public MapCollection<GMapOverlay> Overlays { get; }

        public GMaps Manager { get; } = new GMaps();

        public GMapProvider MapProvider { get; set; }

        public Color EmptyTileColor { get; set; } = Color.Navy;

        public bool CanDragMap { get; set; } = true;

        public MouseButtons DragButton { get; set; } = MouseButtons.Left;

        public bool MouseWheelZoomEnabled { get; set; } = true;

        public MouseWheelZoomType MouseWheelZoomType { get; set; }

        public bool MarkersEnabled { get; set; } = true;

        public bool RoutesEnabled { get; set; } = true;

        public bool PolygonsEnabled { get; set; } = true;

        public int MinZoom { get; set; } = 2;

        public int MaxZoom { get; set; } = 17;

        // Tile and display settings with no effect without tiles.
        public float Bearing { get; set; }

        public bool GrayScaleMode { get; set; }

        public bool NegativeMode { get; set; }

        public HelperLineOptions HelperLineOption { get; set; }

        public int LevelsKeepInMemmory { get; set; }

        public int RetryLoadTile { get; set; }

        public ScaleModes ScaleMode { get; set; }

        public Color SelectedAreaFillColor { get; set; }

        public bool ShowTileGridLines { get; set; }

        /// <summary>The centre of the map; the latitude is kept within Web Mercator's range.</summary>
        public PointLatLng Position
        {
            get { return _position; }
            set
            {
                _position = new PointLatLng(Math.Max(-MaxLatitude, Math.Min(MaxLatitude, value.Lat)), value.Lng);
                Invalidate();
            }
        }

        /// <summary>The zoom level, kept between MinZoom and MaxZoom; a change raises OnMapZoomChanged.</summary>
        public double Zoom
        {
            get { return _zoom; }
            set
            {
                double zoom = Math.Max(MinZoom, Math.Min(MaxZoom, value));
                if (zoom != _zoom)
                {
                    _zoom = zoom;
                    Invalidate();
                    OnMapZoomChanged?.Invoke();
                }
            }
        }

        /// <summary>The span in degrees of the shown area.</summary>
        public RectLatLng ViewArea
        {
            get
            {
                PointLatLng topLeft = FromLocal(0, 0);
                PointLatLng bottomRight = FromLocal(ClientSize.Width, ClientSize.Height);
                return new RectLatLng(bottomRight.Lng - topLeft.Lng, topLeft.Lat - bottomRight.Lat);
            }
        }

        public GPoint FromLatLngToLocal(PointLatLng point)
        {
            PointF local = ToLocal(point);
            return new GPoint((long)Math.Round(local.X), (long)Math.Round(local.Y));
        }

        public PointLatLng FromLocalToLatLng(int x, int y)
        {
            return FromLocal(x, y);
        }

        /// <summary>Centres the route and takes the highest zoom at which all its points fit.</summary>
        public void ZoomAndCenterRoute(GMapRoute route)
        {
            if (route.Points.Count == 0)
                return;
            double left = route.Points.Min(p => WorldX(p.Lng));
            double right = route.Points.Max(p => WorldX(p.Lng));
            double top = route.Points.Min(p => WorldY(p.Lat));
            double bottom = route.Points.Max(p => WorldY(p.Lat));
            int zoom = MaxZoom;
            while (zoom > MinZoom
                && ((right - left) * WorldPixels(zoom) > ClientSize.Width || (bottom - top) * WorldPixels(zoom) > ClientSize.Height))
                zoom--;
            Position = FromWorld((left + right) / 2, (top + bottom) / 2);
            Zoom = zoom;
        }

        /// <summary>Draws the map, as on screen, into a new bitmap.</summary>
        public Image ToImage()
        {
            Bitmap image = new Bitmap(ClientSize.Width, ClientSize.Height);
            using (Graphics g = Graphics.FromImage(image))
                OnPaint(new PaintEventArgs(g, ClientRectangle));
            return image;
        }

        /// <summary>Draws the overlays in order (polygons, routes, markers), then the tooltips, then raises Paint.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(EmptyTileColor);
            SmoothingMode smoothing = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (GMapOverlay overlay in Overlays)
            {
                if (PolygonsEnabled)
                    foreach (GMapPolygon polygon in overlay.Polygons)
                    {
                        PointF[] points = polygon.Points.Select(ToLocal).ToArray();
                        if (points.Length > 2)
                        {
                            g.FillPolygon(polygon.Fill, points);
                            g.DrawPolygon(polygon.Stroke, points);
                        }
                    }
                if (RoutesEnabled)
                    foreach (GMapRoute route in overlay.Routes)
                    {
                        PointF[] points = route.Points.Select(ToLocal).ToArray();
                        if (points.Length > 1)
                            g.DrawLines(route.Stroke, points);
                    }
            }
            g.SmoothingMode = smoothing;
            if (MarkersEnabled)
            {
                foreach (GMapOverlay overlay in Overlays)
                    foreach (GMapMarker marker in overlay.Markers)
                    {
                        Place(marker);
                        marker.OnRender(g);
                    }
                foreach (GMapOverlay overlay in Overlays)
                    foreach (GMapMarker marker in overlay.Markers)
                        if (!string.IsNullOrEmpty(marker.ToolTipText)
                            && (marker.ToolTipMode == MarkerTooltipMode.Always || marker.IsMouseOver))
                            marker.ToolTip.Draw(g, marker.LocalPosition, marker.ToolTipText);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (CanDragMap && e.Button == DragButton)
            {
                _dragArmed = true;
                _dragFrom = e.Location;
                _dragCentreX = WorldX(_position.Lng);
                _dragCentreY = WorldY(_position.Lat);
            }
            base.OnMouseDown(e);
        }

        /// <summary>Pans while the drag button is held (raising OnMapDrag), else tracks the marker under the mouse.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_dragArmed && e.Location != _dragFrom)
            {
                if (!_dragging)
                {
                    _dragging = true;
                    _cursorBeforeDrag = Cursor;
                    Cursor = Cursors.SizeAll;
                }
                double scale = WorldPixels(_zoom);
                Position = FromWorld(_dragCentreX - (e.X - _dragFrom.X) / scale, _dragCentreY - (e.Y - _dragFrom.Y) / scale);
                OnMapDrag?.Invoke();
            }
            else if (!_dragging)
                Hover(MarkerAt(e.Location));
            base.OnMouseMove(e);
        }

        /// <summary>Ends a drag, or raises OnMarkerClick for the marker under the mouse.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (_dragging)
                Cursor = _cursorBeforeDrag;
            else if (_hoveredMarker != null)
                OnMarkerClick?.Invoke(_hoveredMarker, e);
            _dragArmed = false;
            _dragging = false;
            base.OnMouseUp(e);
        }

        /// <summary>Clears the marker under the mouse, unless the pointer has left for a context menu opened on it.</summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (!ContextMenuOpen())
                Hover(null);
            base.OnMouseLeave(e);
        }

        /// <summary>Whether the context menu of the map or of a control holding it is open.</summary>
        private bool ContextMenuOpen()
        {
            for (Control control = this; control != null; control = control.Parent)
                if (control.ContextMenuStrip != null && control.ContextMenuStrip.Visible)
                    return true;
            return false;
        }

        /// <summary>Zooms one level per wheel step, centring the map on the point under the mouse.</summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (MouseWheelZoomEnabled && e.Delta != 0)
            {
                double zoom = Math.Max(MinZoom, Math.Min(MaxZoom, _zoom + Math.Sign(e.Delta)));
                if (zoom != _zoom)
                {
                    Position = FromLocal(e.X, e.Y);
                    Zoom = zoom;
                }
            }
            base.OnMouseWheel(e);
        }

        private void Hover(GMapMarker marker)
        {
            if (marker == _hoveredMarker)
                return;
            if (_hoveredMarker != null)
            {
                _hoveredMarker.IsMouseOver = false;
                OnMarkerLeave?.Invoke(_hoveredMarker);
            }
            _hoveredMarker = marker;
            if (marker != null)
            {
                marker.IsMouseOver = true;
                OnMarkerEnter?.Invoke(marker);
            }
            Invalidate();
        }

        /// <summary>The topmost marker whose area holds the point, or null.</summary>
        private GMapMarker MarkerAt(Point location)
        {
            if (MarkersEnabled)
                for (int i = Overlays.Count - 1; i >= 0; i--)
                    for (int j = Overlays[i].Markers.Count - 1; j >= 0; j--)
                        if (Place(Overlays[i].Markers[j]).Contains(location))
                            return Overlays[i].Markers[j];
            return null;
        }

        /// <summary>Sets the marker's local position and returns its area.</summary>
        private Rectangle Place(GMapMarker marker)
        {
            PointF local = ToLocal(marker.Position);
            marker.LocalPosition = new Point((int)Math.Round(local.X), (int)Math.Round(local.Y));
            return new Rectangle(marker.LocalPosition.X + marker.Offset.X, marker.LocalPosition.Y + marker.Offset.Y,
                marker.Size.Width, marker.Size.Height);
        }

        private PointF ToLocal(PointLatLng point)
        {
            double scale = WorldPixels(_zoom);
            return new PointF(
                (float)((WorldX(point.Lng) - WorldX(_position.Lng)) * scale + ClientSize.Width / 2.0),
                (float)((WorldY(point.Lat) - WorldY(_position.Lat)) * scale + ClientSize.Height / 2.0));
        }

        private PointLatLng FromLocal(double x, double y)
        {
            double scale = WorldPixels(_zoom);
            return FromWorld(
                WorldX(_position.Lng) + (x - ClientSize.Width / 2.0) / scale,
                WorldY(_position.Lat) + (y - ClientSize.Height / 2.0) / scale);
        }

        /// <summary>The width of the whole world in pixels at a zoom level.</summary>
        private static double WorldPixels(double zoom)
        {
            return 256 * Math.Pow(2, zoom);
        }

        /// <summary>Longitude to a world fraction, 0 at 180° W and 1 at 180° E.</summary>
        private static double WorldX(double lng)
        {
            return (lng + 180) / 360;
        }

        /// <summary>Latitude to a world fraction, 0 at the north edge and 1 at the south edge.</summary>
        private static double WorldY(double lat)
        {
            double sin = Math.Sin(Math.Max(-MaxLatitude, Math.Min(MaxLatitude, lat)) * Math.PI / 180);
            return 0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI);
        }

        private static PointLatLng FromWorld(double x, double y)
        {
            return new PointLatLng(Math.Atan(Math.Sinh(Math.PI * (1 - 2 * y))) * 180 / Math.PI, x * 360 - 180);
        }
    }
}
