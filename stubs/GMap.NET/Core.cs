// Stand-in for GMap.NET (namespace GMap.NET), written from DraveTor's callers; not GMap.NET's code.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GMap.NET
{
    /// <summary>A latitude/longitude pair in degrees.</summary>
    public struct PointLatLng
    {
        /// <summary>The point (0, 0), used by callers as "no point".</summary>
        public static readonly PointLatLng Empty = new PointLatLng();

        public PointLatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        public double Lat { get; set; }

        public double Lng { get; set; }
    }

    /// <summary>A pixel position on the map control.</summary>
    public struct GPoint
    {
        public GPoint(long x, long y)
        {
            X = x;
            Y = y;
        }

        public long X { get; }

        public long Y { get; }
    }

    /// <summary>The size in degrees of the area the map shows.</summary>
    public struct RectLatLng
    {
        public RectLatLng(double widthLng, double heightLat)
        {
            WidthLng = widthLng;
            HeightLat = heightLat;
        }

        public double WidthLng { get; }

        public double HeightLat { get; }
    }

    /// <summary>Where tiles would come from; no tiles are fetched here.</summary>
    public enum AccessMode
    {
        ServerAndCache,
        ServerOnly
    }

    /// <summary>How the mouse wheel zooms: at the mouse position, which becomes the centre.</summary>
    public enum MouseWheelZoomType
    {
        MousePositionAndCenter
    }

    /// <summary>Raised while the user drags the map.</summary>
    public delegate void MapDrag();

    /// <summary>Raised when the zoom level changes.</summary>
    public delegate void MapZoomChanged();

    /// <summary>The tile manager settings of a map control.</summary>
    public class GMaps
    {
        internal GMaps()
        {
        }

        public AccessMode Mode { get; set; }
    }

    /// <summary>
    /// A list of overlays or overlay items; every change tells the owner, which keeps the item's
    /// link to it and repaints the map.
    /// </summary>
    public class MapCollection<T> : Collection<T>
    {
        private readonly Action<T, bool> _attach;

        internal MapCollection(Action<T, bool> attach)
        {
            _attach = attach;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            _attach(item, true);
        }

        protected override void SetItem(int index, T item)
        {
            _attach(this[index], false);
            base.SetItem(index, item);
            _attach(item, true);
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            _attach(item, false);
        }

        protected override void ClearItems()
        {
            List<T> items = new List<T>(this);
            base.ClearItems();
            items.ForEach(item => _attach(item, false));
        }
    }
}
