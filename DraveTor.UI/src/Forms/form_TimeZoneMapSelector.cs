/*
 * Shows a map of time zone boundaries and lets the user pick a zone by hovering and clicking it,
 * then confirm with Select (or Ctrl+S). OnLoad configures the map and loads one polygon per
 * boundary file into a single overlay, tagging each polygon with its IANA id. Mouse moves find the
 * zone under the pointer and cache its outline in screen pixels for Map_Paint to fill. A mouse-up
 * without a drag turns that id into SelectedTimeZone. A check button switches the mouse to a
 * two-click distance measurement drawn in the same paint handler, and OnFormClosing refuses an OK
 * close until a zone has been chosen.
 */
namespace DraveTor.UI.Forms
{
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Docking;
    using GMap.NET;
    using GMap.NET.WindowsForms;
    using Geometrics;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using UI.Classes;
    using Windows.Forms;
    public partial class form_TimeZoneMapSelector : DevExpress.XtraBars.Ribbon.RibbonForm
    {

        #region Members

        /// <summary>Stream for saving and resetting the pane layout of the window.</summary>
        private MemoryStream _dockedPanelsLayoutStream;
        /// <summary>The overlay holding the time zone polygons of the map.</summary>
        private GMapOverlay _overlay;
        /// <summary>The start location point of the distance measurement.</summary>
        private PointLatLng? _measureDistanceStart;
        /// <summary>The end location point.</summary>
        private PointLatLng? _measureDistanceEnd = null;
        /// <summary>The map marker of where the mouse was located.</summary>
        private PointLatLng? _mouseDownLocation;
        /// <summary>Flag determining whether the measure distance is being actively measured or if its completed.</summary>
        private bool _measureDistanceComplete = false;
        /// <summary>Flag determining whether the map is moving.</summary>
        private bool _mapWasDragged = false;
        /// <summary>The default time zone</summary>
        private Geometrics.TimeZone _defaultTimeZone;
        /// <summary>The default cursor</summary>
        private Cursor _defaultCursor;
        /// <summary>The last hovered time zone.</summary>
        private string _lastHoveredTimeZoneId;
        /// <summary>List of time zone polygon outlines with a fill on it.</summary>
        private List<Point[]> _hoveredTimeZones;

        /// <summary>The mouse last location - to ensure that the user actually moved the mouse.</summary>
        private Point _mouseLastLocation = Point.Empty;
        /// <summary>
        /// The selected time zone
        /// </summary>
        public Geometrics.TimeZone SelectedTimeZone { get; private set; }

        /// <summary>Flag to suspend the docked panel menu layout.</summary>
        private bool _suspendDockPanelMenuLayout = false;
        /// <summary>Flag determining whether we are currently in full screen mode.</summary>
        private bool _isFullScreen;
        /// <summary>The previous window state.</summary>
        private FormWindowState _previousWindowState;
        /// <summary>The timer that will hide the support tools page again.</summary>
        private Timer _timerSupportTools;

        #endregion

        #region Public Constructor

        /// <summary>Initializes a new instance of the <see cref="form_TimeZoneMapSelector" /> class with a default time zone.</summary>
        public form_TimeZoneMapSelector(Geometrics.TimeZone SelectedTimeZone)
        {
            InitializeComponent();
            _defaultTimeZone = SelectedTimeZone;
        }
        /// <summary>Initializes a new instance of the <see cref="form_TimeZoneMapSelector" /> class.</summary>
        public form_TimeZoneMapSelector()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Implementations


        /// <summary>Event hook to determine what to do once the form was loaded.</summary>
        protected override void OnLoad(EventArgs e)
        {
            // The application's product version is appended to the designer caption, so each load
            // adds it once to the base text.
            Text = Text + " - v" + System.Windows.Forms.Application.ProductVersion;
            _overlay = new GMapOverlay("overlay");
            // ServerAndCache lets GMap fetch tiles from the provider and keep them in its cache.
            Map.Manager.Mode = GMap.NET.AccessMode.ServerAndCache;
            Map.MapProvider = MapProviderManager.ActiveProvider;
            Map.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionAndCenter;
            Map.DragButton = System.Windows.Forms.MouseButtons.Left;
            // The designer leaves both zoom limits at 2, so the range is widened to 2–17 here
            // before the zoom is set to 17.
            Map.MinZoom = 2;
            Map.MaxZoom = 17;
            Map.MarkersEnabled = true;
            Map.Zoom = 17;
            Map.Overlays.Add(_overlay);
            #region Cursor
            // Sets the map point default cursor.
            string startupPath = System.Windows.Forms.Application.StartupPath;
            // The cursor file is expected beside the executable, so the startup folder needs a
            // trailing backslash before the file name is appended.
            if (!startupPath.EndsWith(@"\"))
            {
                startupPath += @"\";
            }
            _defaultCursor = new Cursor(startupPath + "openhand_8_8.cur");
            Map.Cursor = _defaultCursor;
            #endregion

            // Pushes the current map zoom onto the navigator track bar so the two start out in
            // step.
            SetZoom(Map.Zoom);
            // No layout has been saved yet at this point because OnShown creates the stream later,
            // so this call only builds the docking-panels popup menu.
            ResetPanels();

            // Closing a panel from its caption rebuilds the popup menu so its check marks follow
            // panel visibility.
            dockManager1.ClosedPanel += dockManager1_PanelStateChanged;
            LoadTimeZones();
            // Setting the zoom after the polygons are loaded raises OnMapZoomChanged, which clears
            // any hover cache and moves the track bar to 3.
            Map.Zoom = 3;
            base.OnLoad(e);
        }

        /// <summary>Saves the initial pane layout once the form is shown.</summary>
        protected override void OnShown(EventArgs e)
        {
            try
            {
                // The layout is captured after the form is shown, so it holds the docked
                // arrangement as first displayed; ResetPanels rewinds and replays this stream.
                _dockedPanelsLayoutStream = new MemoryStream();
                dockManager1.SaveLayoutToStream(_dockedPanelsLayoutStream);
            }
            catch { }
            base.OnShown(e);
        }

        #region LoadDataIntoMap
        private void LoadTimeZones()
        {
            // Program.ApplicationDataFolder is joined without a separator, so it must already end
            // with one for the folder to be found.
            string[] files = Directory.GetFiles(Program.ApplicationDataFolder + "IANA Boundaries", "*.tzb");
            for (int i = 0; i < files.Length; i++)
            {
                FileInfo fileInfo = new FileInfo(files[i]);
                // The file name becomes the IANA id: backslashes are dropped, underscores become
                // slashes, and only the first two segments are kept. For example,
                // "Europe_London.tzb" gives "Europe/London". A known id written with underscores
                // for its slashes is taken whole, so "America_Argentina_Buenos_Aires.tzb" gives
                // "America/Argentina/Buenos_Aires".
                string[] fileSplit = fileInfo.Name.Replace("\\", string.Empty).Replace("_", "/").Replace(".tzb", string.Empty).Trim().Split('/'); // There is an escape character in some of the IANA Time Zone names.
                // Each file becomes at most one polygon, and one zone id can come from several
                // files; the hover code collects every polygon that shares the id.
                StreamReader reader = fileInfo.OpenText();
                string ianaTimeZone = fileSplit[0] ?? string.Empty;
                if (fileSplit.Length > 1)
                {
                    ianaTimeZone += "/" + fileSplit[1];
                }
                string fileId = string.Join("_", fileSplit);
                // If no known time zone matches the underscore form of the full file name, the
                // two-segment id built above is kept.
                ianaTimeZone = Geometrics.TimeZone.Instances.Select(item => item.IanaTimeZone).FirstOrDefault(item => item.Replace("/", "_") == fileId) ?? ianaTimeZone;
                List<PointF> timeZoneBoundary = new List<PointF>();
                string timeZoneBoundaryPoint = null;
                // Reading stops at the first blank line or at the end of the file, where ReadLine
                // returns null, so points after a blank line are never read; a line without a ';'
                // or with a value that is not a number throws and ends the load.
                do
                {
                    timeZoneBoundaryPoint = reader.ReadLine();
                    if (!string.IsNullOrEmpty(timeZoneBoundaryPoint))
                    {
                        string[] coordinatesSplit = timeZoneBoundaryPoint.Split(';');
                        // Each line holds "latitude;longitude", so X is the longitude and Y is the
                        // latitude. float.Parse uses the invariant culture's decimal separator.
                        timeZoneBoundary.Add(new PointF { X = float.Parse(coordinatesSplit[1], CultureInfo.InvariantCulture), Y = float.Parse(coordinatesSplit[0], CultureInfo.InvariantCulture) });
                    }
                } while (!string.IsNullOrEmpty(timeZoneBoundaryPoint));
                reader.Close();
                // An empty file adds no polygon, so its zone cannot be hovered or clicked.
                if (timeZoneBoundary.Any())
                {
                    AddTimeZoneBoundaryToMap(ianaTimeZone, timeZoneBoundary);
                }
                #region Select Time Zone
                string timezone = Geometry.TimeZone?.IanaTimeZone;
                if(string.IsNullOrEmpty(timezone))
                {
                    timezone = Geometrics.TimeZone.Default.IanaTimeZone;
                }
                GMapPolygon foundTimeZone = _overlay.Polygons.Where(item =>
                {
                    return timezone.Equals(item.Tag);
                }).FirstOrDefault();
                #endregion // Select Time Zone
            }
        }

        /// <summary>
        /// Turns the parsed boundary back into lat/lng pairs (Y is latitude, X longitude) and adds
        /// it as a polygon whose Tag is the IANA id, which hover and selection compare against.
        /// </summary>
        private void AddTimeZoneBoundaryToMap(string TimeZoneId, List<PointF> TimeZoneBoundary)
        {
            List<PointLatLng> latLongs = new List<PointLatLng>();
            TimeZoneBoundary.ForEach(timeZoneBoundaryPoint =>
            {
                latLongs.Add(new PointLatLng(timeZoneBoundaryPoint.Y, timeZoneBoundaryPoint.X));
            });
            _overlay.Polygons.Add(new GMapPolygon(latLongs, null) { Tag = TimeZoneId });
        }
        #endregion

        #region Map Specifics

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            try
            {
                // Only an OK close started by the user or by setting DialogResult (reason None) is
                // checked; if no zone has been clicked yet it is cancelled, so Select leaves the
                // form open. Cancel and Escape close without this check.
                if (this.DialogResult == DialogResult.OK)
                {
                    if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.None)
                    {
                        if(SelectedTimeZone == null)
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during the check keeps the form open and reports the error instead
                // of closing.
                e.Cancel = true;
                WinUtil.ShowErrorMessage(this, ex, "Time Zone Selection Error...");
            }
            finally
            {
                // Once the close goes ahead, every polygon and overlay is removed and disposed and
                // then the map control itself.
                if (!e.Cancel)
                {
                    // Both loops run from the last index down, so removing an item never shifts
                    // one that has not been visited yet.
                    for (int i = Map.Overlays.Count - 1; i >= 0; i--)
                    {
                        GMapOverlay overlay = Map.Overlays[i];
                        for (int p = overlay.Polygons.Count - 1; p >= 0; p--)
                        {
                            GMapPolygon polygon = overlay.Polygons[p];
                            overlay.Polygons.Remove(polygon);
                            polygon.Dispose();
                            polygon = null;
                        }
                        Map.Overlays.Remove(overlay);
                        overlay.Dispose();
                        overlay = null;
                    }
                    Map.Dispose();
                }
            }
            base.OnFormClosing(e);
        }
        /// <summary>Looks up the polygon of the given IANA time zone.</summary>
        private void SetMapPoint(string IanaTimeZone)
        {
            GMapPolygon foundTimeZone = _overlay.Polygons.Where(item =>
            {
                return IanaTimeZone.Equals(item.Tag.ToString(), StringComparison.InvariantCultureIgnoreCase);
            }).FirstOrDefault();
        }

        private void Map_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // In measure mode each click places a point: the first sets the start, the second sets
            // the end and completes the measurement, and a third clears the old pair and begins
            // again from its own point.
            if (btnRibbonMeasureDistance.Down)
            {
                // A mouse-up that ends a map drag only clears the drag flag and places no point.
                if (_mapWasDragged)
                {
                    _mapWasDragged = false;
                    return;
                }
                if (_measureDistanceComplete)
                {
                    _measureDistanceStart = null;
                    _measureDistanceEnd = null;
                    _measureDistanceComplete = false;
                }
                if (!_measureDistanceStart.HasValue)
                {
                    _measureDistanceStart = Map.FromLocalToLatLng(e.X, e.Y);
                }
                else
                {
                    _measureDistanceEnd = Map.FromLocalToLatLng(e.X, e.Y);
                    _measureDistanceComplete = true;
                }
                // After the second click MouseMove has already been drawing the end point live, so
                // only an unfinished measurement asks for a repaint here.
                if (!_measureDistanceComplete)
                {
                    Map.Invalidate();
                }
            }
            else
            {
                // Outside measure mode, releasing the mouse without dragging over a hovered zone
                // selects it; after a drag, pan or zoom the hover id has been cleared, so nothing
                // is selected until the pointer moves again.
                if(!_mapWasDragged && !string.IsNullOrEmpty(_lastHoveredTimeZoneId))
                {
                    SelectedTimeZone = Geometrics.TimeZone.FindTimeZone(_lastHoveredTimeZoneId);
                    WinUtil.ShowInformationMessage(this, "The selected time zone is '" + _lastHoveredTimeZoneId + "'", "Selected Time Zone...");
                }
            }
            _mapWasDragged = false;
        }

        private void Map_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {

        }

        private void Map_MouseMove(object sender, MouseEventArgs e)
        {
            // The latest pointer position is kept on every move; Copy Coordinates uses it, so it
            // copies the point where the mouse last moved over the map before the context menu
            // opened.
            _mouseDownLocation = Map.FromLocalToLatLng(e.X, e.Y);
            if (btnRibbonMeasureDistance.Down)
            {
                // While a start point exists and the measurement is unfinished, the end point
                // follows the mouse so the line stretches as the pointer moves.
                if(_measureDistanceStart.HasValue && !_measureDistanceComplete)
                {
                    _measureDistanceEnd = _mouseDownLocation;
                    Map.Invalidate();
                }
            }
            else
            {
                // Moves that report the same pixel are skipped, so the polygon search runs only
                // when the pointer actually moves to a new pixel.
                if(_mouseLastLocation != e.Location)
                {
                    _mouseLastLocation = e.Location;
                    // The first polygon containing the pointer gives the hovered id; none gives
                    // null, which clears the highlight below.
                    GMapPolygon foundPolygon = _overlay.Polygons.Where(item =>
                        {
                            return item.IsInside(Map.FromLocalToLatLng(e.X, e.Y));
                        }).FirstOrDefault();
                    string hoveredTimeZoneId = foundPolygon == null ? null : foundPolygon.Tag.ToString();
                    // The outline is rebuilt only when the hovered zone changes, so moving within
                    // one zone costs only the containment search.
                    if(hoveredTimeZoneId != _lastHoveredTimeZoneId)
                    {
                        _lastHoveredTimeZoneId = hoveredTimeZoneId;
                        _hoveredTimeZones = new List<Point[]>();
                        if(!string.IsNullOrEmpty(hoveredTimeZoneId))
                        {
                            // Every polygon with the same id (case-insensitive) is highlighted,
                            // because a zone can be split across several boundary files.
                            _overlay.Polygons.Where(item =>
                            {
                                return hoveredTimeZoneId.Equals(item.Tag.ToString(), StringComparison.InvariantCultureIgnoreCase);
                            }).ToList().ForEach(timeZonePolygon =>
                                {
                                    List<Point> localPoints = new List<Point>();
                                    timeZonePolygon.Points.ToList().ForEach(timeZonePoint =>
                                        {
                                            // Each vertex is turned into a pixel point, with
                                            // fractions truncated by the int cast; these pixel
                                            // outlines become invalid once the view moves, which
                                            // is why panning and zooming discard them.
                                            GMap.NET.GPoint localPoint = Map.FromLatLngToLocal(new PointLatLng(timeZonePoint.Lat, timeZonePoint.Lng));
                                            localPoints.Add(new Point((int)localPoint.X, (int)localPoint.Y));
                                        });
                                    _hoveredTimeZones.Add(localPoints.ToArray());
                                });
                        }
                        Map.Invalidate();
                    }
                }
            }
        }
        #endregion

        #region Navigate
        /// <summary>Navigate the map to the right.</summary>
        private void btnNavigateRight_Click(object sender, EventArgs e)
        {
            // Each arrow pans by a fifth of the visible span; with a view 50 degrees of longitude
            // wide, one click moves the center 10 degrees east.
            PointLatLng newLocation = Map.Position;
            newLocation.Lng = newLocation.Lng + (Map.ViewArea.WidthLng / 5);
            Map.Position = newLocation;
            // The map has moved under the cached pixel outline, so it is dropped and rebuilt on
            // the next mouse move.
            ForgetHoveredTimeZones();
        }
        /// <summary>Navigate the map up.</summary>
        private void btnNavigateUp_Click(object sender, EventArgs e)
        {
            PointLatLng newLocation = Map.Position;
            newLocation.Lat = newLocation.Lat + (Map.ViewArea.HeightLat / 5);
            Map.Position = newLocation;
            ForgetHoveredTimeZones();
        }
        /// <summary>Navigate the map left.</summary>
        private void btnNavigateLeft_Click(object sender, EventArgs e)
        {
            PointLatLng newLocation = Map.Position;
            newLocation.Lng = newLocation.Lng - (Map.ViewArea.WidthLng / 5);
            Map.Position = newLocation;
            ForgetHoveredTimeZones();
        }
        /// <summary>Navigate the map down.</summary>
        private void btnNavigateDown_Click(object sender, EventArgs e)
        {
            PointLatLng newLocation = Map.Position;
            newLocation.Lat = newLocation.Lat - (Map.ViewArea.HeightLat / 5);
            Map.Position = newLocation;
            ForgetHoveredTimeZones();
        }
        /// <summary>Navigate the map to the center.</summary>
        private void btnNavigatedCenter_Click(object sender, EventArgs e)
        {
        }

        private void zoomNavigate_EditValueChanged(object sender, EventArgs e)
        {
            // Applies the track bar value to the map; together with Map_OnMapZoomChanged this
            // keeps the slider and the map zoom in step in both directions.
            double zoom = zoomNavigate.Value;
            Map.Zoom = zoom;
            SetZoom(zoom);
        }
        private void SetZoom(double ZoomLevel)
        {
            zoomNavigate.EditValue = ZoomLevel;
        }
        /// <summary>
        /// Zoom changes from the wheel or code invalidate the pixel outline and move the track bar
        /// to match.
        /// </summary>
        private void Map_OnMapZoomChanged()
        {
            ForgetHoveredTimeZones();
            SetZoom(Map.Zoom);
        }
        private void Map_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click centering works only while the support tools page is shown.
            if (pgSupportTools.Visible)
            {
                PointLatLng center = Map.FromLocalToLatLng(e.X, e.Y);
                Map.Position = center;
                ForgetHoveredTimeZones();
            }
        }
        #endregion

        #region Dock Menu

        /// <summary>Event hook for when a dock pane changes visibility to update any menu items.</summary>
        private void dockManager1_PanelStateChanged(object sender, DockPanelEventArgs e)
        {
            try
            {
                RefreshDockedPanelsPopupMenu();
            }
            catch { }
        }
        /// <summary>Event hook for when the docking panels check visibility changed.</summary>
        private void btnRibbonDockingPanels_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Each popup item carries its dock panel in Tag, set by RefreshDockedPanelsPopupMenu.
            DockPanel panel = e.Item.Tag as DockPanel;
            if (panel != null)
            {
                // A panel nested in a container is handled through its root panel so the whole
                // group is shown.
                if (panel.RootPanel != null)
                {
                    panel = panel.RootPanel;
                }
                // A floating panel is shown in place; a hidden docked one comes back in auto-hide
                // mode rather than pinned. Either way it is then activated.
                if (panel.Dock == DockingStyle.Float)
                {
                    panel.Show();
                }
                else if (panel.Visibility == DockVisibility.Hidden)
                {
                    panel.Visibility = DockVisibility.AutoHide;
                }
                dockManager1.ActivePanel = panel;
            }
        }
        /// <summary>Refreshes the popup menu based on the visibility of the docking panes.</summary>
        private void RefreshDockedPanelsPopupMenu()
        {
            // SharedToggleFullScreen sets this flag while it changes many panels at once and
            // rebuilds the menu a single time afterwards.
            if (_suspendDockPanelMenuLayout)
            {
                return;
            }
            // The menu is rebuilt from scratch each time: one check item per panel, checked when
            // the panel is not hidden.
            popupMenu1.ItemLinks.Clear();
            foreach (DockPanel panel in dockManager1.Panels)
            {
                BarCheckItem item = new BarCheckItem(ribbon.Manager, panel.Visibility != DockVisibility.Hidden);
                item.GroupIndex = 1;
                item.Caption = panel.Text;
                item.Tag = panel;
                popupMenu1.AddItem(item);
                item.ItemClick += btnRibbonDockingPanels_ItemClick;
            }
        }

        #endregion

        #region Load Map Provider

        /// <summary>Loads the map provider.</summary>
        private void LoadMapProvider(int MapProviderId, bool RememberMapProvider)
        {
            // The provider id is always stored in the user settings, but written to disk only when
            // asked to remember it.
            Program.UserSettings.MapProviderId = MapProviderId;
            if (RememberMapProvider)
            {
                Program.UserSettings.Save();
            }
            // The map's provider is then read again from MapProviderManager.ActiveProvider.
            Map.MapProvider = MapProviderManager.ActiveProvider;
        }
        #endregion
        #region Ribbon Docking Callbacks

        private void btnRibbonResetWindows_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ResetPanels();
        }

        private void btnRibbonFullScreen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedToggleFullScreen();
        }

        /// <summary>This method will toggle full screen view on and off.</summary>
        private void SharedToggleFullScreen()
        {
            // Suppresses menu rebuilding while the loop below changes each panel's visibility.
            _suspendDockPanelMenuLayout = true;
            _isFullScreen = !_isFullScreen;
            if (_isFullScreen)
            {
                // The window state is remembered on entering full screen so that leaving it can
                // restore, for example, a Normal window rather than leaving it maximized.
                _previousWindowState = WindowState;
                this.WindowState = FormWindowState.Maximized;
                foreach (var panel in dockManager1.Panels)
                {
                    ((DockPanel)panel).Visibility = DockVisibility.AutoHide;
                }
            }
            else
            {
                this.WindowState = _previousWindowState;
                // Leaving full screen replays the layout saved in OnShown, undoing the auto-hide
                // applied on entry.
                ResetPanels();
            }
            ribbon.Minimized = _isFullScreen;
            // Images are loaded again from the form's resources on every toggle; in full screen
            // both buttons show the restore image and the title-bar restore button becomes
            // visible.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(form_TimeZoneMapSelector));
            if (_isFullScreen)
            {
                btnTitleRestoreScreen.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                btnTitleRestoreScreen.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnTitleRestoreScreen.ImageOptions.Image")));
                btnTitleRestoreScreen.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnTitleRestoreScreen.ImageOptions.LargeImage")));
                btnRibbonFullScreen.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnTitleRestoreScreen.ImageOptions.Image")));
                btnRibbonFullScreen.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnTitleRestoreScreen.ImageOptions.LargeImage")));
                btnRibbonFullScreen.Caption = "Restore Screen";
            }
            else
            {
                btnTitleRestoreScreen.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btnTitleRestoreScreen.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.Image")));
                btnTitleRestoreScreen.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.LargeImage")));
                btnRibbonFullScreen.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.Image")));
                btnRibbonFullScreen.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.LargeImage")));
                btnRibbonFullScreen.Caption = "Full Screen";
            }
            _suspendDockPanelMenuLayout = false;
            RefreshDockedPanelsPopupMenu();
        }

        /// <summary>This methods resets the panels to the last saved window state.</summary>
        private void ResetPanels()
        {
            // Before OnShown has saved a layout the stream is null and only the menu is refreshed;
            // otherwise it is rewound because a previous save or restore leaves it at its end.
            if (_dockedPanelsLayoutStream != null)
            {
                _dockedPanelsLayoutStream.Seek(0, System.IO.SeekOrigin.Begin);
                dockManager1.RestoreLayoutFromStream(_dockedPanelsLayoutStream);
            }
            RefreshDockedPanelsPopupMenu();
        }

        #endregion

        /// <summary>Event hook for when the Location Center button is clicked.</summary>
        private void btnRibbonLocationCenter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }
        /// <summary>Event hook for when the restore screen button is clicked.</summary>
        private void btnTitleRestoreScreen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedToggleFullScreen();
        }
        /// <summary>Event hook for when the Location Select button is clicked.</summary>
        private void btnRibbonLocationSelect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DialogResult = DialogResult.OK;
            // Setting DialogResult closes the dialog through OnFormClosing, which may refuse it (a
            // Close() after a refusal asked Mono a second time, with no DialogResult, and closed).
        }

        private void btnLocationZoomFit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        private void btnCancel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A Cancel result is not OK, so OnFormClosing lets this close through even when no
            // zone was chosen.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnRibbonMeasureDistance_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Toggling the tool in either direction discards any half-made or finished
            // measurement.
            _mapWasDragged = false;
            _measureDistanceEnd = null;
            _measureDistanceStart = null;
            _measureDistanceComplete = false;
            if(btnRibbonMeasureDistance.Down)
            {
                // While the tool is down the map shows a crosshair; otherwise the hand cursor
                // loaded in OnLoad comes back.
                Map.Cursor = Cursors.Cross;
            }
            else
            {
                Map.Cursor = _defaultCursor;
            }
            Map.Invalidate();
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool returnValue = true;
            try
            {
                switch (keyData)
                {
                    // Ctrl+S acts like the Select button, including the refusal when no zone has
                    // been clicked.
                    case Keys.S | Keys.Control: btnRibbonLocationSelect.PerformClick(); break;
                    case Keys.Escape:
                        // In measure mode the first Escape clears the points and a second one,
                        // with nothing left to clear, switches the tool off; outside measure mode
                        // Escape closes the form as a cancel.
                        if (btnRibbonMeasureDistance.Down)
                        {
                            if (_measureDistanceStart.HasValue || _measureDistanceEnd.HasValue)
                            {
                                _measureDistanceStart = null;
                                _measureDistanceEnd = null;
                            }
                            else
                            {
                                btnRibbonMeasureDistance.PerformClick();
                            }
                            Map.Invalidate();
                        }
                        else
                        {
                            this.Close();
                        }
                        break;
                    case Keys.Back:
                        // Backspace clears the measurement whether or not the tool is down, but
                        // repaints only when it is.
                        if (_measureDistanceStart.HasValue || _measureDistanceEnd.HasValue)
                        {
                            _measureDistanceStart = null;
                            _measureDistanceEnd = null;
                            _measureDistanceComplete = false;
                            if(btnRibbonMeasureDistance.Down)
                            {
                                Map.Invalidate();
                            }
                        }
                        break;
                }
            }
            finally
            {
                // The base handler runs for every key, even those handled above, and its result is
                // what is returned.
                returnValue = base.ProcessCmdKey(ref msg, keyData);
            }
            return returnValue;
        }

        /// <summary>
        /// The hovered zone's outline is kept in screen pixels: once the map moves or zooms it is
        /// dropped, and the next mouse move builds it again.
        /// </summary>
        private void ForgetHoveredTimeZones()
        {
            // Clearing the id also means the next mouse move always rebuilds the outline, since
            // any zone found will differ from null.
            _lastHoveredTimeZoneId = null;
            _hoveredTimeZones = null;
        }

        private void Map_OnMapDrag()
        {
            // The drag flag makes the following mouse-up neither select a zone nor place a measure
            // point.
            _mapWasDragged = true;
            ForgetHoveredTimeZones();
        }

        private void Map_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // The line is drawn only while the tool is down and both points exist; during the
                // first leg the end point is the live mouse position.
                if (btnRibbonMeasureDistance.Down)
                {
                    if (_measureDistanceStart.HasValue)
                    {
                        if (_measureDistanceEnd.HasValue)
                        {
                            e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                            int penWidth = 1;
                            using (Pen ircPen = new Pen(Color.Yellow, penWidth))
                            {
                                GMap.NET.GPoint start = Map.FromLatLngToLocal(_measureDistanceStart.Value);
                                GMap.NET.GPoint end = Map.FromLatLngToLocal(_measureDistanceEnd.Value);
                                e.Graphics.DrawLine(Pens.Gold, (float)start.X, (float)start.Y, (float)end.X, (float)end.Y);
                                float variationSize = 3;
                                // Each endpoint circle is a 6-pixel box shifted by 3 pixels, so it
                                // is centered on the point.
                                float variationSizeMultiplier = variationSize * 2;
                                PointF startToDraw = new PointF(start.X - variationSize, start.Y - variationSize);
                                e.Graphics.DrawEllipse(Pens.Orange, startToDraw.X, startToDraw.Y, variationSizeMultiplier, variationSizeMultiplier);

                                PointF endToDraw = new PointF(end.X - variationSize, end.Y - variationSize);
                                e.Graphics.DrawEllipse(Pens.Orange, endToDraw.X, endToDraw.Y, variationSizeMultiplier, variationSizeMultiplier);

                                #region Distance
                                GeoPoint startPoint = new GeoPoint(EnumFixType.Float);
                                GeoPoint endPoint = new GeoPoint(EnumFixType.Float);
                                startPoint.Longitude = _measureDistanceStart.Value.Lng;
                                startPoint.Latitude = _measureDistanceStart.Value.Lat;
                                endPoint.Longitude = _measureDistanceEnd.Value.Lng;
                                endPoint.Latitude = _measureDistanceEnd.Value.Lat;
                                // The result scaled by 1000 is labelled in meters; for any other
                                // unit it is divided by the meters-per-foot factor, so 30.48
                                // becomes 100 feet after rounding.
                                double distance = Geometry.CalculateDistance(startPoint, endPoint) * 1000;
                                if (Geometry.DistanceUnit != EnumDistanceUnit.Meters)
                                {
                                    distance = distance / 0.30479999024;
                                }
                                string s = (int)Math.Round(distance) + (Geometry.DistanceUnit == EnumDistanceUnit.Meters? " meters" : " feet");
                                // The label sits 20 pixels right of and below the end point.
                                e.Graphics.DrawString(s, this.Font, Brushes.Orange, end.X + 20, end.Y + 20);
                                #endregion // Distance
                            }
                        }
                    }
                }
                // The hovered zone is filled on top of the tiles using the pixel outlines built in
                // Map_MouseMove.
                if (_hoveredTimeZones != null && _hoveredTimeZones.Any())
                {
                    e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                    using (Brush fillBrush = new SolidBrush(Color.LightBlue))
                    {
                        _hoveredTimeZones.ForEach(timeZone =>
                            {
                                e.Graphics.FillPolygon(fillBrush, timeZone, FillMode.Winding);
                            });
                    }
                }
            }
            catch { }
        }
        #endregion

        #region Start Support Tools Timer
        /// <summary>Starts the support tools timer.</summary>
        private void StartSupportToolsTimer()
        {
            // The timer is created once; later calls stop and start it again, so each unlock
            // restarts the full 10-minute countdown.
            if (_timerSupportTools == null)
            {
                _timerSupportTools = new Timer();
                _timerSupportTools.Interval = 600 * 1000; // 10 minutes
                _timerSupportTools.Enabled = true;
                _timerSupportTools.Tick += _timerSupportTools_Tick;
            }
            else
            {
                _timerSupportTools.Stop();
            }
            _timerSupportTools.Start();
        }
        /// <summary>Hides the support tools page that has been displayed.</summary>
        private void _timerSupportTools_Tick(object sender, EventArgs e)
        {
            // Fires once: the timer stops and the support page is hidden until it is unlocked
            // again.
            _timerSupportTools.Stop();
            pgSupportTools.Visible = false;
        }
        #endregion

        #region Admin Code Entry
        /// <summary>Callback for showing the Support Page.</summary>
        private void supportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A second use of the menu item hides the page at once instead of prompting again.
            if (pgSupportTools.Visible)
            {
                pgSupportTools.Visible = false;
            }
            else
            {
                string enteredSupportPassword = InputText.Show("Please enter the support password", "Support Mode...", true);
                string existingSupportPassword = Program.SupportKeys[1];
                // The page is shown only when a stored support key exists and the entry equals it
                // exactly, case included; a wrong entry keeps the page hidden.
                if (!string.IsNullOrEmpty(existingSupportPassword) && existingSupportPassword.Equals(enteredSupportPassword))
                {
                    pgSupportTools.Visible = true;
                    StartSupportToolsTimer();
                }
                else
                {
                    pgSupportTools.Visible = false;
                }
            }
        }
        #endregion

        #region Context Menu Strip Items
        private void copyCoordinatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PointLatLng? coordinates = null;

            if(_mouseDownLocation.HasValue)
            {
                coordinates = _mouseDownLocation.Value;
            }
            // Nothing is copied if the mouse has never moved over the map. Latitude and longitude
            // are written as "lat, lng" using the current culture's number format.
            if (coordinates.HasValue)
            {
                System.Windows.Forms.Clipboard.SetText(coordinates.Value.Lat + ", " + coordinates.Value.Lng);
                WinUtil.ShowInformationMessage(this, "The coordinates were successfully copied to clipboard", "Coordinates Copied to Clipboard...");
            }
        }
        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Changing the track bar value raises EditValueChanged, which applies the new zoom to
            // the map.
            zoomNavigate.Value++;
        }

        private void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zoomNavigate.Value--;
        }
        #endregion

    }
}
