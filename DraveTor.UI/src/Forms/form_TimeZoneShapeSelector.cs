/*
 * Runs a ribbon dialog in which the user picks a time zone from locations listed in a grid and
 * shown as markers on a map. Choosing a grid row creates or reuses a marker for that location. The
 * Select command looks up the zone at the selected marker's coordinates, and closing with OK is
 * refused until a zone was found. Marker hover, click and drag update the chosen location, and a
 * check button switches mouse clicks on the map to a two-point distance measurement. Full-screen,
 * docking-panel and support-page commands manage layout, with a saved layout snapshot used to
 * reset the panels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Message = System.Windows.Forms.Message;
using DraveTor.BusinessObjects;
using GMap.NET.WindowsForms;
using GMap.NET;
using DraveTor.Geometrics;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.WindowsForms.ToolTips;
using DraveTor.Windows.Forms;
using DraveTor.PreviousObjects;
using DevExpress.XtraBars.Ribbon;

namespace DraveTor.UI.Forms
{
    public partial class form_TimeZoneShapeSelector : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Properties and Members

        /// <summary>
        /// Snapshot of the dock layout taken in OnShown; ResetPanels rewinds and restores it, and
        /// does nothing to the layout while it is still null.
        /// </summary>
        private MemoryStream _dockedPanelsLayoutStream = null;

        /// <summary>
        /// Marker of the location currently chosen; its Tag holds the GeoName that SetScreen and
        /// the Select command read.
        /// </summary>
        private GMarkerGoogle _selectedMarker = null;
        /// <summary>
        /// Marker under the mouse pointer, set and cleared by the enter and leave handlers; it is
        /// the first choice when copying coordinates.
        /// </summary>
        private GMarkerGoogle _hoveredMarker = null;
        /// <summary>
        /// Marker being dragged; set on mouse down over a hovered marker and cleared on every mouse
        /// up.
        /// </summary>
        private GMarkerGoogle _draggedMarker = null;

        /// <summary>
        /// Holds one marker per GeoName shown; markers are matched to grid rows by reference
        /// equality of their Tag.
        /// </summary>
        private GMapOverlay _overlay = null;

        /// <summary>
        /// Measurement state: the start is fixed by one click, the end follows the pointer until a
        /// second click sets the complete flag, and a drag of the map sets the drag flag so that
        /// its mouse up is not taken as a click.
        /// </summary>
        private PointLatLng? _measureDistanceStart = null;
        private PointLatLng? _measureDistanceEnd = null;
        private PointLatLng? _mouseDownLocation = null;
        private bool _measureDistanceComplete = false;
        private bool _mapWasDragged = false;

        private Cursor _defaultCursor = null;
        /// <summary>
        /// While true, RefreshDockedPanelsPopupMenu returns at once, so panel changes made during a
        /// full-screen toggle do not rebuild the menu midway.
        /// </summary>
        private bool _suspendDockPanelMenuLayout = false;
        private bool _isFullScreen = false;
        private FormWindowState _previousWindowState = FormWindowState.Normal;
        /// <summary>
        /// One-shot timer that hides the support page again ten minutes after it was unlocked.
        /// </summary>
        Timer _timerSupportTools = null;

        /// <summary>
        /// Set only by the Select command; OnFormClosing keeps an OK close open while this is null.
        /// </summary>
        public TimeZoneTree SelectedTimeZone { get; private set; }
        public TimeZoneTree _defaultTimeZone { get; set; }
        public string SelectedIanaTimeZoneId { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Chains to the parameterless constructor so the designer controls exist before the field
        /// is set.
        /// </summary>
        public form_TimeZoneShapeSelector(TimeZoneTree SelectedTimeZone)
            : this()
        {
            _defaultTimeZone = SelectedTimeZone;
        }

        public form_TimeZoneShapeSelector()
        {
            InitializeComponent();
        }
        #endregion

        #region Events

        protected override void OnLoad(EventArgs e)
        {
            this.Text += " - v" + Application.ProductVersion;

            _overlay = new GMapOverlay("overlay");
            // The cursor file is read from the application folder; the separator is added only
            // when the path lacks one.
            string curPath = Application.StartupPath;
            
            if (!curPath.EndsWith("\\"))
                curPath += "\\";

            _defaultCursor = new Cursor(curPath + "openhand_8_8.cur");

            // At this point no layout snapshot exists yet, so this only builds the docking-panels
            // menu.
            ResetPanels();

            // Closing a panel rebuilds the menu so that panel's check item is cleared.
            dockManager1.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(dockManager1_PanelStateChanged);
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            try
            {
                // The snapshot is taken after the form is shown, so Reset Panels returns the docks
                // to their layout at first display.
                _dockedPanelsLayoutStream = new MemoryStream();
                dockManager1.SaveLayoutToStream(_dockedPanelsLayoutStream);
            }
            catch
            {
            }

            base.OnShown(e);
            SetScreen();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            try
            {
                // Only an OK result from a user or programmatic close is checked; a Cancel result,
                // or a close for another reason such as shutdown, passes through.
                if (this.DialogResult == DialogResult.OK && (e.CloseReason == CloseReason.None || e.CloseReason == CloseReason.UserClosing)) 
                {
                    if (this.SelectedTimeZone == null)
                        e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                // An exception here keeps the form open and reports the error instead of closing
                // in an unknown state.
                e.Cancel = true;
                WinUtil.ShowErrorMessage(this, ex, "Time Zone Selection Error...");
            }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// Picks the marker colour by precedence: deleted, then new, then changed, else green; e.g.
        /// an item that is both new and dirty gets blue.
        /// </summary>
        private GMarkerGoogleType GetMarkerColour(GeoName GeoName)
        {
            GMarkerGoogleType Type = GMarkerGoogleType.green;

            if (GeoName.IsDeleted)
            {
                Type = GMarkerGoogleType.purple;
            }
            else if (GeoName.IsNew)
            {
                Type = GMarkerGoogleType.blue;
            }
            else if (GeoName.IsDirty)
            {
                Type = GMarkerGoogleType.red;
            }

            return Type;
        }

        /// <summary>
        /// Uses the same precedence as GetMarkerColour and returns an empty string for an unchanged
        /// item.
        /// </summary>
        private string GetMarkerStatusText(GeoName GeoName)
        {
            string statusText = "";

            if (GeoName.IsDeleted)
            {
                statusText = "deleted";
            }
            else if (GeoName.IsNew)
            {
                statusText = "new";
            }
            else if (GeoName.IsDirty)
            {
                statusText = "changed";
            }

            return statusText;
        }

        private void SetMapPoint(GeoName GeoName)
        {
            // Reuses the marker already made for this GeoName, so selecting the same row twice
            // adds no second marker.
            _selectedMarker = _overlay.Markers
                .Where(item => item.Tag == GeoName)
                .FirstOrDefault() as GMarkerGoogle;

            PointLatLng Point = PointLatLng.Empty;

            // A new green marker is placed at the GeoName's coordinates only when none exists; a
            // null GeoName leaves _selectedMarker null.
            if (_selectedMarker == null)
            {
                if (GeoName != null)
                {
                    Point = new PointLatLng(GeoName.Latitude, GeoName.Longitude);
                    _selectedMarker = new GMarkerGoogle(Point, GMarkerGoogleType.green);

                    _selectedMarker.Tag = GeoName;
                    _overlay.Markers.Add(_selectedMarker);
                }
            }
            else
            {
                Point = _selectedMarker.Position;
            }

            if (GeoName != null && !string.IsNullOrEmpty(GeoName.Description))
            {
                // Builds the tooltip as e.g. "(changed)" on its own line, followed by the
                // description; an unchanged item shows only the description.
                string statusText = GetMarkerStatusText(GeoName);
                if (statusText.Length > 0)
                    statusText = "(" + statusText + ")" + System.Environment.NewLine;
                
                _selectedMarker.ToolTipMode = MarkerTooltipMode.Always;
                _selectedMarker.ToolTipText = statusText + GeoName.Description;
            }

            if (PointLatLng.Empty.Equals(Point))
                Point = Program.MainForm.GeoLocation;
        }

        /// <summary>
        /// Copies the clicked marker's position back into its GeoName, which is how a drag ends up
        /// in the location data.
        /// </summary>
        private void Map_OnMarkerClick(GMapMarker item, MouseEventArgs e)
        {
            _selectedMarker = item as GMarkerGoogle;

            GeoName geoName = _selectedMarker.Tag as GeoName;
            geoName.Longitude = _selectedMarker.Position.Lng;
            geoName.Latitude = _selectedMarker.Position.Lat;

            SetScreen();
        }

        private void Map_OnMarkerEnter(GMapMarker item)
        {
            _hoveredMarker = item as GMarkerGoogle;

            SetScreen();
        }

        private void Map_OnMarkerLeave(GMapMarker item)
        {
            _hoveredMarker = null;

            SetScreen();
        }

        private void Map_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the map coordinates under the pointer; they become the measurement start and
            // the fallback for copying coordinates.
            _mouseDownLocation = ((GMapControl)sender).FromLocalToLatLng(e.X, e.Y);

            // A drag starts only if the hovered marker still reports the pointer over it at the
            // moment of pressing.
            if (_hoveredMarker != null && _hoveredMarker.IsMouseOver)
                _draggedMarker = _hoveredMarker;
        }

        private void Map_MouseUp(object sender, MouseEventArgs e)
        {
            _draggedMarker = null;

            // In measurement mode each click advances a cycle: the first click sets the start, the
            // second completes the segment, and a third clears it and sets a new start at its own
            // position.
            if (btnRibbonMeasureDistance.Down)
            {
                // A mouse up that ends a map pan is swallowed once and does not advance the
                // measurement.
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

                // Set the measure distance end if the start has been set
                if (_measureDistanceStart.HasValue)
                    _measureDistanceComplete = true;
                else
                    _measureDistanceStart = _mouseDownLocation;
            }
        }

        private void Map_MouseMove(object sender, MouseEventArgs e)
        {
            // Measurement mode takes precedence over marker dragging; a marker moves only while
            // the left button is held.
            if (btnRibbonMeasureDistance.Down)
            {
                // While the end is not fixed, it follows the mouse pointer, so each
                // move before completion updates the measured segment.
                if (_measureDistanceStart.HasValue && !_measureDistanceComplete)
                    _measureDistanceEnd = ((GMapControl)sender).FromLocalToLatLng(e.X, e.Y);
            }
            else
            {
                if (e.Button == MouseButtons.Left && _draggedMarker != null)
                {
                    _draggedMarker.Position = ((GMapControl)sender).FromLocalToLatLng(e.X, e.Y);
                    SetScreen();
                }
            }
        }

        private void btnNavigateRight_Click(object sender, EventArgs e)
        {
        }

        private void btnNavigateUp_Click(object sender, EventArgs e)
        {
        }

        private void btnNavigateLeft_Click(object sender, EventArgs e)
        {
        }

        private void btnNavigateDown_Click(object sender, EventArgs e)
        {
        }

        private void btnNavigatedCenter_Click(object sender, EventArgs e)
        {
            SharedLocationCenter();
        }

        private void zoomNavigate_EditValueChanged(object sender, EventArgs e)
        {
            double value = zoomNavigate.Value;
            SetZoom(value);
        }

        private void SetZoom(double ZoomLevel)
        {
            zoomNavigate.EditValue = ZoomLevel;
        }

        private void Map_OnMapZoomChanged()
        {
        }

        private void Map_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void dockManager1_PanelStateChanged(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
        {
            try
            {
                RefreshDockedPanelsPopupMenu();
            }
            catch
            {
            }

        }

        #endregion

        #region barItem Click Events

        private void btnRibbonDockingPanels_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Each menu item carries its panel in Tag, set by RefreshDockedPanelsPopupMenu.
            DevExpress.XtraBars.Docking.DockPanel Panel = e.Item.Tag as DevExpress.XtraBars.Docking.DockPanel;

            if (Panel != null)
            {
                // Works on the root panel so a panel nested in a container is shown together with
                // its container.
                if (Panel.RootPanel != null)
                    Panel = Panel.RootPanel;

                // A floating panel is shown again, while a hidden docked panel is brought back as
                // auto-hide rather than pinned.
                if (Panel.Dock == DevExpress.XtraBars.Docking.DockingStyle.Float)
                {
                    Panel.Show();
                }
                else if (Panel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden)
                {
                    Panel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
                }

                this.dockManager1.ActivePanel = Panel;
            }
        }

        private void RefreshDockedPanelsPopupMenu()
        {
            if (_suspendDockPanelMenuLayout)
                return;

            // The menu is rebuilt from scratch each call, so items never pile up across refreshes.
            this.popupMenu1.ItemLinks.Clear();

            foreach(DevExpress.XtraBars.Docking.DockPanel Panel in this.dockManager1.Panels)
            {
                // The item starts checked when its panel is anything but hidden, including
                // auto-hide.
                DevExpress.XtraBars.BarCheckItem Item = new DevExpress.XtraBars.BarCheckItem(ribbon.Manager, Panel.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Hidden);
                Item.GroupIndex = 1;
                Item.Caption = Panel.Text;
                Item.Tag = Panel;
                this.popupMenu1.AddItem(Item);

                Item.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnRibbonDockingPanels_ItemClick);
            }
        }

        /// <summary>
        /// Always updates the in-memory setting, but writes it to storage only when asked to
        /// remember it.
        /// </summary>
        private void LoadMapProvider(int MapProviderId, bool RememberMapProvider)
        {
            Program.UserSettings.MapProviderId = MapProviderId;
            if (RememberMapProvider)
            {
                Program.UserSettings.Save();
            }
        }

        private void btnRibbonResetWindows_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ResetPanels();
        }

        private void btnRibbonFullScreen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedToggleFullScreen();
        }

        private void SharedToggleFullScreen()
        {
            // The flag stays set until the end, so the ResetPanels call inside does not refresh
            // the menu early; a single refresh follows at the end.
            _suspendDockPanelMenuLayout = true;
            _isFullScreen = !_isFullScreen;
            
            if (_isFullScreen)
            {
                // Keeps the window state from before maximising so that restoring returns to it,
                // e.g. Normal rather than Maximized.
                _previousWindowState = this.WindowState;
                this.WindowState = FormWindowState.Maximized;

                // Full screen sets every panel to auto-hide, leaving the map area clear.
                foreach (DevExpress.XtraBars.Docking.DockPanel Panel in this.dockManager1.Panels)
                {
                    Panel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
                }
            }
            else
            {
                this.WindowState = _previousWindowState;
                ResetPanels();
            }

            // The ribbon collapses in full screen and expands again on restore.
            ribbon.Minimized = _isFullScreen;

            var resources = new System.ComponentModel.ComponentResourceManager(typeof(form_TimeZoneShapeSelector));
            // In full screen the restore button appears in the title bar, and the ribbon button
            // takes the restore image and caption; the other branch swaps them back.
            if (_isFullScreen)
            {
                this.btnTitleRestoreScreen.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                this.btnTitleRestoreScreen.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnTitleRestoreScreen.ImageOptions.Image")));
                this.btnTitleRestoreScreen.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnTitleRestoreScreen.ImageOptions.LargeImage")));

                this.btnRibbonFullScreen.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnTitleRestoreScreen.ImageOptions.Image")));
                this.btnRibbonFullScreen.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnTitleRestoreScreen.ImageOptions.LargeImage")));
                this.btnRibbonFullScreen.Caption = "Restore Screen";
            }
            else
            {
                this.btnTitleRestoreScreen.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                this.btnTitleRestoreScreen.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.Image")));
                this.btnTitleRestoreScreen.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.LargeImage")));

                this.btnRibbonFullScreen.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.Image")));
                this.btnRibbonFullScreen.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.LargeImage")));
                this.btnRibbonFullScreen.Caption = "Full Screen";
            }

            _suspendDockPanelMenuLayout = false;
            RefreshDockedPanelsPopupMenu();
        }

        private void SetScreen()
        {
            // Derives the location from the selected marker; with no marker, null is passed and
            // the Zoom command is disabled.
            GeoName GeoName = null;
            if (_selectedMarker != null)
                GeoName = _selectedMarker.Tag as GeoName;
            
            SetScreen(GeoName);
        }

        private void SetScreen(GeoName GeoName)
        {
            btnRibbonTimeZoneCenter.Enabled = GeoName != null;

            // When the call comes from a grid selection, SetMapPoint has already set the marker
            // for that row, so the row is not selected again; this avoids a loop back into the
            // grid's selection events.
            if (_selectedMarker == null || _selectedMarker.Tag != GeoName)
                smartGrid1.SelectRow(GeoName);

            // After a zone has been chosen, the dialog only offers Close and does not allow a
            // second Select.
            if (SelectedTimeZone != null)
            {
                this.btnRibbonCancel.Caption = "Close";
                this.btnRibbonLocationSelect.Enabled = false;
            }
        }

        private void ResetPanels()
        {
            // Rewinding is needed because the stream position sits at its end after the save or an
            // earlier restore.
            if (_dockedPanelsLayoutStream != null)
            {
                _dockedPanelsLayoutStream.Seek(0L, SeekOrigin.Begin);
                dockManager1.RestoreLayoutFromStream(_dockedPanelsLayoutStream);
            }

            RefreshDockedPanelsPopupMenu();
        }

        private void smartGrid1_ObjectRemoved(object Sender, ObjectSelectedEventArgs e)
        {
            GeoName geoName = e.DataSourceObject as GeoName;

            // Removes the map marker belonging to the removed row, found by reference to the same
            // GeoName.
            GMarkerGoogle markerGoogle = _overlay.Markers
                                                .Where(item => item.Tag == geoName)
                                                .FirstOrDefault() as GMarkerGoogle;
            if (markerGoogle != null)
                _overlay.Markers.Remove(markerGoogle);

            SetScreen(geoName);
        }

        private void smartGrid1_ObjectSelected(object Sender, ObjectSelectedEventArgs e)
        {
            try
            {
                GeoName geoName = e.DataSourceObject as GeoName;

                SetMapPoint(geoName);
                SetScreen(geoName);
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Setting Location..");
            }
        }

        void smartGrid1_ObjectsSelected(object Sender, ObjectsSelectedEventArgs e)
        {
            try
            {
                GeoName geoName = null;

                // With several rows selected only the first is shown; an empty selection passes
                // null and clears the chosen marker.
                if (e.DataSourceObjects.Length > 0)
                    geoName = e.DataSourceObjects.First() as GeoName;

                SetMapPoint(geoName);
                SetScreen(geoName);
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Setting Location..");
            }
        }

        private void SharedLocationCenter()
        {
            try
            {
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Setting Map...");
            }
        }

        private void btnRibbonLocationCenter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedLocationCenter();
        }

        private void btnTitleRestoreScreen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedToggleFullScreen();
        }

        private void btnRibbonLocationSelect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The zone selected is the one at the place of the selected row's marker.
            GeoName geoName = _selectedMarker?.Tag as GeoName;
            // Without a chosen marker, SelectedTimeZone keeps its old value, so the OK close below
            // is refused while none was ever found.
            if (geoName != null)
                SelectedTimeZone = TimeZoneTree.FindTimeZone(geoName.Latitude, geoName.Longitude);
            this.DialogResult = DialogResult.OK;
            // Setting DialogResult closes the dialog through OnFormClosing, which may refuse it (a
            // Close() after a refusal asked Mono a second time, with no DialogResult, and closed).
        }

        private void btnLocationZoomFit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        private void btnCancel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A Cancel result skips the zone check in OnFormClosing, so this always closes.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnRibbonMeasureDistance_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Toggling measurement either way clears any earlier segment, so each session starts
            // from no points.
            _mapWasDragged = false;
            _measureDistanceEnd = null;
            _measureDistanceStart = null;
            _measureDistanceComplete = false;
        }
        #endregion

        #region Keyboard Events

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Whatever case runs, the finally block still passes the key to the base handler and
            // returns its result, so keys are never swallowed here.
            bool done = true;
            try
            {
                switch (keyData)
                {
                    case Keys.Control | Keys.S:
                        this.btnRibbonLocationSelect.PerformClick();
                        break;
                    case Keys.Escape:
                        // In measurement mode the first Escape clears the points, and the next one
                        // switches measurement off; outside that mode Escape closes the form.
                        if (btnRibbonMeasureDistance.Down)
                        {
                            if (_measureDistanceStart.HasValue || _measureDistanceEnd.HasValue)
                            {
                                _measureDistanceStart = null;
                                _measureDistanceEnd = null;
                                break;
                            }
                            else
                            {
                                this.btnRibbonMeasureDistance.PerformClick();
                            }
                            break;
                        }
                        this.Close();
                            break;
                    case Keys.Back:
                    // Backspace clears any measurement, including its complete flag, whether or
                    // not measurement mode is on.
                    if (_measureDistanceStart.HasValue || _measureDistanceEnd.HasValue)
                    {
                        _measureDistanceStart = null;
                        _measureDistanceEnd = null;
                        _measureDistanceComplete = false;
                    }
                    break;
                }
            }
            finally
            {
                done = base.ProcessCmdKey(ref msg, keyData);
            }

            return done;
        }



        #endregion

        #region GMAPControl Paint

        private void Map_OnMapDrag()
        {
            // Raised while the map is panned, so the following mouse up is ignored by the
            // measurement cycle.
            _mapWasDragged = true;
        }

        private void Map_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (btnRibbonMeasureDistance.Down && _measureDistanceStart.HasValue && _measureDistanceEnd.HasValue)
                {
                    e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                }
            }
            catch { }
        }
        #endregion

        #region PopupMenu

        private void StartSupportToolsTimer()
        {
            // Creates the timer once; later calls stop and restart it, so each unlock gives a full
            // ten minutes from that moment.
            if (this._timerSupportTools == null)
            {
                this._timerSupportTools = new System.Windows.Forms.Timer();
                this._timerSupportTools.Interval = 600000; // 10 mins
                this._timerSupportTools.Enabled = true;
                this._timerSupportTools.Tick += new System.EventHandler(this._timerSupportTools_Tick);
            }
            else
            {
                this._timerSupportTools.Stop();
            }
            
            this._timerSupportTools.Start();
        }

        private void _timerSupportTools_Tick(object sender, EventArgs e)
        {
            this._timerSupportTools.Stop();
            // Hides the support page when the period runs out; the timer stays stopped until the
            // next unlock.
            this.pgSupportTools.Visible = false;
        }

        private void supportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item acts as a toggle: when the page is visible it is hidden again without
            // asking for the password.
            if (this.pgSupportTools.Visible == true)
            {
                this.pgSupportTools.Visible = false;
                return;
            }
            
            string code = DraveTor.Windows.Forms.InputText.Show("Please enter the support password", "Support Mode...", true);
            string SupportKey = Program.SupportKeys[1];
            
            // An empty or missing key never matches, so the page then stays hidden whatever is
            // typed.
            if (!string.IsNullOrEmpty(SupportKey) && SupportKey.Equals(code))
            {
                this.pgSupportTools.Visible = true;
                StartSupportToolsTimer();
            }
            else
            {
                this.pgSupportTools.Visible = false;
            }
        }

        private void copyCoordinatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PointLatLng? CoordsLatLng = null;
            // Prefers the hovered marker's position, then the last mouse-down point; with neither,
            // nothing is copied and no message appears.
            if (_hoveredMarker != null)
                CoordsLatLng = _hoveredMarker.Position;
            else if (_mouseDownLocation.HasValue)
                CoordsLatLng = _mouseDownLocation;

            if (CoordsLatLng.HasValue)
            {
                // Written as latitude then longitude separated by a comma and space, e.g. "51.5,
                // -0.12".
                Clipboard.SetText(CoordsLatLng.Value.Lat.ToString() + ", " + CoordsLatLng.Value.Lng.ToString());

                WinUtil.ShowInformationMessage(this, "The coordinates were successfully copied to clipboard", "Coordinates Copied to Clipboard...");
            }
        }

        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Steps the track bar by one level; its change event then applies the new zoom value.
            zoomNavigate.Value += 1;
        }

        private void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zoomNavigate.Value -= 1;
        }

        #endregion

    }
}
