using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DraveTor.Device;
using DraveTor.UI.Classes;
using DraveTor.Windows.Forms;
using GMap.NET;
using GMap.NET.WindowsForms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Lists decoded trips and draws each on the map without the points the filters dropped;
    /// picking a trip in the list centres the map on it. Opened modeless, once for the unfiltered
    /// and once for the filtered trips.
    /// </summary>
    public partial class form_TripVisualiser : XtraForm
    {
        private readonly Dictionary<DeviceTrip, GMapRoute> _routes;

        public form_TripVisualiser(DeviceTrip[] Trips)
        {
            InitializeComponent();
            Map.MapProvider = MapProviderManager.ActiveProvider;

            var overlay = new GMapOverlay("trips");
            _routes = Trips.ToDictionary(trip => trip, trip => new GMapRoute(trip.Points.Where(point => !point.IsSpurious).Select(point => new PointLatLng(point.Latitude, point.Longitude)), trip.UniqueIdentifier.ToString("s")));
            foreach (GMapRoute route in _routes.Values)
            {
                overlay.Routes.Add(route);
            }
            Map.Overlays.Add(overlay);

            smartGrid1.Columns.Add(new SmartColumn("START", "Start (UTC)", "UniqueIdentifier", EnumDateTimeFormat.Date | EnumDateTimeFormat.Seconds) { IsRowIdentifier = true });
            smartGrid1.Columns.Add(new SmartColumn("POINTS", "Points", "Length"));
            smartGrid1.Columns.Add(new SmartColumn("POIS", "POIs", "PoiCount"));
            smartGrid1.DataSource = Trips;
        }

        private void smartGrid1_ObjectSelected(object Sender, ObjectSelectedEventArgs e)
        {
            if (e.DataSourceObject is DeviceTrip trip)
            {
                Map.ZoomAndCenterRoute(_routes[trip]);
            }
        }
    }
}
