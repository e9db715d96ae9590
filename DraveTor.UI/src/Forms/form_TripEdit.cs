/*
 * Lets the user view and edit one trip, or the set of trips it splits into, on a GMap map with
 * markers, coloured route overlays and a sortable trip grid. Both constructors run
 * InitializeComponent, InitObjects and LoadControls in that order, and the second sets the trip
 * and mode flags first because LoadControls reads them. LoadControls fills Trips, uses NewTrips
 * and DeletedTrips to record a split replacing the original trip, binds the grid to Trips and fits
 * the map to the trips. Afterwards Map_Paint draws the print-area frame and the distance-measure
 * line on each repaint. Grid selection events pass the chosen trip to SelectTrip and then call
 * SetScreen.
 */
using DevExpress.XtraEditors;
using GMap.NET;
using DraveTor.BusinessObjects;
using DraveTor.BusinessObjects.Base;
using DraveTor.Device;
using DraveTor.Geometrics;
using DraveTor.UI.Classes;
using DraveTor.UI.Controls;
using DraveTor.UI.Resources;
using DraveTor.Utilities;
using DraveTor.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace DraveTor.UI.Forms
{
    public partial class form_TripEdit : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region [ Form Objects ]

        /// <summary>
        /// Trip handed to the second constructor. Outside split mode it becomes the single entry in
        /// Trips. In split mode it is added to DeletedTrips, and its combined or decoded parts take
        /// its place in Trips.
        /// </summary>
        private Trip _originalTrip;
        private Trip _selectedTrip;
        private int _selectedTripIndex;

        private GeoPoint[] _selectedPoints;

        private GMap.NET.WindowsForms.GMapMarker _marker;
        private GMap.NET.WindowsForms.GMapMarker _hoveredMarker;

        private GMap.NET.WindowsForms.GMapOverlay _markerOverlay;
        private GMap.NET.WindowsForms.GMapOverlay _poiOverlay;

        /// <summary>
        /// Both dictionaries are created empty in InitObjects, which runs before LoadControls adds
        /// any markers or overlays.
        /// </summary>
        private Dictionary<string, GMap.NET.WindowsForms.GMapRoute> _routes;
        private Dictionary<string, GMap.NET.WindowsForms.GMapOverlay> _overlays;

        private GMap.NET.WindowsForms.GMapRoute _selectedRoute;
        private GeoPoint _geoPoint;
        /// <summary>
        /// Set only through the second constructor. When true, LoadControls replaces the original
        /// trip with its parts before anything is drawn.
        /// </summary>
        private bool _isSplitMode;
        private bool _isClosing;

        private const float PIXELS_TO_CENTIMETERS_FACTOR = 3.8709676f;

        #endregion
        #region [ Docking Panels Layout ]

        private MemoryStream _dockedPanelsLayoutStream;

        #endregion
        #region [ Cursors ]

        /// <summary>
        /// Hand cursor loaded from openhand_8_8.cur in the application startup folder. LoadControls
        /// assigns it to the map.
        /// </summary>
        private Cursor _defaultCursor;

        #endregion
        #region [ Saveable Trips ]

        private List<Trip> _trips;
        /// <summary>
        /// Created on first access, so callers never get null. LoadControls fills it, and it is the
        /// list the grid is bound to.
        /// </summary>
        public List<Trip> Trips
        {
            get
            {
                if (_trips == null)
                {
                    _trips = new List<Trip>();
                }

                return _trips;
            }
        }

        private List<Trip> _deletedTrips;
        /// <summary>
        /// Created on first access. In split mode it receives the original trip, so the trip being
        /// replaced is remembered next to its parts.
        /// </summary>
        public List<Trip> DeletedTrips
        {
            get
            {
                if (_deletedTrips == null)
                {
                    _deletedTrips = new List<Trip>();
                }

                return _deletedTrips;
            }
        }

        private List<Trip> _updatedTrips;
        /// <summary>
        /// Created lazily on first access, like the other trip lists, so callers can add to it
        /// without a null check.
        /// </summary>
        public List<Trip> UpdatedTrips
        {
            get
            {
                if (_updatedTrips == null)
                {
                    _updatedTrips = new List<Trip>();
                }

                return _updatedTrips;
            }
        }

        private List<Trip> _newTrips;
        /// <summary>
        /// Created on first access. In split mode it receives every trip in Trips that replaces the
        /// original.
        /// </summary>
        public List<Trip> NewTrips
        {
            get
            {
                if (_newTrips == null)
                {
                    _newTrips = new List<Trip>();
                }

                return _newTrips;
            }
        }

        /// <summary>
        /// Becomes true in split mode only when LoadControls ends up with more than one trip. A
        /// single part is not counted as a split change.
        /// </summary>
        private bool _hasSplitTripChanges;

        #endregion
        #region [ Measure Distance ]

        /// <summary>
        /// Both ends are nullable. Map_Paint draws the measured line only while the measure button
        /// is down and both ends have a value.
        /// </summary>
        private PointLatLng? _measureDistanceStart;
        private PointLatLng? _measureDistanceEnd;
        private PointLatLng? _mouseDownLocation;
        private bool _measureDistanceComplete;

        #endregion

        /// <summary>
        /// Defaults to true. Only the second constructor can turn saving off.
        /// </summary>
        private bool _allowSave = true;
        private bool _mapWasDragged;
        /// <summary>
        /// While this is non-empty and _suppressPagePrintRoi is false, Map_Paint outlines this area
        /// on the map in a red dashed frame.
        /// </summary>
        private RectangleF _lastActualPrintableArea = RectangleF.Empty;
        private PointF _printLocation = Point.Empty;
        private GMap.NET.PointLatLng _lastMarkerPosition = GMap.NET.PointLatLng.Empty;
        private List<PointLatLng> _locationHistory = new List<PointLatLng>();
        private bool _suspendDockPanelMenuLayout;
        private bool _isFullScreen;
        private FormWindowState _previousWindowState;
        /// <summary>
        /// LoadControls sets this around the first SharedZoomTripFit, so the zoom change that call
        /// triggers does not feed back into SetZoom.
        /// </summary>
        private bool _doNotProcessMapMove;
        private System.Drawing.Image _mapToPrint;
        private bool _suppressPagePrintRoi;
        private System.Timers.Timer _playTripTimer;
        private System.Windows.Forms.Timer _timerAdministratorTools;
        private System.Windows.Forms.Timer _timerSupportTools;
        private bool _mapProvidersLoaded;
        private bool _mustStopPlayTripTimer = true;

        #region [ Designer Controls ]

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DraveTor.UI.Controls.TripSpeedGraph tripSpeedGraph1;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel pnlTripList;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraBars.Docking.DockPanel pnlTripGraph;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private GMap.NET.WindowsForms.GMapControl Map;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.BarButtonItem btnRibbonSave;
        private DevExpress.XtraBars.BarButtonItem btnRibbonExportBinaryData;
        private DevExpress.XtraBars.BarButtonItem btnRibbonSplitTrip;
        private DevExpress.XtraBars.BarButtonItem btnRibbonZoomTripStart;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem btnRibbonZoomTripEnd;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderBingMap;
        private DevExpress.XtraBars.BarButtonItem btnRibbonExportKml;
        private DevExpress.XtraBars.BarButtonItem btnRibbonCleanGpsData;
        private DevExpress.XtraBars.BarButtonItem btnRibbonCancel;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDeleteTrip;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpMapProvidersCommon;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderBingSatellite;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderGoogleWorldMap;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderGoogleWorldSatellite;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderBingHybrid;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderGoogleWorldHybrid;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderGoogleWorldTerrain;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderGoogleChinaMap;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderGoogleChinaSatellite;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderGoogleChinaHybrid;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderGoogleChinaTerrain;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderGoogleKoreaMap;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderGoogleKoreaSatellite;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderGoogleKoreaHybrid;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderNearMap;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderNearSatellite;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderNearHybrid;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderOpenStreetMap;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderYandexMap;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderYandexHybrid;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup pgAdminTools;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup10;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup11;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup13;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpMapProvidersOther;
        private DevExpress.XtraBars.Docking.DockPanel pnlMapNavigation;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel3_Container;
        private DevExpress.XtraEditors.ZoomTrackBarControl zoomNavigate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton btnNavigateCenter;
        private DevExpress.XtraEditors.SimpleButton btnNavigateUp;
        private DevExpress.XtraEditors.SimpleButton btnNavigateRight;
        private DevExpress.XtraEditors.SimpleButton btnNavigateLeft;
        private DevExpress.XtraEditors.SimpleButton btnNavigateDown;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup14;
        private DraveTor.Windows.Forms.SmartGrid smartGrid1;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDockingPanels;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem btnRibbonPrint;
        private DevExpress.XtraBars.BarButtonItem btnRibbonFullScreen;
        private DevExpress.XtraBars.BarButtonItem btnTitleRestoreScreen;
        private DevExpress.XtraBars.BarButtonItem btnTitlePrint;
        private DevExpress.XtraBars.BarButtonItem btnTitleZoomTripStart;
        private DevExpress.XtraBars.BarButtonItem btnTitleZoomTripMiddle;
        private DevExpress.XtraBars.BarButtonItem btnTitleZoomTripEnd;
        private DevExpress.XtraBars.BarButtonItem btnTitleDockingPanels;
        private DevExpress.XtraBars.BarButtonItem btnTitlePlayTrip;
        private DevExpress.XtraBars.BarButtonItem btnRibbonPlayTrip;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private DevExpress.XtraBars.BarButtonItem btnRibbonResetWindows;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl lblEnd;
        private DevExpress.XtraEditors.LabelControl lblDateTime;
        private DevExpress.XtraEditors.LabelControl lblStart;
        private DevExpress.XtraBars.BarButtonItem btnRibbonZoomTripFit;
        private DevExpress.XtraBars.BarButtonItem btnRibbonSplitTripPoi;
        private DevExpress.XtraBars.BarButtonItem btnRibbonInsertPoi;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMeasureDistance;
        private DevExpress.XtraEditors.PictureEdit picMarkerImage;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem adminToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem supportToolStripMenuItem;
        private DevExpress.XtraBars.Ribbon.RibbonPage pgAdministratorTools;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup9;
        private DevExpress.XtraBars.Ribbon.RibbonPage pgSupportTools;
        private DevExpress.XtraBars.BarButtonItem btnRibbonOriginalGpsData;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup15;
        private DevExpress.XtraBars.BarButtonItem btnRibbonSmoothKalmann;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup16;
        private DevExpress.XtraBars.BarButtonItem btnRibbonSmoothDouglasPeucker;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMaskDouglasPeucker;
        private DevExpress.XtraBars.BarButtonItem btnRibbonGpsDataSplitTrips;
        private DevExpress.XtraBars.BarButtonItem btnRibbonStreetView;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup17;
        private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
        private DevExpress.XtraBars.BarButtonItem btnRibbonListPoi;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPoi;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem copyCoordinatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createPersonalLocationNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editPersonalLocationNameToolStripMenuItem;
        private DevExpress.XtraBars.BarLinkContainerItem btnMapProvidersTest;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup18;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderOviTerrain;

        #endregion

        #region [ Constructor ]

        /// <summary>
        /// Leaves _originalTrip unassigned, split mode off and _allowSave at its default of true.
        /// </summary>
        public form_TripEdit()
        {
            InitializeComponent();
            InitObjects();
            LoadControls();
        }

        /// <summary>
        /// The three fields are set after InitializeComponent but before InitObjects and
        /// LoadControls, because LoadControls reads _originalTrip and _isSplitMode while it builds
        /// the trip list.
        /// </summary>
        public form_TripEdit(Trip Trip, bool IsSplitMode, bool AllowSave)
        {
            InitializeComponent();
            _originalTrip = Trip;
            _isSplitMode = IsSplitMode;
            _allowSave = AllowSave;
            InitObjects();
            LoadControls();
        }

        #endregion

        #region [ Initialisation ]

        /// <summary>
        /// Appends the product version to the caption and builds the cursor path. A trailing
        /// backslash is added to StartupPath when it is missing, so the folder and the file name
        /// join into one valid path.
        /// </summary>
        private void InitObjects()
        {
            this.Text = this.Text + " - v" + Application.ProductVersion;

            string dllPath = Application.StartupPath;

            if (!dllPath.EndsWith(@"\"))
            {
                dllPath += @"\";
            }

            _defaultCursor = new Cursor(dllPath + @"openhand_8_8.cur");

            _routes = new Dictionary<string, GMap.NET.WindowsForms.GMapRoute>();
            _overlays = new Dictionary<string, GMap.NET.WindowsForms.GMapOverlay>();
        }

        /// <summary>
        /// Sets up the map and proxy, builds the trip list, draws the trips, binds the grid and
        /// finally fits the map and ribbon state. The order matters: the trips must exist before
        /// the overlays, the grid binding and the zoom fit that use them.
        /// </summary>
        private void LoadControls()
        {
            Map.Cursor = _defaultCursor;
            // In ServerOnly mode GMap fetches tiles from the provider's server without reading its
            // local cache.
            Map.Manager.Mode = GMap.NET.AccessMode.ServerOnly;
            Map.MapProvider = MapProviderManager.ActiveProvider;

            IWebProxy proxy = Proxy.GetProxy();

            // With no configured proxy, GMap is given its empty proxy so requests go out directly.
            // Otherwise the proxy and its credentials are both handed to the tile providers.
            if (proxy == null)
            {
                GMap.NET.MapProviders.GMapProvider.WebProxy = GMap.NET.MapProviders.EmptyWebProxy.Instance;
            }
            else
            {
                GMap.NET.MapProviders.GMapProvider.WebProxy = proxy;
                GMap.NET.MapProviders.GMapProvider.Credential = GMap.NET.MapProviders.GMapProvider.WebProxy.Credentials;
            }

            Map.RoutesEnabled = true;
            Map.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionAndCenter;
            // Zoom is limited to levels 2 through 17 for both the wheel and the zoom calls.
            Map.MinZoom = 2;
            Map.MaxZoom = 17;
            Map.DragButton = MouseButtons.Left;
            Map.ScaleMode = GMap.NET.WindowsForms.ScaleModes.ScaleUp;

            if (_isSplitMode)
            {
                // Split mode first looks for trips already combined under the original TripId,
                // ordered by StartDate so the earliest part is listed first.
                _trips =
                    Trip
                        .GetCombineTrips(_originalTrip.TripId)
                        .OrderBy(item => item.StartDate)
                        .ToList();

                // If no combined trips exist, the original GeoData is decoded as a SENTIENT buffer
                // starting at the trip's StartDate. The decoded points are then split wherever a
                // stop is longer than the interval. The user's StopInterval is multiplied by 60,
                // so a setting of 5 passes 300. The cancel flag starts false and is shared by
                // reference between both calls.
                if (_trips.Count == 0)
                {
                    bool cancel = false;
                    int stopInterval = Program.UserSettings.StopInterval * 60;

                    TripDecode
                        .SplitTripsByStopInterval(
                            TripDecode.ProcessBuffer(
                                EnumBufferType.SENTIENT,
                                _originalTrip.GeoData,
                                _originalTrip.StartDate,
                                ref cancel).ToArray(),
                            stopInterval, false, ref cancel)
                        .ToList()
                        .ForEach(item =>
                        {
                            // Each part inherits the original's filter flag, user and device.
                            // Parts for which CreateTrip returns null are skipped rather than
                            // added.
                            Trip newTrip =
                                Trip.CreateTrip(_originalTrip.PointsMustRemainUnfiltered,
                                item, _originalTrip.UserId, _originalTrip.DeviceId, true);

                            if (newTrip != null)
                            {
                                _trips.Add(newTrip);
                            }
                        });
                }

                // A single resulting part is treated like the unchanged trip, so only two or more
                // parts mark the split as changed.
                if (_trips.Count > 1)
                {
                    _hasSplitTripChanges = true;
                }

                // Every part is recorded as new and the original as deleted. This runs even when
                // no parts were produced.
                NewTrips.AddRange(_trips);
                DeletedTrips.Add(_originalTrip);
            }

            // Reached outside split mode, and also in split mode when no parts were produced. In
            // that second case the original is shown alone even though it is already listed in
            // DeletedTrips.
            if (Trips.Count == 0)
            {
                // The original trip is shown by itself. Its points are filtered unless
                // PointsMustRemainUnfiltered is set.
                Trips.Add(_originalTrip);

                AddMarkers(_originalTrip);
                AddOverlay(_originalTrip, !_originalTrip.PointsMustRemainUnfiltered);
            }
            else
            {
                // With several trips, markers go on the first trip only. Each trip is coloured by
                // its position, and each gets its own overlay with filtering decided by its own
                // flag.
                AddMarkers(Trips[0]);
                ColourCodeTrips(Trips.ToArray());

                for (int index = 0; index < Trips.Count; index++)
                {
                    Trip trip = Trips[index];
                    AddOverlay(trip, !trip.PointsMustRemainUnfiltered);
                }
            }

            tripSpeedGraph1.PointMoved += new PointMovedEventHandler(tripSpeedGraph1_PointMoved);
            Map.Load += Map_Load;

            // The grid columns are bound before DataSource is set, so that the START_TIME ascending
            // sort applies to the first rows shown.
            TripManager.BindSmartGrid(
                smartGrid1, Program.UserSettings.IncludeTimeZone, false);

            // FindColumn can return null when the binding has no START_TIME column, and in that
            // case the grid keeps its default order.
            SmartColumn col = smartGrid1.FindColumn("START_TIME");

            if (col != null)
            {
                col.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }

            smartGrid1.RowBinding += new RowBindingHandler(smartGrid1_RowBinding);

            // Binding Trips itself rather than a copy means the grid shows the same list that the
            // save lists refer to.
            smartGrid1.DataSource = Trips;
            Map.Paint += new PaintEventHandler(Map_Paint);

            ResetPanels();

            // Only the ClosedPanel event is routed to dockManager1_PanelStateChanged, so other
            // dock state changes do not reach that handler.
            dockManager1.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(dockManager1_PanelStateChanged);

            // The flag is cleared right after the fit, so zooms made later by the user update the
            // zoom control again.
            _doNotProcessMapMove = true;
            SharedZoomTripFit();
            _doNotProcessMapMove = false;

            // The provider buttons and screen state are set last, after the map provider and the
            // trips are in place.
            SetMapProviderButton();
            SetScreen();
        }

        /// <summary>
        /// Colours follow list position: the trip at index 0 gets GetTripColour(0), the next gets
        /// GetTripColour(1), and so on. Reordering Trips before this call changes which colour each
        /// trip gets.
        /// </summary>
        private void ColourCodeTrips(Trip[] Trips)
        {
            for (int index = 0; index < Trips.Length; index++)
            {
                Trips[index].TripColour = Trip.GetTripColour(index);
            }
        }

        /// <summary>
        /// Google World Map is the fallback provider button. When UserSettings exist, every button
        /// link on every ribbon page is scanned. A link counts as a provider button if its Tag
        /// parses as an integer after trimming, so a Tag of " 3 " is read as 3. The first such
        /// button whose id is the active map id is pressed. The found flag ends all three loops at
        /// that first match. The overload below then leaves only the chosen button down.
        /// </summary>
        private void SetMapProviderButton()
        {
            DevExpress.XtraBars.BarButtonItem activeMapType = btnRibbonMapProviderGoogleWorldMap;

            if (Program.UserSettings != null)
            {
                bool found = false;

                foreach (DevExpress.XtraBars.Ribbon.RibbonPage page in this.ribbon.Pages)
                {
                    foreach (DevExpress.XtraBars.Ribbon.RibbonPageGroup group in page.Groups)
                    {
                        foreach (object o in group.ItemLinks)
                        {
                            var itemLink = o as DevExpress.XtraBars.BarButtonItemLink;

                            if (itemLink != null &&
                                itemLink.Item.Tag != null)
                            {
                                int providerId = 0;

                                // Tags that are not whole numbers fail TryParse and are skipped,
                                // so non-provider buttons with other tags are never matched.
                                if (Int32.TryParse(
                                    itemLink.Item.Tag.ToString().Trim(), out providerId) &&
                                    MapProviderManager.ProviderIdIsActiveMapId(providerId))
                                {
                                    activeMapType = itemLink.Item;
                                    found = true;
                                    break;
                                }
                            }
                        }

                        if (found)
                        {
                            break;
                        }
                    }

                    if (found)
                    {
                        break;
                    }
                }

                if (activeMapType != null)
                {
                    activeMapType.Down = true;
                }
            }

            SetMapProviderButton(activeMapType);
        }

        /// <summary>
        /// Releases every button item reached through the ribbon's page-group links and presses the
        /// chosen item last, so the chosen item is the one left down. A null argument leaves every
        /// button released.
        /// </summary>
        private void SetMapProviderButton(DevExpress.XtraBars.BarButtonItem SelectedBarButtonMap)
        {
            DevExpress.XtraBars.BarButtonItem activeMapType = SelectedBarButtonMap;

            foreach (DevExpress.XtraBars.Ribbon.RibbonPage page in this.ribbon.Pages)
            {
                foreach (DevExpress.XtraBars.Ribbon.RibbonPageGroup group in page.Groups)
                {
                    foreach (object o in group.ItemLinks)
                    {
                        if (o != (object)SelectedBarButtonMap)
                        {
                            var itemLink = o as DevExpress.XtraBars.BarButtonItemLink;

                            if (itemLink != null) itemLink.Item.Down = false;
                        }
                    }
                }
            }

            if (activeMapType != null)
            {
                activeMapType.Down = true;
            }
        }

        #endregion

        #region [ Map Events ]

        /// <summary>
        /// Runs on each map repaint and draws two optional layers over the tiles: the print-area
        /// frame, and the distance measurement between the two chosen points.
        /// </summary>
        void Map_Paint(object sender, PaintEventArgs e)
        {
            RectangleF empty = RectangleF.Empty;

            if (!empty.Equals(_lastActualPrintableArea) &&
                !_suppressPagePrintRoi)
            {
                e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                int penSize = 1;

                using (Pen pen = new Pen(Color.Red, penSize))
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    pen.DashPattern = new float[] { 3, 3 };

                    // The frame is truncated to whole pixels and drawn with 3-pixel dashes
                    // separated by 3-pixel gaps.
                    e.Graphics.DrawRectangle(pen, Rectangle.Truncate(_lastActualPrintableArea));
                }
            }

            if (btnRibbonMeasureDistance.Down && _measureDistanceStart.HasValue && _measureDistanceEnd.HasValue)
            {
                e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                int penSize = 1;

                using (Pen pen = new Pen(Color.Yellow, penSize))
                {
                    // Both ends are converted from latitude and longitude to control pixels on
                    // each paint, so the line follows the map as it pans and zooms.
                    GMap.NET.GPoint start = Map.FromLatLngToLocal(_measureDistanceStart.Value);
                    GMap.NET.GPoint end = Map.FromLatLngToLocal(_measureDistanceEnd.Value);

                    e.Graphics.DrawLine(Pens.Gold, (float)start.X, (float)start.Y, (float)end.X, (float)end.Y);

                    // Each end circle has a radius of 3 and is drawn in a 6 by 6 box shifted up
                    // and left by 3. An end at (100, 50) therefore gets a box at (97, 47), centred
                    // on the point.
                    float circleSize = 3f;
                    float adjustment = circleSize * 2f;

                    PointF startEllipse = new PointF((float)start.X - circleSize, (float)start.Y - circleSize);
                    e.Graphics.DrawEllipse(Pens.Orange, (float)startEllipse.X, (float)startEllipse.Y, adjustment, adjustment);

                    PointF endEllipse = new PointF((float)end.X - circleSize, (float)end.Y - circleSize);
                    e.Graphics.DrawEllipse(Pens.Orange, (float)endEllipse.X, (float)endEllipse.Y, adjustment, adjustment);

                    // The distance is taken between GPS-type GeoPoints built from the stored
                    // coordinates, not from the pixel positions.
                    GeoPoint startPoint = new GeoPoint(DraveTor.Geometrics.EnumFixType.GPS);
                    GeoPoint endPoint = new GeoPoint(DraveTor.Geometrics.EnumFixType.GPS);

                    startPoint.Longitude = _measureDistanceStart.Value.Lng;
                    startPoint.Latitude = _measureDistanceStart.Value.Lat;

                    endPoint.Longitude = _measureDistanceEnd.Value.Lng;
                    endPoint.Latitude = _measureDistanceEnd.Value.Lat;

                    // For METER, CalculateDistance is multiplied by 1000 before the conversion, and
                    // for any other unit the kilometres are converted to feet. The result is rounded
                    // to a whole number. For example, a result of 1.2345 becomes 1234.5
                    // and is shown as 1235. The unit label is "meters" only when DistanceUnit is
                    // METER, and "feet" for any other unit.
                    string distance =
                        ((int)Math.Round(Geometry.DistanceUnit == DraveTor.Geometrics.EnumDistanceUnit.METER
                            ? Geometry.KilometersToDistance(
                                Geometry.CalculateDistance(startPoint, endPoint) * 1000f)
                            : Geometry.MetersToFeet(Geometry.CalculateDistance(startPoint, endPoint) * 1000))).ToString() +
                        (Geometry.DistanceUnit == DraveTor.Geometrics.EnumDistanceUnit.METER ? " meters" : " feet");

                    // The label is drawn 20 pixels right of and 20 pixels below the end point,
                    // clear of the end circle.
                    e.Graphics.DrawString(
                        distance, this.Font, Brushes.Orange, (float)end.X + 20, (float)end.Y + 20);
                }
            }
        }

        /// <summary>
        /// The zoom control is kept in step with the map's zoom, except while LoadControls does its
        /// first fit.
        /// </summary>
        private void Map_OnMapZoomChanged()
        {
            if (!_doNotProcessMapMove)
            {
                SetZoom(Map.Zoom);
            }
        }

        #endregion

        #region [ SmartGrid ]

        /// <summary>
        /// The selected row object is cast to Trip and shown with filtering unless the trip must
        /// stay unfiltered. SetScreen then refreshes the controls for the new selection.
        /// </summary>
        void smartGrid1_ObjectSelected(object Sender, ObjectSelectedEventArgs e)
        {
            Trip trip = e.DataSourceObject as Trip;
            SelectTrip(trip, !trip.PointsMustRemainUnfiltered);
            SetScreen();
        }

        /// <summary>
        /// When several rows are selected, only the first object in the array is shown on the map.
        /// SetScreen still runs when the array is empty.
        /// </summary>
        void smartGrid1_ObjectsSelected(object Sender, ObjectsSelectedEventArgs e)
        {
            if (((object[])e.DataSourceObjects).Length > 0)
            {
                Trip trip = ((object[])e.DataSourceObjects)[0] as Trip;
                SelectTrip(trip, !trip.PointsMustRemainUnfiltered);
            }

            SetScreen();
        }

        /// <summary>
        /// Removing a row only refreshes the screen state. The map and the save lists are left
        /// unchanged here.
        /// </summary>
        void smartGrid1_ObjectRemoved(object Sender, ObjectSelectedEventArgs e)
        {
            SetScreen();
        }

        #endregion
    }
}
