/*
 * Manages the trip editor's map and its link to the speed graph and the ribbon. AddOverlay gives
 * each trip its own overlay and route, registered in _overlays and _routes under the trip's
 * OverlayId and RouteId. SelectTrip needs that route to exist. It restyles the route, feeds the
 * chosen trip's points to the speed graph and moves that trip's overlay above the others. When the
 * graph marker moves, PointMoved looks up the same index in _selectedPoints and moves the shared
 * _marker there. RefreshPoiMarkers rebuilds the start, end and POI markers, SaveChanges and
 * CancelChanges persist or drop the edited Trips lists, and the remaining handlers keep the ribbon
 * and dock panel menu in step.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;
using DraveTor.UI.Classes;
using DraveTor.UI.Controls;
using DraveTor.UI.Forms.Base;
using DraveTor.UI.Resources;
using DraveTor.UI.Resources.Icons_32x32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DraveTor.UI.Forms
{
    public partial class form_TripEdit : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Requires that AddOverlay has already run for SelectedTrip, because the route is read
        /// with the _routes indexer, which throws KeyNotFoundException for an unknown RouteId.
        /// </summary>
        private void SelectTrip(Trip SelectedTrip, bool MustCleanGeoPoints)
        {
            // Reselecting the current trip returns at once, so the graph position and the map zoom
            // are left as they are.
            if (_selectedTrip == SelectedTrip)
            {
                return;
            }

            // Reset colour of currently selected route if one exists
            if (_selectedRoute != null && _selectedTrip != null)
            {
                // Returns the previous route to its unselected look, which is its own trip colour
                // at width 3, matching the stroke AddOverlay gave it.
                _selectedRoute.Stroke = new Pen(_selectedTrip.TripColour, 3);
            }

            _selectedTrip = SelectedTrip;
            // From here on, the graph, _geoPoint and PointMoved all index into _selectedPoints, so
            // it must be the same sequence the graph is given below.
            _selectedPoints = SelectedTrip.PointCache;

            bool wasCleaned = false;
            if (MustCleanGeoPoints)
            {
                // Clean up and smooth out points for selected trip
                Geometry.CleanPoints(_selectedPoints, (Program.UserSettings?.StopInterval * 60) ?? 300, ref wasCleaned);
                // SmoothPoints returns a new sequence that replaces _selectedPoints, so the graph
                // and marker work on the smoothed points rather than on PointCache.
                _selectedPoints = Geometry.SmoothPoints(_selectedPoints);
            }

            // This is null when the trip has no points.
            _geoPoint = _selectedPoints.FirstOrDefault();

            // Get route details
            string id = SelectedTrip.RouteId;
            string overlayId = SelectedTrip.OverlayId;
            _selectedRoute = _routes[id];

            // With several trips in the grid, the selected route keeps its own colour but is
            // widened to 4 so it stands out; a lone trip is simply drawn red at width 3.
            if (smartGrid1.RowCount > 1)
            {
                // set selected route colour
                _selectedRoute.Stroke = new Pen(_selectedTrip.TripColour, 4);
            }
            else
            {
                _selectedRoute.Stroke = new Pen(Color.Red, 3);
            }

            tripSpeedGraph1.Points = _selectedPoints;
            tripSpeedGraph1.Start = _selectedTrip.StartDescription;
            tripSpeedGraph1.End = _selectedTrip.EndDescription;
            tripSpeedGraph1.ResetGraph();
            tripSpeedGraph1.MarkerIndex = 0;
            lblStart.Text = tripSpeedGraph1.Start;
            lblEnd.Text = tripSpeedGraph1.End;

            // Program.Device is dereferenced without a check, so a device must be set before any
            // trip is selected.
            Text = "Trip Editor - " + Program.Device.RegistrationNumber + " (" + Program.Device.Make + ")";

            // Set ribbon options
            btnRibbonSplitTrip.Enabled = (_selectedRoute != null);
            btnRibbonDeleteTrip.Enabled = (_selectedRoute != null);
            btnRibbonPrint.Enabled = (_selectedRoute != null);
            btnRibbonZoomTripFit.Enabled = (_selectedRoute != null);
            btnRibbonZoomTripStart.Enabled = (_selectedRoute != null);
            btnRibbonZoomTripEnd.Enabled = (_selectedRoute != null);
            btnRibbonPlayTrip.Enabled = (_selectedRoute != null);
            btnRibbonExportKml.Enabled = (_selectedRoute != null);
            btnRibbonSave.Enabled = (_selectedRoute != null);

            btnTitlePrint.Enabled = (_selectedRoute != null);
            btnTitleZoomTripStart.Enabled = (_selectedRoute != null);
            btnTitleZoomTripMiddle.Enabled = (_selectedRoute != null);
            btnTitleZoomTripEnd.Enabled = (_selectedRoute != null);
            btnTitlePlayTrip.Enabled = (_selectedRoute != null);

            // Moving the selected overlay and then the POI and marker overlays to the end of
            // Map.Overlays puts them last in draw order. The selected route is then drawn over the
            // other trips, and the markers over it.
            if (_selectedRoute != null)
            {
                if (_overlays.ContainsKey(overlayId))
                {
                    GMapOverlay overlay = _overlays[overlayId];
                    Map.Overlays.Remove(overlay);
                    Map.Overlays.Add(overlay);

                    Map.Overlays.Remove(_poiOverlay);
                    Map.Overlays.Add(_poiOverlay);

                    Map.Overlays.Remove(_markerOverlay);
                    Map.Overlays.Add(_markerOverlay);
                }

                Map.ZoomAndCenterRoute(_selectedRoute);
            }
        }

        /// <summary>
        /// e.Position is an index into _selectedPoints. Any exception here, such as an index out of
        /// range or a null _marker before AddMarkers has run, is swallowed and the labels keep
        /// their previous values.
        /// </summary>
        private void tripSpeedGraph1_PointMoved(object sender, PointMovedEventArgs e)
        {
            try
            {
                // Display GeoPoint details
                _geoPoint = _selectedPoints[e.Position];
                lblDateTime.Text = Program.UserSettings.IncludeTimeZone ? _geoPoint.DateTimeLocalWithUtcOffsetText : _geoPoint.DateTimeLocalText;

                // select GeoPoint on map
                _marker.Position = new PointLatLng(_geoPoint.Latitude, _geoPoint.Longitude);
                // Tag holds the GeoPoint so later handlers can read back the point the marker
                // stands on.
                _marker.ToolTipText = GetMarkerTooltipText(EnumTooltipType.TripPoint, null, _geoPoint, null);
                _marker.Tag = _geoPoint;
                // Shifts the tooltip down by the marker's height.
                _marker.ToolTip.Offset = new Point(0, _marker.Size.Height);
                // Pans the map so it follows the graph marker.
                Map.Position = _marker.Position;
            }
            catch
            {
                // squelsh errors
            }
        }

        /// <summary>
        /// Does nothing when the trip's OverlayId is already registered, so it can be called again
        /// for the same trip without duplicating routes.
        /// </summary>
        private void AddOverlay(Trip Trip, bool MustCleanGeoPoints)
        {
            // Add overlay and incorporate into trips map


            string id = Trip.RouteId;
            string overlayId = Trip.OverlayId;

            if (!_overlays.ContainsKey(overlayId))
            {
                GMapOverlay overlay = new GMapOverlay(overlayId);
                List<PointLatLng> routePoints = new List<PointLatLng>();
                List<GeoPoint> points;

                if (MustCleanGeoPoints)
                {
                    // Clean up and smooth out points
                    bool wasCleaned = false;
                    // Works on a copy of PointCache, so the list built here only affects the drawn
                    // route.
                    points = Trip.PointCache.ToList();
                    Geometry.CleanPoints(points.ToArray(), (Program.UserSettings?.StopInterval * 60) ?? 300, ref wasCleaned);
                    points = Geometry.SmoothPoints(points.ToArray()).ToList();

                    // If smoothing leaves a first point other than the trip's StartGeoPoint, the
                    // start point is put back at index 0 so the line begins at the start marker.
                    if (points.Count > 0 && points[0]!=Trip.StartGeoPoint)
                    {
                        points.Insert(0, Trip.StartGeoPoint);
                    }
                }
                else
                {
                    points = Trip.PointCache.ToList();
                }

                points.ForEach(item => routePoints.Add(new PointLatLng(item.Latitude, item.Longitude)));
                GMapRoute route = new GMapRoute(routePoints, id);
                route.Stroke = new Pen(Trip.TripColour, 3);
                overlay.Routes.Add(route);


                // Inserting at index 0 puts a new trip underneath existing overlays, so the
                // markers and the selected route stay on top.
                Map.Overlays.Insert(0, overlay);
                // Both dictionaries are filled together; RemoveOverlay and SelectTrip rely on them
                // holding matching entries.
                _overlays.Add(overlayId, overlay);
                _routes.Add(id, route);
            }
        }

        /// <summary>
        /// The route entry is only removed when the overlay key is found, so _overlays and _routes
        /// stay in step.
        /// </summary>
        private void RemoveOverlay(Trip trip)
        {
            // remove overlay and route
            string overlayId = trip.OverlayId;
            string routeId = trip.RouteId;

            if (_overlays.ContainsKey(overlayId))
            {
                Map.Overlays.Remove(_overlays[overlayId]);
                _routes.Remove(routeId);
                _overlays.Remove(overlayId);
            }
        }

        /// <summary>
        /// Rebuilds the POI markers first and creates the marker overlay once, on first use.
        /// _marker is then set to a new yellow marker at the trip start; PointMoved later moves
        /// this marker along the route.
        /// </summary>
        private void AddMarkers(Trip Trip)
        {
            RefreshPoiMarkers();

            // Add marker to trip start
            if (_markerOverlay == null)
            {
                _markerOverlay = new GMapOverlay("Markers");
                Map.Overlays.Add(_markerOverlay);
            }

            // Add start marker
            if (Trip.StartLatitude.HasValue && Trip.StartLongitude.HasValue)
            {
                PointLatLng point = new PointLatLng(Trip.StartLatitude.Value, Trip.StartLongitude.Value);

                _marker = new GMarkerGoogle(point, GMarkerGoogleType.yellow);

                _markerOverlay.Markers.Add(_marker);

                // Add tooltip
                string tooltip = string.Format("{0:ddd, d MMM yyy HH:mm:ss}", Trip.StartDateLocal);
                _marker.ToolTipMode = MarkerTooltipMode.OnMouseOver;
                _marker.ToolTipText = GetMarkerTooltipText(EnumTooltipType.TripPoint, null, Trip.StartGeoPoint, null);
                // Keeps the tooltip's font family but sets the size to 8 points, as the POI
                // markers do.
                _marker.ToolTip.Font = new Font(_marker.ToolTip.Font.FontFamily, 8F);
            }
        }

        /// <summary>
        /// Records each new marker position once, in order; a repeated position is not added again.
        /// </summary>
        private void draveTorMarker_MarkerPaint(object Sender, MarkerPaintEventArgs e)
        {
            if (!_locationHistory.Contains(e.CurrentPosition))
            {
                _locationHistory.Add(e.CurrentPosition);
            }

            // Once there are more than five positions, the last five recorded are left out and the
            // rest are averaged. For example, eight positions use the first three, giving two
            // bearings to average.
            if (_locationHistory.Count > 5)
            {
                PointLatLng[] PointsArray = _locationHistory.Take(_locationHistory.Count - 5).ToArray();
                e.DegreesOfDirection = AverageBearing(PointsArray);
            }
        }

        /// <summary>
        /// Returns the plain arithmetic mean of the DegreeBearing values between neighbouring
        /// points. For example, bearings of 80 and 100 from three points give 90.
        /// </summary>
        private static double AverageBearing(PointLatLng[] Points)
        {
            double totalBearing = 0;

            // Needs at least one point; the caller passes only at least one. The sum is divided by
            // the number of bearings between consecutive points.
            PointLatLng previous = Points[0];
            for (int i = 1; i < Points.Length; i++)
            {
                PointLatLng current = Points[i];
                totalBearing += Geometry.DegreeBearing(previous.Lat, previous.Lng, current.Lat, current.Lng);
                previous = current;
            }

            // A single point gives no bearings, so 0 is returned instead of dividing by zero.
            return Points.Length > 1 ? totalBearing / (Points.Length - 1) : 0;
        }

        /// <summary>
        /// Creates the POI overlay on first use, then clears and fully rebuilds it, so repeated
        /// calls do not pile up markers. Trips must not be empty, because First and Last throw on
        /// an empty list.
        /// </summary>
        private void RefreshPoiMarkers()
        {
            if (_poiOverlay == null)
            {
                _poiOverlay = new GMapOverlay("PoiMarkers");
                Map.Overlays.Add(_poiOverlay);
            }

            _poiOverlay.Markers.Clear();

            // Add start marker
            Trip firstTrip = Trips.First();
            if (firstTrip.StartLatitude.HasValue && firstTrip.StartLongitude.HasValue)
            {
                PointLatLng point = new PointLatLng(firstTrip.StartLatitude.Value, firstTrip.StartLongitude.Value);
                GMarkerGoogle startMarker = new GMarkerGoogle(point, GMarkerGoogleType.green_small);
                startMarker.ToolTipMode = MarkerTooltipMode.OnMouseOver;
                startMarker.ToolTipText = GetMarkerTooltipText(EnumTooltipType.TripStart, firstTrip, null, null);
                startMarker.ToolTip.Font = new Font(startMarker.ToolTip.Font.FontFamily, 8F);
                _poiOverlay.Markers.Add(startMarker);
            }

            // Add end marker
            Trip lastTrip = Trips.Last();
            if (lastTrip.EndLatitude.HasValue && lastTrip.EndLongitude.HasValue)
            {
                PointLatLng point2 = new PointLatLng(lastTrip.EndLatitude.Value, lastTrip.EndLongitude.Value);
                GMarkerGoogle endMarker = new GMarkerGoogle(point2, GMarkerGoogleType.red_dot);
                endMarker.ToolTipMode = MarkerTooltipMode.OnMouseOver;
                endMarker.ToolTipText = GetMarkerTooltipText(EnumTooltipType.TripEnd, lastTrip, null, null);
                endMarker.ToolTip.Font = new Font(endMarker.ToolTip.Font.FontFamily, 8F);
                _poiOverlay.Markers.Add(endMarker);
            }

            // Add regular POI markers
            foreach (Trip trip in Trips)
            {
                // POI markers are the points whose FixType is PointOfInterestOld, the same filter
                // SaveChanges uses for PoiCount.
                List<GeoPoint> points = trip.PointCache.Where(item => item.FixType == EnumFixType.PointOfInterestOld).ToList();
                foreach (GeoPoint p in points)
                {
                    GMarkerGoogle marker = new GMarkerGoogle(new PointLatLng(p.Latitude, p.Longitude), GMarkerGoogleType.blue_small);
                    marker.Tag = p;
                    GeoName geoName = null;

                    // find private geoname on top of this point
                    GeoName privateGeoName = Proximity.GetClosestGeoName(false, p.Latitude, p.Longitude, Program.Device.DeviceId, Program.IsConnectedToInternet());
                    if (privateGeoName != null)
                    {
                        if (privateGeoName.IsPrivate && Geometry.GeoDistance(p.Latitude, p.Longitude, privateGeoName.Latitude, privateGeoName.Longitude) <= 10)
                        {
                            geoName = privateGeoName;
                        }
                    }

                    marker.ToolTipMode = MarkerTooltipMode.OnMouseOver;
                    marker.ToolTipText = GetMarkerTooltipText(EnumTooltipType.POI, null, p, geoName);
                    marker.ToolTip.Font = new Font(marker.ToolTip.Font.FontFamily, 8F);

                    _poiOverlay.Markers.Add(marker);
                }
            }
        }

        private void Map_MouseEnter(object sender, EventArgs e)
        {
            // Gives the map focus on hover so keyboard and mouse-wheel input reach it without a
            // click first.
            Map.Focus();
        }

        private void btnZoomAll_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Defers ZoomAndCenterRoute by 500 ms with a Windows Forms timer, whose Tick runs on the
        /// UI thread. It is only armed when a route is already selected.
        /// </summary>
        private void Map_Load(object sender, EventArgs e)
        {
            if (_selectedRoute != null)
            {
                Timer timer = new Timer();
                timer.Interval = 500;
                timer.Tick += timer_Tick;
                timer.Start();
            }
        }

        /// <summary>
        /// Stops the timer after the first tick, so the zoom happens once.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            Map.ZoomAndCenterRoute(_selectedRoute);
            Timer timer = sender as Timer;
            if (timer != null)
            {
                timer.Stop();
            }
        }

        private void tripSpeedGraph1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Iterates backwards so removing items does not skip the next entry. The dirty and deleted
        /// flags are cleared before each trip leaves the list. It returns true in every case.
        /// </summary>
        private bool CancelChanges()
        {
            // Changes were cancelled
            // Remove all trips
            for (int x = Trips.Count - 1; x >= 0; x--)
            {
                Trip trip = Trips[x];
                trip.IsDirty = false;
                trip.IsDeleted = false;
                Trips.Remove(trip);
            }

            return true;
        }

        /// <summary>
        /// More than one entry in Trips takes the multi-trip path, which links new trips to
        /// _originalTrip; a single trip is just saved in place. Either way it returns true.
        /// </summary>
        private bool SaveChanges()
        {
            // Changes were accepted
            // Write changes to trips in the Trips collection
            // If more than one trip exists, then trip has been split.  We will need to add a trip link.

            if (Trips.Count > 1)
            {
                // Delete existing trip links for trip
                foreach (TripLink tl in TripLink.GetCombineLinks(_originalTrip.TripId))
                {
                    tl.Delete();
                }

                foreach (Trip trip in NewTrips)
                {
                    trip.IsDeleted = false;
                    // PoiCount is recounted from the cache with the same PointOfInterestOld filter
                    // used for the map markers.
                    trip.PoiCount = trip.PointCache.Where(item => item.FixType == EnumFixType.PointOfInterestOld).Count();

                    // Find any alert points for this trip
                    AutoMark.ApplyAutoMark(trip, trip.DeviceId);

                    if (trip.TripId == 0)
                    {
                        // New trip - create it and create combined trip link
                        trip.Insert();
                        // The link uses the TripId read after Insert, so Insert must run first.
                        TripLink.Add(trip.TripId, _originalTrip.TripId, TripLink.LinkAction.Combine);
                    }
                    else
                    {
                        // Existing trip - update it
                        trip.Update();
                    }
                }

                foreach (Trip trip in UpdatedTrips)
                {
                    // Remove deleted property from trip
                    trip.IsDeleted = false;
                    // On this path, updated trips have their type reset to TripType.IdNew and
                    // their reason cleared, which the single-trip path does not do.
                    trip.TripTypeId = TripType.IdNew;
                    trip.TripReason = null;
                    trip.PoiCount = trip.PointCache.Where(item => item.FixType == EnumFixType.PointOfInterestOld).Count();

                    if (trip.TripId == 0)
                    {
                        // New trip - create it and create combined trip link
                        trip.Insert();
                        TripLink.Add(trip.TripId, _originalTrip.TripId, TripLink.LinkAction.Combine);
                    }
                    else
                    {
                        // Existing trip - update it
                        trip.Update();
                        // The geodata update only follows Update here; inserted trips get a
                        // combine link instead.
                        trip.UpdateGeoDataAdmin();
                    }
                }

                foreach (Trip trip in DeletedTrips)
                {
                    trip.Delete();

                    // If trip has just been created and then deleted, then it would 
                    // also exist in UpdatedTrips.  We must remove this as the code
                    // from above is going to be applied if in both lists
                    if (UpdatedTrips.Contains(trip))
                    {
                        UpdatedTrips.Remove(trip);
                    }

                    if (NewTrips.Contains(trip))
                    {
                        NewTrips.Remove(trip);
                    }
                }
            }
            else
            {
                // Single-trip path: Save is used instead of Insert or Update, no trip links are
                // touched, and the trip type is left unchanged.
                foreach (Trip trip in UpdatedTrips)
                {
                    // Remove deleted property from trip
                    trip.IsDeleted = false;
                    trip.PoiCount = trip.PointCache.Where(item => item.FixType == EnumFixType.PointOfInterestOld).Count();
                    trip.Save();
                    trip.UpdateGeoDataAdmin();
                }

                foreach (Trip trip in NewTrips)
                {
                    // Remove deleted property from trip
                    trip.IsDeleted = false;
                    trip.PoiCount = trip.PointCache.Where(item => item.FixType == EnumFixType.PointOfInterestOld).Count();

                    // Find any alert points for this trip
                    AutoMark.ApplyAutoMark(trip, trip.DeviceId);

                    trip.Save();
                }

                foreach (Trip trip in DeletedTrips)
                {
                    // After deleting, the trip is taken out of UpdatedTrips and NewTrips so those
                    // lists no longer hold it.
                    trip.Delete();

                    if (UpdatedTrips.Contains(trip))
                    {
                        UpdatedTrips.Remove(trip);
                    }

                    if (NewTrips.Contains(trip))
                    {
                        NewTrips.Remove(trip);
                    }
                }
            }
            return true;
        }

        private void SetScreen()
        {
            // Splitting needs exactly one selected row, and splitting or listing by POI also needs
            // a selected trip with at least one POI. Delete works on any non-empty selection.
            btnRibbonSplitTrip.Enabled = Program.Device != null && smartGrid1.SelectedRowCount == 1;
            btnRibbonSplitTripPoi.Enabled = Program.Device != null && smartGrid1.SelectedRowCount == 1 && _selectedTrip != null && _selectedTrip.PoiCount > 0;
            btnRibbonListPoi.Enabled = Program.Device != null && smartGrid1.SelectedRowCount == 1 && _selectedTrip != null && _selectedTrip.PoiCount > 0;
            btnRibbonDeleteTrip.Enabled = Program.Device != null && smartGrid1.SelectedRowCount > 0;
            btnRibbonSave.Enabled = Program.Device != null && HasChanges();
            // When there is nothing to save, the cancel button reads "Close".
            btnRibbonCancel.Caption = btnRibbonSave.Enabled ? "Cancel" : "Close";
            // The POI split button is hidden entirely rather than greyed out when it cannot be
            // used.
            btnRibbonSplitTripPoi.Visibility = btnRibbonSplitTripPoi.Enabled ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        private void ResetPanels()
        {
            // Restore the default dockable panels arrangement
            if (_dockedPanelsLayoutStream != null)
            {
                // The stream is rewound because an earlier read leaves its position at the end,
                // and RestoreLayoutFromStream reads from the current position.
                _dockedPanelsLayoutStream.Seek(0, System.IO.SeekOrigin.Begin);
                dockManager1.RestoreLayoutFromStream(_dockedPanelsLayoutStream);
            }

            // The restored layout changes panel visibility, so the menu checks are rebuilt to
            // match.
            RefreshDockedPanelsPopupMenu();
        }

        private void RefreshDockedPanelsPopupMenu()
        {
            //  Rebuilds the dockable panel popup menu.
            if (_suspendDockPanelMenuLayout)
            {
                return;
            }

            this.popupMenu1.ItemLinks.Clear();
            foreach (DockPanel panel in this.dockManager1.Panels)
            {
                //  Each dock panel's visibility is represented in the popup menu by a check item.
                BarCheckItem item = new BarCheckItem(ribbon.Manager, panel.Visibility != DockVisibility.Hidden);
                item.GroupIndex = 1;
                item.Caption = panel.Text;
                item.Tag = panel;
                this.popupMenu1.AddItem(item);
                // Each rebuild creates new items, each with its own handler, after the old links
                // have been cleared.
                item.ItemClick += new ItemClickEventHandler(btnRibbonDockingPanels_ItemClick);
            }
        }

        private void btnRibbonDockingPanels_ItemClick(object sender, ItemClickEventArgs e)
        {
            //  Processes the ItemClick event for each dockable panel's popup menu item.                        

            DockPanel panel = e.Item.Tag as DockPanel;
            if (panel != null)
            {
                // A docked child panel is swapped for its root panel, so the whole container is
                // shown and activated.
                if (panel.RootPanel != null)
                {
                    panel = panel.RootPanel;
                }
                // A floating panel is shown and a hidden one is set to auto-hide; a panel that is
                // already docked visibly keeps its state and is only activated.
                if (panel.Dock == DockingStyle.Float)
                    panel.Show();
                else if (panel.Visibility == DockVisibility.Hidden)
                    panel.Visibility = DockVisibility.AutoHide;
                this.dockManager1.ActivePanel = panel;
            }
        }

        private void dockManager1_PanelStateChanged(object sender, DockPanelEventArgs e)
        {
            // Any panel state change rebuilds the menu, keeping the check marks in line with
            // actual visibility.
            RefreshDockedPanelsPopupMenu();
        }

        private void btnRibbonFullScreen_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedToggleFullScreen();
        }
    }
}
