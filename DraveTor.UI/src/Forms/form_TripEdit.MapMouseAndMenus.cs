/*
 * Handles mouse and menu interaction for the trip-editing form's map and trip grid: a two-click
 * distance measurement, password-gated administrator and support ribbon pages that hide themselves
 * after ten minutes, grid row colouring, marker tooltip text, coordinate copying, and creating or
 * editing personal location names from the marker under the cursor. The measurement is held in
 * shared fields that MouseUp, MouseMove and OnMapDrag advance and the measure button resets, with
 * Map.Invalidate asking the map to repaint the current state. A location-name edit goes through
 * the editor dialog, then the trip manager, then AutoMark, then a bulk save of dirty trips, before
 * the grid and date selector are refreshed. Map provider test buttons are built by reflection
 * once, either on the first administrator unlock or on the first visit to the provider page.
 */
using System;
using System.Linq;

namespace DraveTor.UI.Forms
{
    partial class form_TripEdit
    {
        #region Event Handlers

        /// <summary>
        /// While the measure button is down, each click advances a small state machine: the first
        /// click sets the start, the second sets the end and marks the measurement complete, and a
        /// third clears it and becomes the start of a new one.
        /// </summary>
        private void Map_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (btnRibbonMeasureDistance.Down)
            {
                // Set by Map_OnMapDrag. Clearing it here means only the release that ends a pan is
                // swallowed, so panning never places a measurement point.
                if (_mapWasDragged)
                {
                    _mapWasDragged = false;
                    return;
                }

                // A finished measurement is discarded here, so this same click falls through and
                // becomes the new start point.
                if (_measureDistanceComplete)
                {
                    _measureDistanceStart = null;
                    _measureDistanceEnd = null;
                    _measureDistanceComplete = false;
                }

                if (_measureDistanceStart == null)
                {
                    // Original Map Coordinate
                    _measureDistanceStart = Map.FromLocalToLatLng(e.X, e.Y);
                }
                else
                {
                    // Destination Map Coordinate
                    _measureDistanceEnd = Map.FromLocalToLatLng(e.X, e.Y);
                    _measureDistanceComplete = true;
                }
                
                // After the second click there is no invalidate here, because Map_MouseMove was
                // already moving the end point and repainting while the cursor travelled.
                if (!_measureDistanceComplete)
                {
                    Map.Invalidate();
                }
            }
        }

        private void Map_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Recorded on every move, even when not measuring, because
            // copyCoordinatesToolStripMenuItem_Click falls back to this last cursor position.
            _mouseDownLocation = Map.FromLocalToLatLng(e.X, e.Y);

            // Between the first and second click the end point follows the cursor, so the measured
            // line stretches with the mouse.
            if (btnRibbonMeasureDistance.Down
                && _measureDistanceStart != null
                && !_measureDistanceComplete)
            {
                _measureDistanceEnd = _mouseDownLocation;
                Map.Invalidate();
            }
        }

        private void Map_OnMapDrag()
        {
            // Consumed by the next Map_MouseUp, which then ignores that release.
            _mapWasDragged = true;
        }

        private void btnRibbonMeasureDistance_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Toggling the button either way discards any partial or finished measurement and any
            // pending drag flag, so a new measurement always starts clean.
            _mapWasDragged = false;
            _measureDistanceEnd = null;
            _measureDistanceStart = null;
            _measureDistanceComplete = false;

            if (btnRibbonMeasureDistance.Down)
            {
                // The crosshair is shown only while measuring; otherwise the cursor saved in
                // _defaultCursor is restored.
                Map.Cursor = System.Windows.Forms.Cursors.Cross;
            }
            else
            {
                Map.Cursor = _defaultCursor;
            }
            
            Map.Invalidate();
        }

        /// <summary>
        /// This function simply starts a timer used to automatically hide Support Mode if no user is detected
        /// </summary>
        private void StartSupportToolsTimer()
        {
            // The timer is created once and reused. Later calls stop and restart it, which resets
            // the countdown to the full interval, so each unlock gives a fresh ten minutes.
            if (_timerSupportTools == null)
            {
                _timerSupportTools = new System.Windows.Forms.Timer();
                // 60000 ms times 10 is 600000 ms.
                _timerSupportTools.Interval = (60000 * 10);  // 10 Minutes
                _timerSupportTools.Enabled = true;
                _timerSupportTools.Tick += new System.EventHandler(_timerSupportTools_Tick);
            }
            else
            {
                _timerSupportTools.Stop();
            }

            _timerSupportTools.Start();
        }

        private void _timerSupportTools_Tick(object sender, System.EventArgs e)
        {
            // Stopped so it fires only once per unlock; the page stays hidden until the password
            // is entered again.
            _timerSupportTools.Stop();
            pgSupportTools.Visible = false;
        }

        /// <summary>
        /// This function simply starts a timer used to automatically hide Administrator Mode if no user is detected
        /// </summary>
        private void StartAdminToolsTimer()
        {
            // Same create-once, restart-on-call pattern as StartSupportToolsTimer, with its own
            // timer and handler.
            if (_timerAdministratorTools == null)
            {
                _timerAdministratorTools = new System.Windows.Forms.Timer();
                _timerAdministratorTools.Interval = (60000 * 10);  // 10 Minutes
                _timerAdministratorTools.Enabled = true;
                _timerAdministratorTools.Tick += new System.EventHandler(_timerAdministratorTools_Tick);
            }
            else
            {
                _timerAdministratorTools.Stop();
            }

            _timerAdministratorTools.Start();
        }

        private void _timerAdministratorTools_Tick(object sender, System.EventArgs e)
        {
            _timerAdministratorTools.Stop();
            // The provider page is hidden together with the administrator page, matching what
            // adminToolStripMenuItem_Click does when hiding.
            pgAdministratorTools.Visible = false;
            rpMapProvidersOther.Visible = false;
        }

        private void adminToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The menu item toggles: if the page is already visible it is hidden without asking
            // for a password.
            if (pgAdministratorTools.Visible)
            {
                pgAdministratorTools.Visible = false;
                rpMapProvidersOther.Visible = false;
            }
            else
            {
                string password = DraveTor.Windows.Forms.InputText.Show("Please enter the administrator password", "Administrator Mode...", true);
                // Administrator mode checks the first entry of Program.SupportKeys; support mode
                // checks the second.
                string correctPassword = Program.SupportKeys[0];

                // A null or empty stored key rejects every entry, including an empty password.
                if (!string.IsNullOrEmpty(correctPassword) && correctPassword.Equals(password))
                {
                    pgAdministratorTools.Visible = true;
                    rpMapProvidersOther.Visible = true;

                    // The flag is shared with ribbon_SelectedPageChanged, so the provider buttons
                    // are added only once however many times the page is unlocked or visited.
                    if (!_mapProvidersLoaded)
                    {
                        AddProviderList();
                        _mapProvidersLoaded = true;
                    }
                    // Starts or restarts the ten-minute countdown after each successful unlock.
                    StartAdminToolsTimer();
                }
                else
                {
                    pgAdministratorTools.Visible = false;
                    rpMapProvidersOther.Visible = false;
                }
            }
        }

        private void supportToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Works like the administrator toggle, but only the support page is affected and there
            // are no providers to load.
            if (pgSupportTools.Visible)
            {
                pgSupportTools.Visible = false;
            }
            else
            {
                string password = DraveTor.Windows.Forms.InputText.Show("Please enter the support password", "Support Mode...", true);
                string correctPassword = Program.SupportKeys[1];

                if (!string.IsNullOrEmpty(correctPassword) && correctPassword.Equals(password))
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

        /// <summary>
        /// Styles each grid row: the selected trip's row gets a black or white text colour that
        /// contrasts with its trip colour, and every other row uses the trip colour directly as its
        /// text colour.
        /// </summary>
        private void smartGrid1_RowBinding(object Sender, DraveTor.Windows.Forms.RowBindingEventArgs e)
        {
            DraveTor.BusinessObjects.Trip useDataSourceObject = (DraveTor.BusinessObjects.Trip)e.DataSourceObject;

            // The casts to object make this a reference comparison, so only the very instance held
            // in _selectedTrip counts as selected.
            if ((object)useDataSourceObject == (object)_selectedTrip)
            {
                // When the selected trip has no colour, its row keeps its current text colour and
                // the grid's selector colour is left unchanged.
                if (!System.Drawing.Color.Empty.Equals(useDataSourceObject.TripColour))
                {
                    e.RowAppearance.ForeColor = ContrastColor(useDataSourceObject.TripColour);
                    smartGrid1.SelectorColour = useDataSourceObject.TripColour;
                }
            }
            else
            {
                e.RowAppearance.ForeColor = useDataSourceObject.TripColour;
            }

            // Each branch builds a new Font from the current one whose style is exactly Bold or
            // exactly Regular, so any other style such as italic or underline is dropped.
            if (e.RowAppearance.Font.Bold)
            {
                e.RowAppearance.Font = new System.Drawing.Font(e.RowAppearance.Font, System.Drawing.FontStyle.Bold);
            }
            else
            {
                e.RowAppearance.Font = new System.Drawing.Font(e.RowAppearance.Font, System.Drawing.FontStyle.Regular);
            }
        }

        /// <summary>
        /// Calculate the highlighted text color for a given backcolor so as to be readable and highlight nicely
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        private System.Drawing.Color ContrastColor(System.Drawing.Color color)
        {
            int d = 0;

            // a is darkness from 0 to 1 based on weighted perceived brightness. White
            // (255,255,255) gives a=0 and black text. Pure blue (0,0,255) gives about 0.886 and
            // white text. Mid grey (128,128,128) gives about 0.498, just under 0.5, so the text is
            // black.
            double a = 1 - (0.299 * color.R + 0.587 * color.G + 0.114 * color.B) / 255;

            if (a < 0.5)
            {
                d = 0;
            }
            else
            {
                d = 255;
            }

            // The three-argument FromArgb yields a fully opaque grey, which here is always pure
            // black or pure white.
            return System.Drawing.Color.FromArgb(d, d, d);
        }

        /// <summary>
        /// Builds a multi-line tooltip: an empty first line, heading lines for the marker type,
        /// then a date and coordinate body. Trip may be null for LiveMapper and Poi. The start and
        /// end cases read the trip's own points rather than GeoPoint. Any other type returns just
        /// the empty line.
        /// </summary>
        private string GetMarkerTooltipText(DraveTor.Geometrics.EnumTooltipType TooltipType, DraveTor.BusinessObjects.Trip Trip, DraveTor.Geometrics.GeoPoint GeoPoint, DraveTor.BusinessObjects.GeoName GeoName)
        {
            var tooltipText = new System.Text.StringBuilder();
            tooltipText.AppendLine();

            switch (TooltipType)
            {
                case Geometrics.EnumTooltipType.LiveMapper:

                    // The LiveMapper heading comes from the current device, not from Trip.
                    tooltipText.AppendLine(Program.Device.RegistrationNumber + " (" + Program.Device.Make + ")");

                    // When IncludeTimeZone is set, the date text includes the UTC offset. Every
                    // case makes this same choice.
                    string dateTimeGeoPoint = Program.UserSettings.IncludeTimeZone ? GeoPoint.DateTimeLocalWithUtcOffsetText : GeoPoint.DateTimeLocalText;

                    tooltipText.Append(GetMarkerTooltipTextBody
                        (
                            DateTimeDisplayText: dateTimeGeoPoint,
                            Latitude: GeoPoint.Latitude,
                            Longitude: GeoPoint.Longitude
                        ));
                    break;

                case Geometrics.EnumTooltipType.TripEnd:

                    tooltipText.AppendLine("End");
                    tooltipText.AppendLine(Trip.EndDescription);

                    string dateTimeTripEndPoint = Program.UserSettings.IncludeTimeZone ? Trip.EndGeoPoint.DateTimeLocalWithUtcOffsetText : Trip.EndGeoPoint.DateTimeLocalText;

                    // The trip's end coordinates are cast to double to fit the body method's
                    // parameters.
                    tooltipText.Append(GetMarkerTooltipTextBody
                        (
                            DateTimeDisplayText: dateTimeTripEndPoint,
                            Latitude: (double)Trip.EndLatitude,
                            Longitude: (double)Trip.EndLongitude
                        ));
                    break;

                case Geometrics.EnumTooltipType.Poi:

                    tooltipText.AppendLine("Point of Interest");

                    // GeoName is optional. Without it the tooltip shows only the heading, date and
                    // coordinates.
                    if (GeoName != null)
                    {
                        tooltipText.AppendLine(GeoName.Description);
                    }

                    string dateTimeGeoNamePoint = Program.UserSettings.IncludeTimeZone ? GeoPoint.DateTimeLocalWithUtcOffsetText : GeoPoint.DateTimeLocalText;

                    tooltipText.Append(GetMarkerTooltipTextBody
                        (
                            DateTimeDisplayText: dateTimeGeoNamePoint,
                            Latitude: GeoPoint.Latitude,
                            Longitude: GeoPoint.Longitude
                        ));
                    break;

                case Geometrics.EnumTooltipType.TripStart:

                    tooltipText.AppendLine("Start");
                    tooltipText.AppendLine(Trip.StartDescription);

                    // Mirrors the TripEnd case using the trip's start description, start point and
                    // start coordinates.
                    string dateTimeTripStartPoint = Program.UserSettings.IncludeTimeZone ? Trip.StartGeoPoint.DateTimeLocalWithUtcOffsetText : Trip.StartGeoPoint.DateTimeLocalText;

                    tooltipText.Append(GetMarkerTooltipTextBody
                        (
                            DateTimeDisplayText: dateTimeTripStartPoint,
                            Latitude: (double)Trip.StartLatitude,
                            Longitude: (double)Trip.StartLongitude
                        ));
                    break;
            }

            return tooltipText.ToString();
        }

        /// <summary>
        /// Returns three lines: the date text, then "Lat: " and "Lng: " followed by the numbers
        /// formatted with the current culture's default double formatting.
        /// </summary>
        private string GetMarkerTooltipTextBody(string DateTimeDisplayText, double Latitude, double Longitude)
        {
            var tooltipText = new System.Text.StringBuilder();
            tooltipText.AppendLine(DateTimeDisplayText);
            tooltipText.AppendLine("Lat: " + Latitude);
            tooltipText.AppendLine("Lng: " + Longitude);
            return tooltipText.ToString();
        }

        private void btnRibbonStreetView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        private void zoomInToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // One zoom step per click. Any limits on the value are left to the zoomNavigate
            // control.
            zoomNavigate.Value += 1;
        }

        private void zoomOutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            zoomNavigate.Value -= 1;
        }

        private void copyCoordinatesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            GMap.NET.PointLatLng? copyPoint = null;

            // A marker under the cursor takes priority over the last recorded cursor position.
            if (_hoveredMarker != null)
            {
                copyPoint = _hoveredMarker.Position;
            }
            else if (_mouseDownLocation != null)
            {
                // The cast unwraps the nullable _mouseDownLocation, which the null check above
                // guarantees has a value.
                copyPoint = (GMap.NET.PointLatLng)_mouseDownLocation;
            }
            
            if (copyPoint != null)
            {
                // Copies text of the form "lat, lng". If neither source is available, nothing is
                // copied and no message appears.
                System.Windows.Forms.Clipboard.SetText(copyPoint.Value.Lat + ", " + copyPoint.Value.Lng);
                Windows.Forms.WinUtil.ShowInformationMessage(this, "The coordinates were successfully copied to clipboard", "Coordinates Copied to Clipboard...");
            }
        }

        private void editPersonalLocationNameToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only markers tagged with a GeoName open the editor. Other markers do nothing.
                if (_hoveredMarker != null && _hoveredMarker.Tag != null && _hoveredMarker.Tag is BusinessObjects.GeoName)
                {
                    var formPLNE = new form_PersonalLocationNameEditor((BusinessObjects.GeoName)_hoveredMarker.Tag);

                    if (formPLNE.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        // Update the Database
                        Program.MainForm.ShowWaitScreen("Updating Trips...");
                        // The dialog's update, insert and delete lists are applied to all of the
                        // main form's trips. AutoMark rules are then run over this form's Trips,
                        // and only trips flagged dirty are saved in one bulk call.
                        UI.Classes.TripManager.UpdateGeoNames(Program.MainForm.Trips.ToArray(), formPLNE.Updates.ToArray(), formPLNE.Inserts.ToArray(), formPLNE.Deletes.ToArray(), Program.IsConnectedToInternet());

                        // Now apply AutoMark
                        Program.MainForm.ShowWaitScreen("Applying Automark™ Rules...");
                        BusinessObjects.AutoMark.ApplyAutoMark(Trips, Program.Device.DeviceId);
                        
                        // Save the Trips all over again
                        Program.MainForm.ShowWaitScreen("Saving Trips...");
                        BusinessObjects.Trip.BulkUpdate(Trips.Where(item => item.IsDirty).ToList());

                        // The grid is refreshed and the selected trip reselected so the rows match
                        // the saved data.
                        smartGrid1.RefreshRows(Trips);
                        smartGrid1.SelectRow(_selectedTrip);
                        Program.MainForm.RefreshDateSelector();

                        Program.MainForm.HideWaitScreen();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The wait screen is hidden here as well, so an error does not leave it covering
                // the form.
                Program.MainForm.HideWaitScreen();
                Windows.Forms.WinUtil.ShowErrorMessage(this, ex, "Error Editing Personal Location Name...");
            }
        }

        private void createPersonalLocationNameToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Creation is offered only for markers tagged with a GeoPoint. The new name is
                // prefilled as a private location at that point's coordinates.
                if (_hoveredMarker != null && _hoveredMarker.Tag != null && _hoveredMarker.Tag is Geometrics.GeoPoint)
                {
                    Geometrics.GeoPoint geoPoint = (Geometrics.GeoPoint)_hoveredMarker.Tag;

                    // Create a new PLN object to edit
                    BusinessObjects.GeoName geoName = new BusinessObjects.GeoName(Program.Device.UserId , Program.Device.DeviceId);
                    geoName.Longitude = geoPoint.Longitude;
                    geoName.Latitude = geoPoint.Latitude;
                    geoName.Type = "Private";
                    geoName.Description = "My new location";

                    // Points whose fix is not a GPS fix are ignored without any message.
                    if (geoPoint.FixType == Geometrics.EnumFixType.GpsFix)
                    {
                        var formPLNE = new form_PersonalLocationNameEditor(geoName);

                        if (formPLNE.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                        {
                            // Update the map to display the new PLN
                            _hoveredMarker.Tag = geoName;
                            _hoveredMarker.ToolTipText = GetMarkerTooltipText(Geometrics.EnumTooltipType.Poi, null, geoPoint, geoName);

                            // Now update the Database
                            Program.MainForm.ShowWaitScreen("Updating Trips...");
                            // Uses the same update, AutoMark, save and refresh sequence as
                            // editPersonalLocationNameToolStripMenuItem_Click.
                            UI.Classes.TripManager.UpdateGeoNames(Program.MainForm.Trips.ToArray(), formPLNE.Updates.ToArray(), formPLNE.Inserts.ToArray(), formPLNE.Deletes.ToArray(), Program.IsConnectedToInternet());

                            // Now apply AutoMark
                            Program.MainForm.ShowWaitScreen("Applying Automark™ Rules...");
                            BusinessObjects.AutoMark.ApplyAutoMark(Trips, Program.Device.DeviceId);

                            // Save the Trips all over again
                            Program.MainForm.ShowWaitScreen("Saving Trips...");
                            BusinessObjects.Trip.BulkUpdate(Trips.Where(item => item.IsDirty).ToList());

                            smartGrid1.RefreshRows(Trips);
                            smartGrid1.SelectRow(_selectedTrip);
                            Program.MainForm.RefreshDateSelector();

                            Program.MainForm.HideWaitScreen();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.MainForm.HideWaitScreen();
                Windows.Forms.WinUtil.ShowErrorMessage(this, ex, "Error Creating Personal Location Name...");
            }
        }

        private void contextMenuStrip2_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both items are hidden at the start of every opening, so they appear only when the
            // marker now under the cursor qualifies.
            createPersonalLocationNameToolStripMenuItem.Visible = false;
            editPersonalLocationNameToolStripMenuItem.Visible = false;

            if (_hoveredMarker != null)
            {
                if (_hoveredMarker.Tag is DraveTor.BusinessObjects.GeoName)
                {
                    DraveTor.BusinessObjects.GeoName geoName = (DraveTor.BusinessObjects.GeoName)_hoveredMarker.Tag;

                    // Edit is shown only for a GeoName marked private.
                    if (geoName != null && geoName.IsPrivate)
                    {
                        editPersonalLocationNameToolStripMenuItem.Visible = true;
                    }
                }

                if (_hoveredMarker.Tag is DraveTor.Geometrics.GeoPoint)
                {
                    DraveTor.Geometrics.GeoPoint geoPoint = (DraveTor.Geometrics.GeoPoint)_hoveredMarker.Tag;

                    // Create is shown only for a GeoPoint with a GPS fix, which matches the check
                    // in createPersonalLocationNameToolStripMenuItem_Click.
                    if (geoPoint != null && geoPoint.FixType == Geometrics.EnumFixType.GpsFix)
                    {
                        createPersonalLocationNameToolStripMenuItem.Visible = true;
                    }
                }
            }
        }

        private void AddProviderList()
        {
            // The assembly is the one already loaded that defines GMapProvider, so its types match.
            System.Reflection.Assembly providerAssembly = typeof(GMap.NET.MapProviders.GMapProvider).Assembly;
            Type mapProviderType = typeof(GMap.NET.MapProviders.GMapProvider);

            // Scans every type in the GMap.NET assembly. The filter keeps only types whose
            // grandparent is exactly GMapProvider, so direct subclasses and types deeper than two
            // levels are skipped.
            providerAssembly.GetTypes()
                .Where(item =>
                {
                    // The null checks cover types with no base or grandparent, such as
                    // System.Object and interfaces.
                    if (item.BaseType != null && item.BaseType.BaseType != null && item.BaseType.BaseType == mapProviderType)
                    {
                        return true;
                    }
                    return false;
                })
                .ToList()
                .ForEach(item =>
                {
                    CreateMapTestBarItem(MapProviderType: item);
                });
        }

        private void CreateMapTestBarItem(Type MapProviderType)
        {
            var newBarItem = new DevExpress.XtraBars.BarButtonItem();
            newBarItem.Caption = MapProviderType.Name;
            // The provider type is stored in Tag so the shared click handler can find the provider
            // instance when the button is clicked.
            newBarItem.Tag = MapProviderType;
            newBarItem.ItemClick += deviceButton_ItemClick;
            btnMapProvidersTest.ItemLinks.Add(newBarItem);
        }

        private void deviceButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The Tag is read with as, so a button whose Tag is not a Type does nothing.
            Type deviceType = ((DevExpress.XtraBars.BarButtonItem)e.Item).Tag as Type;

            if (deviceType != null)
            {
                var field = deviceType.GetFields()
                            .Where(item =>
                            {
                                // Looks for a public field named Instance, ignoring case. Passing
                                // null to GetValue reads it as a static field.
                                if ("Instance".Equals(item.Name, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    return true;
                                }
                                return false;
                            })
                            .FirstOrDefault();

                // If the type has no such field, the map's provider is left unchanged.
                if (field != null)
                {
                    var mapProvider = field.GetValue(null) as GMap.NET.MapProviders.GMapProvider; 
                    Map.MapProvider = mapProvider;
                }
            }
        }

        private void ribbon_SelectedPageChanged(object sender, System.EventArgs e)
        {
            // Provider buttons are loaded lazily on the first visit to the page, guarded by the
            // same flag as the administrator unlock.
            if (ribbon.SelectedPage == rpMapProvidersOther)
            {
                if (!_mapProvidersLoaded)
                {
                    AddProviderList();
                    _mapProvidersLoaded = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when Dispose is called explicitly
            // (disposing is true), before the base form releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
