/*
 * Ribbon and title-bar handlers for the trip editor act on the form's shared trip state: the Trips
 * list, the selected trip and its index, and the NewTrips, UpdatedTrips and DeletedTrips lists
 * that record edits. The KML export builds a document from the selected trip's cleaned and
 * smoothed points and writes it to up to two report folders. The point-filter buttons rewrite each
 * trip's PointCache, then redraw the selected trip and restore the saved zoom and position. The
 * split buttons replace the selected trip with new trips in the list, the grid and the map. The
 * title-bar buttons pass their work to the form's Shared methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DraveTor.BusinessObjects;
using DraveTor.Device;
using DraveTor.Geometrics;
using DraveTor.Utilities;
using DraveTor.Windows.Forms;
using GMap.NET;
using GMap.NET.WindowsForms;

namespace DraveTor.UI.Forms
{
    public partial class form_TripEdit : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Events...
        /// <summary>
        /// Writes the selected trip as a KML file and offers to show it in Explorer. Any exception,
        /// including the one raised when no report folder can be used, ends in a single error
        /// message box. Nothing happens when no trip is selected.
        /// </summary>
        private void btnRibbonExportKml_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (_selectedTrip != null)
                {
                    // The file name uses the start and end times down to the minute, so exporting
                    // the same trip again gives the same name and replaces the earlier file.
                    string filename = Program.Device.RegistrationNumber + "_KML_" + _selectedTrip.StartDateLocal.ToString("ddMMMyyyy_HH_mm") + "_" + _selectedTrip.EndDateLocal.ToString("ddMMMyyyy_HH_mm") + ".kml";
                    string trackname = Program.Device.RegistrationNumber + "_" + _selectedTrip.StartDateLocal.ToString("yyyy_MM_dd_HH_mm_ss") + " - " + _selectedTrip.StartDescription + " to " + _selectedTrip.EndDescription;
                    System.Text.StringBuilder xml = new System.Text.StringBuilder();

                    xml.AppendLine("<?xml version='1.0' encoding='UTF-8'?>");
                    xml.AppendLine("<kml xmlns=\"http://www.opengis.net/kml/2.2\" xmlns:gx=\"http://www.google.com/kml/ext/2.2\">");
                    xml.AppendLine("<Document>");
                    // The track name carries user-entered place names, so it is XML-encoded before
                    // it goes into the name element.
                    trackname = trackname.XmlEncode();
                    xml.AppendLine("<name>" + trackname + "</name>");
                    xml.AppendLine("<Style id=\"LineS\">");
                    xml.AppendLine("<LineStyle>");
                    xml.AppendLine("<color>ffff0000</color>");
                    xml.AppendLine("<width>3</width>");
                    xml.AppendLine("</LineStyle>");
                    xml.AppendLine("</Style>");
                    xml.AppendLine("<Style id=\"LineS0\">");
                    xml.AppendLine("<LineStyle>");
                    xml.AppendLine("<color>ffff0000</color>");
                    xml.AppendLine("<width>3</width>");
                    xml.AppendLine("</LineStyle>");
                    xml.AppendLine("</Style>");
                    // The StyleMap pairs the normal and highlight states with the two line styles,
                    // and the track placemark refers to it by its id.
                    xml.AppendLine("<StyleMap id=\"LineS1\">");
                    xml.AppendLine("<Pair>");
                    xml.AppendLine("<key>normal</key>");
                    xml.AppendLine("<styleUrl>#LineS0</styleUrl>");
                    xml.AppendLine("</Pair>");
                    xml.AppendLine("<Pair>");
                    xml.AppendLine("<key>highlight</key>");
                    xml.AppendLine("<styleUrl>#LineS</styleUrl>");
                    xml.AppendLine("</Pair>");
                    xml.AppendLine("</StyleMap>");

                    // The export runs on its own copy of the filtered points: CleanPoints, then
                    // SmoothPoints. The stop interval is multiplied by 60, so a setting of 5 gives
                    // 300. When the settings or the interval are null, 300 is used.
                    bool adjusted = false;
                    GeoPoint[] points = _selectedTrip.PointCache;

                    Geometry.CleanPoints(points, (Program.UserSettings?.StopInterval * 60) ?? 300, ref adjusted);
                    points = Geometry.SmoothPoints(points);

                    // When no points are left after cleaning, only the styles and the document
                    // name are written: no folders, no placemarks and no track.
                    if (points.Length > 0)
                    {
                        // Altitudes default to 0 and are rounded to whole numbers for the start
                        // and end placemarks. For example, 12.6 becomes 13, which is written as
                        // 13.0000000000000.
                        int altitudeStart = 0;
                        int altitudeEnd = 0;

                        GeoPoint firstPoint = points.FirstOrDefault();
                        GeoPoint lastPoint = points.LastOrDefault();

                        if (firstPoint != null)
                        {
                            altitudeStart = (int)Math.Round(firstPoint.Altitude);
                        }

                        if (lastPoint != null)
                        {
                            altitudeEnd = (int)Math.Round(lastPoint.Altitude);
                        }

                        string folder = (_selectedTrip.StartDescription + " - " + _selectedTrip.EndDescription).XmlEncode();
                        // The distance is converted from kilometres into the user's unit and
                        // rounded to two places. The description is XML-encoded when it is written
                        // into its element.
                        string description = ("Distance = " + Math.Round(Geometry.KilometersToDistance(_selectedTrip.Distance), 2) + " (" + Geometry.DistanceSymbol + ") ").XmlEncode() + Environment.NewLine;

                        description += "Duration = " + _selectedTrip.DurationText;

                        xml.AppendLine("<Folder>");
                        xml.AppendLine("<name>" + folder + "</name>");
                        xml.AppendLine("<description>" + description.XmlEncode() + "</description>");
                        xml.AppendLine("<open>0</open>");
                        xml.AppendLine("<Folder>");
                        // The start folder's name shows the local start time, with its UTC offset
                        // when IncludeTimeZone is set. The end folder below follows the same rule.
                        xml.AppendLine("<name>Start (" + (Program.UserSettings.IncludeTimeZone ? _selectedTrip.StartDateTimeLocalWithUtcOffsetText : _selectedTrip.StartDateTimeLocalText) + ")</name>");
                        xml.AppendLine("<open>0</open>");
                        xml.AppendLine("<Placemark>");
                        xml.AppendLine("<name>" + _selectedTrip.StartDescription.XmlEncode() + "</name>");
                        xml.AppendLine("<LookAt>");
                        // Invariant culture keeps the decimal point as a dot on every locale. A
                        // comma would break both the number and the comma-separated coordinates
                        // element.
                        xml.AppendLine("<longitude>" + _selectedTrip.StartLongitude.Value.ToString("0.0000000000000", System.Globalization.CultureInfo.InvariantCulture) + "</longitude>");
                        xml.AppendLine("<latitude>" + _selectedTrip.StartLatitude.Value.ToString("0.0000000000000", System.Globalization.CultureInfo.InvariantCulture) + "</latitude>");
                        xml.AppendLine("<altitude>" + altitudeStart.ToString("0.0000000000000", System.Globalization.CultureInfo.InvariantCulture) + "</altitude>");
                        xml.AppendLine("<heading>0</heading>");
                        xml.AppendLine("<tilt>0</tilt>");
                        xml.AppendLine("<range>349.8696747980317</range>");
                        xml.AppendLine("</LookAt>");
                        xml.AppendLine("<Point>");
                        // KML coordinates are ordered longitude, latitude, altitude.
                        xml.AppendLine("<coordinates>" + _selectedTrip.StartLongitude.Value.ToString("0.0000000000000", System.Globalization.CultureInfo.InvariantCulture) + "," + _selectedTrip.StartLatitude.Value.ToString("0.0000000000000", System.Globalization.CultureInfo.InvariantCulture) + "," + altitudeStart.ToString("0.0000000000000", System.Globalization.CultureInfo.InvariantCulture) + "</coordinates>");
                        xml.AppendLine("</Point>");
                        xml.AppendLine("</Placemark>");
                        xml.AppendLine("</Folder>");
                        xml.AppendLine("<Folder>");
                        xml.AppendLine("<name>End (" + (Program.UserSettings.IncludeTimeZone ? _selectedTrip.EndDateTimeLocalWithUtcOffsetText : _selectedTrip.EndDateTimeLocalText) + ")</name>");
                        xml.AppendLine("<open>0</open>");
                        xml.AppendLine("<Placemark>");
                        xml.AppendLine("<name>" + _selectedTrip.EndDescription.XmlEncode() + "</name>");
                        xml.AppendLine("<LookAt>");
                        xml.AppendLine("<longitude>" + _selectedTrip.EndLongitude.Value.ToString("0.0000000000000", System.Globalization.CultureInfo.InvariantCulture) + "</longitude>");
                        xml.AppendLine("<latitude>" + _selectedTrip.EndLatitude.Value.ToString("0.0000000000000", System.Globalization.CultureInfo.InvariantCulture) + "</latitude>");
                        xml.AppendLine("<altitude>" + altitudeEnd.ToString("0.0000000000000", System.Globalization.CultureInfo.InvariantCulture) + "</altitude>");
                        xml.AppendLine("<heading>0</heading>");
                        xml.AppendLine("<tilt>0</tilt>");
                        xml.AppendLine("<range>0</range>");
                        xml.AppendLine("</LookAt>");
                        xml.AppendLine("<Point>");
                        xml.AppendLine("<coordinates>" + _selectedTrip.EndLongitude.Value.ToString("0.0000000000000", System.Globalization.CultureInfo.InvariantCulture) + "," + _selectedTrip.EndLatitude.Value.ToString("0.0000000000000", System.Globalization.CultureInfo.InvariantCulture) + "," + altitudeEnd.ToString("0.0000000000000", System.Globalization.CultureInfo.InvariantCulture) + "</coordinates>");
                        xml.AppendLine("</Point>");
                        xml.AppendLine("</Placemark>");
                        xml.AppendLine("</Folder>");
                        xml.AppendLine("<Placemark>");
                        xml.AppendLine("<name>Track</name>");
                        xml.AppendLine("<styleUrl>#LineS1</styleUrl>");
                        xml.AppendLine("<gx:Track>");

                        // The when elements go straight into the document while the gx:coord
                        // elements are collected apart and appended after them. In a gx:Track,
                        // each when pairs with the gx:coord at the same position, so both lists
                        // must keep the same order and count.
                        System.Text.StringBuilder coords = new System.Text.StringBuilder();

                        foreach (GeoPoint item in points)
                        {
                            // The time is written in UTC, which the literal 'Z' marks.
                            string when = item.Time.ToString("yyyy-MM-ddTHH:mm:ssZ");

                            xml.AppendLine("<when>" + when + "</when>");
                            coords.AppendLine("<gx:coord>" + item.Longitude.ToString("0.0000000000000", System.Globalization.CultureInfo.InvariantCulture) + " " + item.Latitude.ToString("0.0000000000000", System.Globalization.CultureInfo.InvariantCulture) + " " + item.Altitude.ToString("0.0000000000000", System.Globalization.CultureInfo.InvariantCulture) + "</gx:coord>");
                        }

                        xml.AppendLine("");
                        xml.AppendLine(coords.ToString());
                        xml.AppendLine("</gx:Track>");
                        xml.AppendLine("</Placemark>");
                        xml.AppendLine("</Folder>");
                    }

                    xml.Append("</Document>" + Environment.NewLine);
                    xml.Append("</kml>" + Environment.NewLine);

                    // Each configured folder gets a subfolder named after the device's
                    // registration number, created when it is missing. If a folder is blank, or
                    // its subfolder cannot be created, that folder is set to null and skipped.
                    string path1 = (Program.UserSettings.ReportsFolder ?? "").Trim();
                    string path2 = (Program.UserSettings.AlternativeReportsFolder ?? "").Trim();

                    if (path1.Length > 0)
                    {
                        try
                        {
                            if (!path1.EndsWith("\\"))
                            {
                                path1 += "\\";
                            }

                            path1 += Program.Device.RegistrationNumber + "\\";

                            if (!System.IO.Directory.Exists(path1))
                            {
                                System.IO.Directory.CreateDirectory(path1);
                            }
                        }
                        catch
                        {
                            path1 = null;
                        }
                    }
                    else
                    {
                        path1 = null;
                    }

                    if (path2.Length > 0)
                    {
                        try
                        {
                            if (!path2.EndsWith("\\"))
                            {
                                path2 += "\\";
                            }

                            path2 += Program.Device.RegistrationNumber + "\\";

                            if (!System.IO.Directory.Exists(path2))
                            {
                                System.IO.Directory.CreateDirectory(path2);
                            }
                        }
                        catch
                        {
                            path2 = null;
                        }
                    }
                    else
                    {
                        path2 = null;
                    }

                    // The file is saved only when at least one folder is usable. Otherwise this
                    // exception reaches the outer catch, and its text becomes the message box
                    // body.
                    if (path1 == null && path2 == null)
                    {
                        throw new Exception("Please set the default report folders first.");
                    }

                    string filename1 = null;
                    string filename2 = null;

                    // An existing file with the same name is deleted first, so each export
                    // replaces the earlier one.
                    if (path1 != null)
                    {
                        filename1 = path1 + filename;

                        if (System.IO.File.Exists(filename1))
                        {
                            System.IO.File.Delete(filename1);
                        }
                    }

                    if (path2 != null)
                    {
                        filename2 = path2 + filename;

                        if (System.IO.File.Exists(filename2))
                        {
                            System.IO.File.Delete(filename2);
                        }
                    }

                    if (filename1 != null)
                    {
                        System.IO.File.WriteAllText(filename1, xml.ToString());
                    }

                    if (filename2 != null)
                    {
                        System.IO.File.WriteAllText(filename2, xml.ToString());
                    }

                    if (WinUtil.ShowQuestionMessage(this, "Would you like to open the file location", "Confirm Open File...") == System.Windows.Forms.DialogResult.Yes)
                    {
                        try
                        {
                            // The primary folder's copy is shown when it exists, and the
                            // alternative copy otherwise. File.Exists returns false for a null
                            // name, so an unused folder is passed over.
                            if(System.IO.File.Exists(filename1))
                            {
                                // The /select switch opens Explorer with the file highlighted in
                                // its folder.
                                System.Diagnostics.Process.Start("explorer.exe", "/select, \"" + filename1 + "\"");
                            }
                                else if (System.IO.File.Exists(filename2))
                            {
                                System.Diagnostics.Process.Start("explorer.exe", "/select, \"" + filename2 + "\"");
                            }
                        }
                        catch (Exception ex)
                        {
                            WinUtil.ShowErrorMessage(this, ex, "Error Opening File...");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("An error has occurred while exporting to KML..." + System.Environment.NewLine + System.Environment.NewLine + ex.Message, "Error in Export to KML", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
        }
        
        /// <summary>
        /// Re-applies filtering to the selected trip by drawing it again. The flag passed to the
        /// overlay and selection calls is true unless the trip's points must remain unfiltered. The
        /// zoom and position saved at the start are put back afterwards, so the view stays where
        /// the user had it.
        /// </summary>
        private void btnRibbonCleanGpsData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            double zoom = Map.Zoom;
            GMap.NET.PointLatLng point = Map.Position;

            // The selected trip is reloaded from Trips by index before it is redrawn.
            _selectedTrip = Trips[_selectedTripIndex];
            RemoveOverlay(_selectedTrip);
            AddOverlay(_selectedTrip, !_selectedTrip.PointsMustRemainUnfiltered);
            SelectTrip(_selectedTrip, !_selectedTrip.PointsMustRemainUnfiltered);

            Map.Zoom = zoom;
            Map.Position = point;
        }

        /// <summary>
        /// Drops every trip's PointCache and redraws the selected trip with the flag false, showing
        /// the unfiltered points.
        /// </summary>
        private void btnRibbonOriginalGpsData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            double zoom = Map.Zoom;
            GMap.NET.PointLatLng point = Map.Position;

            foreach (Trip trip in Trips)
            {
                trip.PointCache = null;
            }

            RemoveOverlay(Trips[_selectedTripIndex]);
            AddOverlay(Trips[_selectedTripIndex], false);
            // The selected trip is set to null before SelectTrip, so the call starts from no
            // selection, then selects the trip at the same index again.
            _selectedTrip = null;
            SelectTrip(Trips[_selectedTripIndex], false);

            Map.Zoom = zoom;
            Map.Position = point;
        }
        
        /// <summary>
        /// Splits the selected trip wherever the stop interval is exceeded, after decoding its raw
        /// GPS bytes from its start date. The interval setting is multiplied by 60, so a setting of
        /// 5 gives 300.
        /// </summary>
        private void btnRibbonGpsDataSplitTrips_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _selectedTrip = Trips[_selectedTripIndex];

            bool adjustTime = false;
            DeviceTrip[] array = TripDecode.SplitTripsByStopInterval(TripDecode.ProcessBuffer(EnumBufferType.GpsData, _selectedTrip.GeoData, _selectedTrip.StartDate, ref adjustTime).ToArray(), Program.UserSettings.StopInterval * 60, false, ref adjustTime);

            // A null result leaves the trip, the grid and the map unchanged.
            if (array == null)
            {
                return;
            }

            bool hasInternetConnection = Program.IsConnectedToInternet();
            DeviceTrip TripPoi = null;

            // The original trip is removed from the map, the grid and the list before its pieces
            // are added, and it is recorded for deletion once pieces replace it.
            RemoveOverlay(_selectedTrip);
            smartGrid1.RemoveRow(_selectedTrip);
            Trips.Remove(_selectedTrip);

            // The count is taken after the original trip is removed, so it marks where the new
            // pieces begin. For example, 10 trips become 9 here, and 3 added pieces take indices 9
            // to 11.
            int existingCount = Trips.Count;

            foreach (DeviceTrip deviceTrip in array)
            {
                // Each piece keeps the original trip's unfiltered setting, trip type and reason.
                // Its PointCache is cleared, so the points are built again from the piece's own
                // GeoData.
                Trip trip = Trip.CreateTrip(_selectedTrip.PointsMustRemainUnfiltered, deviceTrip, Program.Device.UserId, Program.Device.DeviceId, hasInternetConnection);

                if (trip != null)
                {
                    trip.GeoData = deviceTrip.Data;
                    trip.PointCache = null;
                    trip.TripTypeId = _selectedTrip.TripTypeId;
                    trip.TripReason = _selectedTrip.TripReason;

                    // Pieces whose Distance is above 0.4 become trips of their own. A piece of
                    // 0.3, for example, is held back instead.
                    if (trip.Distance > 0.4)
                    {
                        Trips.Add(trip);
                        NewTrips.Add(trip);
                    }
                    else if (TripPoi == null)
                    {
                        TripPoi = deviceTrip;
                    }
                    else
                    {
                        // Further short pieces are folded into the first short piece by appending
                        // their raw data bytes, their point-of-interest count and their points, in
                        // split order.
                        List<byte> values = TripPoi.Data.ToList();

                        values.AddRange(deviceTrip.Data);
                        TripPoi.Data = values.ToArray();
                        TripPoi.PoiCount += deviceTrip.PoiCount;
                        TripPoi.Points.AddRange(deviceTrip.Points);
                    }
                }
            }

            // All the short pieces together become a single extra trip. Its type is set to
            // TripType.IdNew and its type object and reason are cleared, instead of being copied
            // from the original.
            if (TripPoi != null)
            {
                Trip tripPoi = Trip.CreateTrip(_selectedTrip.PointsMustRemainUnfiltered, TripPoi, Program.Device.UserId, Program.Device.DeviceId, hasInternetConnection);

                if (tripPoi != null)
                {
                    tripPoi.GeoData = TripPoi.Data;
                    tripPoi.PointCache = null;
                    tripPoi.TripType = null;
                    tripPoi.TripTypeId = TripType.IdNew;
                    tripPoi.TripReason = null;

                    Trips.Add(tripPoi);
                    NewTrips.Add(tripPoi);
                }
            }

            // The original is marked for deletion only when at least one trip was added. If none
            // was, it stays out of Trips and the grid but is not recorded in DeletedTrips. The
            // Contains check keeps it from being listed twice.
            if (Trips.Count > existingCount && !DeletedTrips.Contains(_selectedTrip))
            {
                DeletedTrips.Add(_selectedTrip);
            }

            // Auto-marking and colour coding run over the whole list, including the trips that
            // were already there.
            AutoMark.ApplyAutoMark(Trips, Program.Device.DeviceId);
            ColourCodeTrips(Trips.ToArray());

            // Only the new trips are added to the map and the grid, because the existing ones
            // are already there.
            for (int index = existingCount; index < Trips.Count; index++)
            {
                Trip item = Trips[index];

                AddOverlay(item, !item.PointsMustRemainUnfiltered);
                smartGrid1.AddRow(item);
            }

            // The last trip in the list is selected, which is the newest trip added when the split
            // produced any.
            smartGrid1.SelectRow(Trips.LastOrDefault());
        }

        /// <summary>
        /// Runs Kalman smoothing on every trip's PointCache, then redraws only the selected trip,
        /// with the flag false and the view restored.
        /// </summary>
        private void btnRibbonSmoothKalmann_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            double zoom = Map.Zoom;
            GMap.NET.PointLatLng point = Map.Position;

            foreach (Trip trip in Trips)
            {
                trip.PointCache = Geometry.SmoothKalmann(trip.PointCache);
            }

            RemoveOverlay(Trips[_selectedTripIndex]);
            AddOverlay(Trips[_selectedTripIndex], false);
            _selectedTrip = null;
            SelectTrip(Trips[_selectedTripIndex], false);

            Map.Zoom = zoom;
            Map.Position = point;
        }

        /// <summary>
        /// Runs Douglas-Peucker smoothing on every trip's PointCache. The redraw and the restored
        /// view match the Kalman handler.
        /// </summary>
        private void btnRibbonSmoothDouglasPeucker_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            double zoom = Map.Zoom;
            GMap.NET.PointLatLng point = Map.Position;

            foreach (Trip trip in Trips)
            {
                trip.PointCache = Geometry.SmoothDouglasPeucker(trip.PointCache);
            }

            RemoveOverlay(Trips[_selectedTripIndex]);
            AddOverlay(Trips[_selectedTripIndex], false);
            _selectedTrip = null;
            SelectTrip(Trips[_selectedTripIndex], false);
            Map.Zoom = zoom;
            Map.Position = point;
        }

        /// <summary>
        /// Applies the Douglas-Peucker mask to every trip's PointCache, then redraws the selected
        /// trip and restores the view in the same way.
        /// </summary>
        private void btnRibbonMaskDouglasPeucker_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            double zoom = Map.Zoom;
            GMap.NET.PointLatLng point = Map.Position;

            foreach (Trip trip in Trips)
            {
                trip.PointCache = Geometry.MaskDouglasPeucker(trip.PointCache);
            }

            RemoveOverlay(Trips[_selectedTripIndex]);
            AddOverlay(Trips[_selectedTripIndex], false);
            _selectedTrip = null;
            SelectTrip(Trips[_selectedTripIndex], false);
            Map.Zoom = zoom;
            Map.Position = point;
        }

        private void btnTitleRestoreScreen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedToggleFullScreen();
        }

        private void btnTitlePrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedPrintMap();
        }

        private void btnTitleZoomTripStart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedZoomTripStart();
        }

        private void btnTitleZoomTripMiddle_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedZoomTripMiddle();
        }

        private void btnTitleZoomTripEnd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedZoomTripEnd();
        }
        
        private void btnTitlePlayTrip_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The ribbon play button takes the title button's pressed state, so both show the same
            // state before playback is toggled.
            btnRibbonPlayTrip.Down = btnTitlePlayTrip.Down;

            SharedPlayTripToggle();
        }

        private void btnRibbonCancel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            // Setting DialogResult closes the dialog through OnFormClosing, which may refuse it (a
            // Close() after a refusal asked Mono a second time).
        }

        private void btnRibbonResetWindows_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ResetPanels();
        }

        private void btnRibbonZoomTripFit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedZoomTripFit();
        }

        /// <summary>
        /// Splits the selected trip at its point-of-interest points. Manual trips and an empty
        /// selection are ignored.
        /// </summary>
        private void btnRibbonSplitTripPoi_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_selectedTrip == null || _selectedTrip.IsManual)
            {
                return;
            }

            GeoPoint[] poiPoints = _selectedTrip.PointCache.Where(item => item.FixType == EnumFixType.PointOfInterest).ToArray();

            if(poiPoints.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("The selected trip does not have any points of interest.", "POI Split Trip...", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }

            List<Trip> trips = _selectedTrip.Split(poiPoints);

            // The trip is replaced only when the split gives more than one trip. A single result
            // leaves everything as it was.
            if (trips.Count > 0 && trips.Count > 1)
            {
                foreach (Trip trip in trips)
                {
                    // Each end with no tag set is named after the closest known place. A lookup
                    // failure leaves that end unnamed without stopping the split.
                    try
                    {
                        if (trip.StartTagState == EnumTagState.NotSet)
                        {
                            GeoName geoName = Proximity.GetClosestGeoName(true, trip.StartLatitude.Value, trip.StartLongitude.Value, trip.DeviceId, Program.IsConnectedToInternet());

                            if (geoName != null)
                            {
                                trip.StartTagId = geoName.GeoNameId;
                                trip.StartDescription = geoName.Description;
                            }
                        }
                    }
                    catch { }

                    try
                    {
                        if (trip.EndTagState == EnumTagState.NotSet)
                        {
                            GeoName geoName = Proximity.GetClosestGeoName(true, trip.EndLatitude.Value, trip.EndLongitude.Value, trip.DeviceId, Program.IsConnectedToInternet());

                            if (geoName != null)
                            {
                                trip.EndTagId = geoName.GeoNameId;
                                trip.EndDescription = geoName.Description;
                            }
                        }
                    }
                    catch { }
                }

                // Auto-marking uses the device id of the first new trip.
                AutoMark.ApplyAutoMark(trips, trips[0].DeviceId);
                smartGrid1.RemoveRow(_selectedTrip);
                Trips.Remove(_selectedTrip);

                if (!DeletedTrips.Contains(_selectedTrip))
                {
                    DeletedTrips.Add(_selectedTrip);
                }

                Trips.AddRange(trips);
                NewTrips.AddRange(trips);

                // ColourCodeTrips has just run over every trip, so all the map overlays, routes
                // and overlay records are cleared and then rebuilt for the whole list, not only
                // for the new trips.
                ColourCodeTrips(Trips.ToArray());

                Map.Overlays.Clear();
                _routes.Clear();
                _overlays.Clear();

                for (int index = 0; index < Trips.Count; index++)
                {
                    Trip item = Trips[index];

                    AddOverlay(item, !item.PointsMustRemainUnfiltered);
                }

                // The new trips are added to the grid, and the first of them is selected.
                smartGrid1.AddRange(trips);
                smartGrid1.SelectRow(trips[0]);
                RefreshPoiMarkers();
                SetScreen();
            }
        }

        /// <summary>
        /// Marks the point held in _geoPoint as a point of interest and encodes its raw data again
        /// with the new fix type. Nothing happens when no point is held.
        /// </summary>
        private void btnRibbonInsertPoi_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_geoPoint != null)
            {
                _geoPoint.FixType = EnumFixType.PointOfInterest;
                _geoPoint.Data = Geometry.EncodeLongPoint(EnumFixType.PointOfInterest, _geoPoint.Longitude, _geoPoint.Latitude, _geoPoint.Altitude, _geoPoint.Time, _geoPoint.Speed);

                if (_selectedTrip != null)
                {
                    // The trip's point-of-interest count is counted again from the cached points,
                    // not incremented, so marking an already marked point gives the same count.
                    _selectedTrip.PoiCount = _selectedTrip.PointCache.Where(item => item.FixType == EnumFixType.PointOfInterest).Count();

                    // GeoData is rebuilt from the cached points, so the stored data matches the
                    // marked point. This needs a selected trip.
                    List<byte> geoDataValues = new List<byte>();

                    _selectedTrip.PointCache.ToList().ForEach(item => geoDataValues.AddRange(item.Data));

                    _selectedTrip.GeoData = geoDataValues.ToArray();

                    // The trip is recorded as updated once, however many points are marked.
                    if (!UpdatedTrips.Contains(_selectedTrip))
                    {
                        UpdatedTrips.Add(_selectedTrip);
                    }
                }

                RefreshPoiMarkers();
                SetScreen();
            }
        }

        private void Map_MouseDown(object sender, MouseEventArgs e)
        {
        }
        #endregion
    }
}
