/*
 * Handles the support, administration and maintenance actions of the main form's ribbon and menus.
 * These cover editing vehicles, synchronising and dumping the plugged-in device through
 * Program.Stick, shrinking the database, clearing database passwords, applying personal location
 * names to trips, capturing costs and filtering the trip grid by date. Most handlers open a modal
 * form, act only when it returns OK, and catch exceptions into an error dialog. The support and
 * administrator ribbon pages appear only after a typed password matches an entry of
 * Program.SupportKeys, and a ten-minute timer hides each one again. State shared across calls
 * includes Program.Device (the active vehicle), Program.Stick, _lastDateRange and
 * _previousDeviceDumpFilename.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;
using DraveTor.BusinessObjects;
using DraveTor.UI;
using DraveTor.UI.Classes;
using DraveTor.Utilities;
using DraveTor.Windows.Forms;
using DraveTor.Geometrics;
using DraveTor.BusinessObjects.Base;
using System.Linq;
using DevExpress.XtraScheduler;
using GMap.NET;
using System.Data.Common;
using System.Data.SQLite;
using GMap.NET.WindowsForms;
using System.Threading;
using GMap.NET.WindowsForms.Markers;

namespace DraveTor.UI.Forms
{
    public partial class form_Main : ApplicationForm
    {
        /// <summary>
        /// Lets the user pick a vehicle, edit its details and save them with Update. If the edited
        /// vehicle has the same DeviceId as the active one, Program.Device is replaced and the
        /// status bar captions are refreshed. Editing any other vehicle leaves the active vehicle
        /// and its captions as they were.
        /// </summary>
        private void btnRibbonVehicleDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var form = new form_VehicleSelect(true, false);

                if (form.ShowDialog() == DialogResult.OK)
                {
                    var device = form.SelectedDevice;
                    var details_form = new form_VehicleDetails(device);

                    if (details_form.ShowDialog() == DialogResult.OK)
                    {
                        device.Update();

                        // When no vehicle is active, Program.Device is null and nothing on screen
                        // is refreshed, though the edit is still saved.
                        if (Program.Device != null && Program.Device.DeviceId == device.DeviceId)
                        {
                            Program.Device = device;

                            lblSelectedVehicle.Caption = $"Vehicle: {device.RegistrationNumber} ({device.Make} {device.Year})";

                            RefreshOdometer(device);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Vehicle Details Error...");
            }
        }

        /// <summary>
        /// A null device shows a reading of 0. The stored kilometres are converted to the display
        /// unit and rounded to a whole number, so a converted value of 12345.6 becomes "Odometer:
        /// 12346" followed by the unit symbol. Errors are only logged, so a failure leaves the
        /// previous caption in place.
        /// </summary>
        private void RefreshOdometer(DraveTor.BusinessObjects.Device device)
        {
            try
            {
                double odoReading = 0.0;
                if (device != null)
                {
                    odoReading = device.OdometerReading;
                }

                lblCurrentOdometer.Caption = $"Odometer: {(int)Math.Round(Geometry.KilometersToDistance(odoReading))}" + " " + Geometry.DistanceSymbol;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        private void RefreshTimeZoneDisplay()
        {
            try
            {
                // When Geometry.TimeZone is null, the null-conditional yields null and the caption
                // reads just "Time Zone: ".
                lblTimeZone.Caption = string.Format("Time Zone: " + Geometry.TimeZone?.IanaTimeZone, new object[0]);
                lblTimeZone.Visibility = BarItemVisibility.Always;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
       
        }


        /// <summary>
        /// Synchronises the active vehicle with the inserted device after the synchronise form
        /// returns OK. It saves the vehicle first. It then writes serial, registration date and
        /// registration number to the device, and clears the device password before setting the
        /// vehicle's password. Both writes are verified afterwards, and one combined message
        /// reports each outcome.
        /// </summary>
        private void btnRibbonSynchroniseDevice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                form_DeviceSynchronise form = new form_DeviceSynchronise(Program.Device, Program.Stick);

                if (form.ShowDialog() == DialogResult.OK)
                {
                    Program.Device.Update();

                    DraveTor.Device.UserData userData = new DraveTor.Device.UserData();
                    userData.DeviceSerial = Program.Device.DeviceSerial;
                    userData.RegistrationDate = Program.Device.RegistrationDate;
                    userData.RegistrationNumber = Program.Device.RegistrationNumber;
                    Program.Stick.UserDataSet(userData);

                    Program.Stick.PasswordClear();
                    Program.Stick.PasswordSet(Program.Device.Password);

                    // Check the response
                    bool userDataDone = false;
                    bool passwordDone = false;

                    // The user data is read back rather than trusted from the set call; it counts
                    // as done only if every one of the three fields matches the vehicle record.
                    userData = Program.Stick.UserDataGet();
                    if (userData != null && userData.DeviceSerial == Program.Device.DeviceSerial &&
                        userData.RegistrationDate == Program.Device.RegistrationDate &&
                        userData.RegistrationNumber == Program.Device.RegistrationNumber)
                    {
                        userDataDone = true;
                    }

                    // A successful login with the vehicle's password is what proves the new
                    // password was stored on the device.
                    if (Program.Stick.Login(Program.Device.Password))
                    {
                        passwordDone = true;
                    }

                    // Show results
                    StringBuilder results = new StringBuilder();
                    bool failed = false;

                    if (userDataDone)
                        results.AppendLine("The user data was successfully updated on the device.");
                    else
                    {
                        failed = true;
                        results.AppendLine("The user data was not successfully updated on the device.");
                    }

                    if (passwordDone)
                        results.AppendLine("The password was successfully updated on the device.");
                    else
                    {
                        failed = true;
                        results.AppendLine("The password was not successfully updated on the device.");
                    }

                    // A failure of either step turns the whole result into an error dialog, which
                    // still lists the step that succeeded.
                    if (failed)
                        WinUtil.ShowErrorMessage(this, results.ToString().Trim(), "Device Synchronise Unsuccessful...");
                    else
                        WinUtil.ShowInformationMessage(this, results.ToString().Trim(), "Device Successfully Synchronised...");
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Synchronising Device...");
            }
        }

        /// <summary>
        /// Opens the programming screen for the current device and keeps it in
        /// _activeDeviceProgramScreen. No exception handling is done here, so errors reach the
        /// caller.
        /// </summary>
        private void btnRibbonProgramDevice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _activeDeviceProgramScreen = new form_DeviceProgram(Program.Stick);
            _activeDeviceProgramScreen.ShowDialog();
        }

        /// <summary>
        /// Dumps raw device memory to a .dat file. The device must be present. The method logs out
        /// first so that the login attempts start from a logged-out state. It then tries a blank
        /// password, then "1", then asks the user; a cancelled prompt returns null, which leaves it
        /// logged out and shows the login-failed message.
        /// </summary>
        private void btnRibbonDeviceDump_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (Program.Stick != null && Program.Stick.IsPresent)
                {
                    Program.Stick.Logout();
                    // First try to login with blank password
                    bool logged_in = Program.Stick.Login("");

                    // Try default password
                    if (!logged_in)
                        logged_in = Program.Stick.Login("1");

                    // Show password input to try to login if not yet logged in
                    if (!logged_in)
                    {
                        string password = InputText.Show("Enter the device password:", "Device Password...", true, true, true);
                        if (password != null)
                            logged_in = Program.Stick.Login(password);
                    }

                    // Dump the data from the device
                    if (logged_in)
                    {
                        // The save dialog starts with the last dump path, which is remembered only
                        // after a dump has been written.
                        SaveFileDialog form = new SaveFileDialog();
                        form.FileName = _previousDeviceDumpFilename;
                        form.Filter = "Binary Data File Dump (*.dat)|*.dat";
                        if (form.ShowDialog(this) == DialogResult.OK)
                        {
                            form_DeviceDump formDump = new form_DeviceDump();
                            if (formDump.ShowDialog(this) == DialogResult.OK)
                            {
                                // A null or zero-length download shows an information message and
                                // writes no file.
                                if (formDump.DeviceData != null && formDump.DeviceData.Length > 0)
                                {
                                    if (form.FileName != null && form.FileName.Length > 0)
                                    {
                                        // Any existing file at the chosen path is removed before
                                        // the new bytes are written.
                                        if (File.Exists(form.FileName))
                                            File.Delete(form.FileName);

                                        _previousDeviceDumpFilename = form.FileName;
                                        File.WriteAllBytes(_previousDeviceDumpFilename, formDump.DeviceData);
                                        // Explorer is opened on the folder that holds the dump.
                                        Process.Start(Path.GetDirectoryName(_previousDeviceDumpFilename));
                                    }
                                }
                                else
                                    WinUtil.ShowInformationMessage(this, "No data was downloaded.  The device is empty or the device might not be working properly.", "No Data Downloaded...");
                            }
                        }
                    }
                    else
                        WinUtil.ShowErrorMessage(this, "Device login failed.  Incorrect password.", "Login Failed...");
                }
                else
                    WinUtil.ShowErrorMessage(this, "A device was not detected.  Please ensure that the device is inserted and has been detected.", "Device Not Detected...");
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Dumping Device Data...");
            }
        }

        /// <summary>
        /// Reports how much space the shrink freed by measuring the database file before and after.
        /// For example, a 50 MB file that shrinks to 30 MB reports the 20 MB difference through
        /// Util.GetFileSizeText. The wait screen is hidden on both the success and the error path.
        /// </summary>
        private void btnRibbonShrinkDatabase_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                long initialLength = new FileInfo(DataHandler.DatabasePath).Length;

                ShowWaitScreen("Cleaning Database...");

                DataHandler.ShrinkDatabase();

                long finalLength = new FileInfo(DataHandler.DatabasePath).Length;
                string message = "The database cleaning operation was successful." + Environment.NewLine + Environment.NewLine + Util.GetFileSizeText(initialLength - finalLength) + " of space was cleaned.";

                HideWaitScreen();

                WinUtil.ShowInformationMessage(this, message, "Database File Successfully Cleaned...");
            }
            catch (Exception ex)
            {
                HideWaitScreen();

                WinUtil.ShowErrorMessage(this, ex, "Error Cleaning Database...");
            }
        }

        /// <summary>
        /// Shows the support page for a limited time. The timer is created once, with a 600000 ms
        /// (ten minute) interval. Later calls stop and restart it, so each successful login resets
        /// the countdown to the full ten minutes. The Elapsed handler is attached only at creation,
        /// so repeated calls don't add duplicate handlers.
        /// </summary>
        private void StartSupportToolsTimer()
        {
            if (_timerSupportTools == null)
            {
                _timerSupportTools = new System.Timers.Timer();
                // SynchronizingObject makes Elapsed run on the form's UI thread, which the tick
                // handler needs in order to change the ribbon page's visibility.
                _timerSupportTools.SynchronizingObject = this;
                _timerSupportTools.Interval = 600000;
                _timerSupportTools.Enabled = true;
                _timerSupportTools.Elapsed += _timerSupportTools_Tick;
            }
            else
            {
                _timerSupportTools.Stop();
            }

            _timerSupportTools.Start();
        }

        /// <summary>
        /// Acts as a one-shot: the timer is stopped before the page is hidden, so it won't fire
        /// again until StartSupportToolsTimer restarts it.
        /// </summary>
        private void _timerSupportTools_Tick(object sender, EventArgs e)
        {
            _timerSupportTools.Stop();
            pgSupportTools.Visible = false;
        }
        
        /// <summary>
        /// Works the same as the support timer, but for the administrator page, with its own timer
        /// and the same ten-minute interval.
        /// </summary>
        private void StartAdminToolsTimer()
        {
            if (_timerAdministratorTools == null)
            {
                _timerAdministratorTools = new System.Timers.Timer();
                _timerAdministratorTools.SynchronizingObject = this;
                _timerAdministratorTools.Interval = 600000;
                _timerAdministratorTools.Enabled = true;
                _timerAdministratorTools.Elapsed += _timerAdministratorTools_Tick;
            }
            else
            {
                _timerAdministratorTools.Stop();
            }

            _timerAdministratorTools.Start();
        }

        private void _timerAdministratorTools_Tick(object sender, EventArgs e)
        {
            _timerAdministratorTools.Stop();
            pgAdministratorTools.Visible = false;
        }

        /// <summary>
        /// Toggles the administrator page. If it is already visible, the page is hidden without a
        /// prompt; its timer keeps running and later just hides the page again. Otherwise the user
        /// is asked for a password, which is compared with the first entry of Program.SupportKeys.
        /// </summary>
        private void adminToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pgAdministratorTools.Visible)
            {
                pgAdministratorTools.Visible = false;
                return;
            }

            string input = InputText.Show("Please enter the administrator password", "Administrator Mode...", true);

            string adminKey = Program.SupportKeys[0];

            // An empty or null key means the page can never be opened. A cancelled prompt fails
            // the comparison and falls through to hiding the page.
            if (!string.IsNullOrEmpty(adminKey))
            {
                if (adminKey.Equals(input))
                {
                    pgAdministratorTools.Visible = true;
                    StartAdminToolsTimer();
                    return;
                }
            }

            pgAdministratorTools.Visible = false;
        }

        /// <summary>
        /// Mirrors the administrator toggle, but checks the second entry of Program.SupportKeys and
        /// starts the support timer.
        /// </summary>
        private void supportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pgSupportTools.Visible)
            {
                pgSupportTools.Visible = false;
                return;
            }

            string input = InputText.Show("Please enter the support password", "Support Mode...", true);

            string supportKey = Program.SupportKeys[1];

            if (!string.IsNullOrEmpty(supportKey))
            {
                if (supportKey.Equals(input))
                {
                    pgSupportTools.Visible = true;
                    StartSupportToolsTimer();
                    return;
                }
            }

            pgSupportTools.Visible = false;
        }

        /// <summary>
        /// Opens the password form for a chosen vehicle. The form's result isn't checked, and
        /// nothing else is refreshed afterwards.
        /// </summary>
        private void btnRibbonVehiclePasswords_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var form = new form_VehicleSelect(true, false);

                if (form.ShowDialog() == DialogResult.OK)
                {
                    var details_form = new form_DevicePassword(form.SelectedDevice);
                    details_form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Vehicle Password Error...");
            }
        }

        /// <summary>
        /// Runs the shared import from the trips ribbon. Unlike the other import button, it also
        /// hides the wait screen when the import throws.
        /// </summary>
        private void btnRibbonTripsPersonalLocationNameImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                SharedPersonalLocationNamesImport();
            }
            catch (Exception ex)
            {
                HideWaitScreen();

                WinUtil.ShowErrorMessage(this, ex, "Error Importing Personal Locations...");
            }
        }

        private void btnRibbonPersonalLocationNameImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                SharedPersonalLocationNamesImport();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Importing Personal Locations...");
            }
        }

        /// <summary>
        /// Trips are reloaded after the administrator closes, whatever the dialog result, so edits
        /// made inside it show in the grid.
        /// </summary>
        private void btnRibbonTripsAdmin_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                form_TripAdministrator form = new form_TripAdministrator();
                form.ShowDialog();

                LoadTripsAsync();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Administrating Trips...");
            }
        }

        /// <summary>
        /// Reloads trips after the import form closes, so imported trips appear without a manual
        /// refresh.
        /// </summary>
        private void btnRibbonImportTripsFromAnotherDatabase_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                form_TripImportAdministrator form = new form_TripImportAdministrator();
                form.ShowDialog();

                LoadTripsAsync();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Importing Trips...");
            }
        }

        private void btnRibbonOpenInstallationLocation_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                string folderPath = Application.StartupPath;

                // Opens Explorer on the folder the application started from.
                Process.Start("explorer.exe", folderPath);
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Opening Installation Folder...");
            }
        }

        private void btnRibbonPersonalLocationNamesAdmin_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                form_PersonalLocationNameAdministrator form = new form_PersonalLocationNameAdministrator();

                form.ShowDialog();

                // Refreshes Proximity after the names are edited, so later closest-name lookups
                // use the changed list.
                Proximity.Refresh();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Administrating Personal Location Names...");
            }
        }

        /// <summary>
        /// Walks the user through choosing a home location and then an office location from the
        /// chosen vehicle's most frequent places. Each step runs only if the previous one produced
        /// a value, so a cancel at any point ends the method silently. When both are chosen, it
        /// confirms them with their descriptions.
        /// </summary>
        private void btnRibbonSelectPersonalLocationName_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GeoName personalLocationNameHome = null;
            GeoName personalLocationNameWork = null;
            DraveTor.BusinessObjects.Device device = null;

            var device_select = new form_VehicleSelect(true, false);

            if (device_select.ShowDialog() == DialogResult.OK)
            {
                if (device_select.SelectedDevice != null)
                    device = device_select.SelectedDevice;
            }

            if (device != null)
            {
                form_GeoNameMostFrequentSelect formHome = new form_GeoNameMostFrequentSelect(device.DeviceId, "Select your home location...");
                if (formHome.ShowDialog() == DialogResult.OK)
                {
                    personalLocationNameHome = formHome.SelectedGeoName;
                }

                if (personalLocationNameHome != null)
                {
                    form_GeoNameMostFrequentSelect formWork = new form_GeoNameMostFrequentSelect(device.DeviceId, "Select your office location...");
                    if (formWork.ShowDialog() == DialogResult.OK)
                    {
                        personalLocationNameWork = formWork.SelectedGeoName;
                        if (personalLocationNameWork != null)
                        {
                            WinUtil.ShowInformationMessage(this, string.Format("Your office and home locations have been selected as:  Office: '{0}' and Home: '{1}'.", personalLocationNameWork.Description, personalLocationNameHome.Description), "Office and Home Locations Selected...");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks for a date range, attachment option and export type, then builds the cost report
        /// for the active vehicle (Program.Device), not for a vehicle chosen here.
        /// </summary>
        private void btnRibbonVehicleCostReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                form_VehicleCostReportFilter form = new form_VehicleCostReportFilter();
                form.StartPosition = FormStartPosition.CenterParent;
                form.TopMost = true;

                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    form_VehicleCostReport formReport = new form_VehicleCostReport(Program.Device, form.SelectedDateFrom, form.SelectedDateTo, form.ShowAttachments, form.SelectedExportType);
                    formReport.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Report Error in Custom Report...");
            }
        }

        /// <summary>
        /// Reapplies personal location names and then Automark rules to the selected trips, and
        /// saves them. A selected trip qualifies when it isn't manual and either its start or end
        /// tag state is 0, its start description is "Unknown", or its end description is "Unknown"
        /// while it has trip data. Nothing happens unless at least one trip qualifies and the user
        /// confirms.
        /// </summary>
        private void applyPersonalLocationNamesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Get the items to process
                List<Trip> items = ((object[])smartGrid1.GetSelectedRows())
                    .Cast<Trip>()
                    .Where(item =>
                            !item.IsManual &&
                            (item.StartTagState == 0 || item.EndTagState == 0 ||
                             "Unknown".Equals(item.StartDescription, StringComparison.InvariantCultureIgnoreCase) ||
                             "Unknown".Equals(item.EndDescription, StringComparison.InvariantCultureIgnoreCase) &&
                             item.HasTripData)
                         ).ToList();

                // Confirm
                if (items.Count > 0 && WinUtil.ShowQuestionMessage(this, "This will apply your personal location names to the trips that are selected in the list.  It will also reapply Automark™ rules to the trips that have not been manually marked as business or private." + Environment.NewLine + Environment.NewLine + "Are you sure that you would like to continue?", "Confirm Apply Personal Location Names...") == DialogResult.Yes)
                {
                    // Geo-process
                    ShowWaitScreen("Applying Personal Location Names...");

                    // Each trip's start and end are handled independently, so one end can be
                    // renamed while the other stays unchanged.
                    for (int i = 0; i < items.Count; i++)
                    {
                        Trip trip = items[i];

                        // A start is looked up only if it is untagged or "Unknown" and has a
                        // latitude; its longitude is read without its own check.
                        if ((trip.StartTagState == 0 || "Unknown".Equals(trip.StartDescription, StringComparison.InvariantCultureIgnoreCase)) && trip.StartLatitude.HasValue)
                        {
                            GeoName personalLocationName = Proximity.GetClosestGeoName(false, trip.StartLatitude.Value, trip.StartLongitude.Value, trip.DeviceId, Program.IsConnectedToInternet());
                            string startDescription = (trip.StartDescription ?? "").Trim();

                            if (personalLocationName != null)
                            {
                                // A match with a negative GeoNameId always replaces the start,
                                // even one that already has a name. Any other match replaces it
                                // only when the start has no tag id, or is "Unknown" or blank. For
                                // example, a start named "Depot" with tag 7 keeps its name against
                                // a match of id 12, but a match of id -3 replaces it.
                                if (personalLocationName.GeoNameId < 0 || trip.StartTagId == 0 || "Unknown".Equals(startDescription, StringComparison.InvariantCultureIgnoreCase) || startDescription.Length == 0)
                                {
                                    trip.StartDescription = personalLocationName.Description;
                                    trip.StartTagId = personalLocationName.GeoNameId;
                                    trip.StartTagState = 1;
                                }
                            }
                            else
                            {
                                // With no match nearby, the start is reset to Unknown with tag id
                                // 0 and state 0, but only if it was already untagged or blank; a
                                // named start is left alone.
                                if (trip.StartTagId == 0 || "Unknown".Equals(startDescription, StringComparison.InvariantCultureIgnoreCase) || startDescription.Length == 0)
                                {
                                    trip.StartDescription = "Unknown";
                                    trip.StartTagId = 0;
                                    trip.StartTagState = 0;
                                }
                            }
                        }

                        if ((trip.EndTagState == 0 || "Unknown".Equals(trip.EndDescription, StringComparison.InvariantCultureIgnoreCase)) && trip.EndLatitude.HasValue)
                        {
                            // Applies the same rules to the trip's end; here the coordinates are
                            // cast to float before the lookup.
                            GeoName personalLocationName = Proximity.GetClosestGeoName(false, (float)trip.EndLatitude.Value, (float)trip.EndLongitude.Value, trip.DeviceId, Program.IsConnectedToInternet());
                            string endDescription = (trip.EndDescription ?? "").Trim();

                            if (personalLocationName != null)
                            {
                                if (personalLocationName.GeoNameId < 0 || trip.EndTagId == 0 || "Unknown".Equals(endDescription, StringComparison.InvariantCultureIgnoreCase) || endDescription.Length == 0)
                                {
                                    trip.EndDescription = personalLocationName.Description;
                                    trip.EndTagId = personalLocationName.GeoNameId;
                                    trip.EndTagState = 1;
                                }
                            }
                            else
                            {
                                if (trip.EndTagId == 0 || "Unknown".Equals(endDescription, StringComparison.InvariantCultureIgnoreCase) || endDescription.Length == 0)
                                {
                                    trip.EndDescription = "Unknown";
                                    trip.EndTagId = 0;
                                    trip.EndTagState = 0;
                                }
                            }
                        }
                    }

                    // Apply automarks
                    ShowWaitScreen("Applying Automark™ Rules...");
                    // Automark runs after the names are set, so its rules see the new
                    // descriptions. The whole batch uses the active vehicle's DeviceId.
                    AutoMark.ApplyAutoMark(items, Program.Device.DeviceId);

                    ShowWaitScreen("Saving Trips...");
                    // All changed trips are saved in one bulk call. Only then are those grid rows
                    // and the date selector refreshed.
                    Trip.BulkUpdate(items);

                    smartGrid1.RefreshRows(items);

                    RefreshDateSelector();

                    HideWaitScreen();
                }
            }
            catch (Exception ex)
            {
                HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Error Applying Personal Location Names...");
            }
        }

        /// <summary>
        /// Clears the password on one or more chosen database files. The user is asked for the
        /// current password once, and that answer is used for every file; a cancelled prompt
        /// returns null, so a fixed fallback literal is passed instead. For each file cleared, the
        /// user may open it with its associated program. The finally block hides the wait screen on
        /// every path, including files that weren't cleared.
        /// </summary>
        private void btnRibbonClearSelectedDatabasePassword_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                OpenFileDialog fd = new OpenFileDialog();
                string folder = DataHandler.DataFolder;

                fd.Multiselect = true;
                fd.AddExtension = true;
                fd.CheckPathExists = true;
                fd.DefaultExt = "s3db";
                fd.Filter = "Little LogBook Database (*.s3db)|*.s3db|All Files (*.*)|*.*";
                fd.FilterIndex = 1;
                fd.ShowHelp = false;
                fd.SupportMultiDottedExtensions = true;
                fd.Title = "Clear Database Password...";
                fd.ValidateNames = true;
                fd.InitialDirectory = folder;

                if (fd.ShowDialog() == DialogResult.OK)
                {
                    string input = InputText.Show("Specify default current password.  Press 'Cancel' to use the default password.", "", true, true, true);

                    for (int i = 0; i < fd.FileNames.Length; i++)
                    {
                        string name = fd.FileNames[i];
                        // Shows progress as a count, for example "Clearing database password 2 of
                        // 3" for the second of three files.
                        ShowWaitScreen($"Clearing database password {(i + 1).ToString()} of {fd.FileNames.Length}");

                        if (DataHandler.ClearDatabasePassword(name, input ?? "DEFAULT_DATABASE_PASSWORD"))
                        {
                            HideWaitScreen();

                            if (WinUtil.ShowQuestionMessage(this, "The database password was cleared, would you like to open it now?", "Database Password Cleared...") == DialogResult.Yes)
                            {
                                Process.Start(name);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HideWaitScreen();

                WinUtil.ShowErrorMessage(this, ex, "Error Clearing Password...");
            }
            finally
            {
                HideWaitScreen();
            }
        }

        /// <summary>
        /// Holds device detection off while the cost editor is open. The finally block sets it back
        /// to false even when the form throws.
        /// </summary>
        private void btnRibbonReportsCostCaptureVehicle_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Program.DeviceHoldDetection = true;

                form_VehicleCostEditor form = new form_VehicleCostEditor(EnumVehicleCostTypes.Vehicle);
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Capturing Cost...");
            }
            finally
            {
                Program.DeviceHoldDetection = false;
            }
        }

        #region " Date range code"
        private void btnRibbonTripsSelectDateRange_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedTripSelectDateRange();
        }

        /// <summary>
        /// Lets the user choose a date range and filters the already-loaded Trips list to it.
        /// </summary>
        private void SharedTripSelectDateRange()
        {
            this.smartGrid1.HideLoadingPanel();

            try
            {
                DateTime startDate = Constants.MIN_DATE;
                DateTime endDate = Constants.MIN_DATE;

                // An empty _lastDateRange means no range was chosen yet. In that case the default
                // runs from today at 00:00 to one month later minus one second; for example, 10
                // March gives 10 March 00:00:00 to 9 April 23:59:59. Otherwise the last confirmed
                // range is offered again.
                if (_lastDateRange.Length == 0)
                {
                    startDate = DateTime.Now.Date;
                    endDate = startDate.AddMonths(1).AddSeconds(-1);
                }
                else
                {
                    startDate = _lastDateRange[0];
                    endDate = _lastDateRange[1];
                }

                // Select the date range
                DateTime[] dateRange = InputDateRange.Show(null, null, startDate, endDate, Geometry.TimeZone.IanaTimeZoneDisplay);

                // Only a two-element result counts as a confirmed choice; anything else leaves the
                // grid and the remembered range unchanged.
                if (dateRange.Length == 2)
                {
                    startDate = dateRange[0];
                    endDate = dateRange[1];

                    // The chosen dates are in the display time zone. They are converted to UTC
                    // before being compared with each trip's StartDate, and both ends of the range
                    // are inclusive.
                    DateTime startDateUtc = Geometry.TimeZone.GetUtcDateTime(startDate);
                    DateTime endDateUtc = Geometry.TimeZone.GetUtcDateTime(endDate);

                    // Filter the selected date range
                    var filteredTrips = Trips.Where(s => s.StartDate >= startDateUtc && s.StartDate <= endDateUtc).ToList();

                    _lastDateRange = dateRange;

                    pnlTripsContainer.Text = "Trips - " + startDate.ToString("dd MMMM yyyy") + " to " + endDate.ToString("dd MMMM yyyy") + ": " + DraveTor.UI.Classes.TripManager.GetTripsHeaderString(filteredTrips.ToArray());

                    // The selected trip is captured before the data source is replaced. DoEvents
                    // lets the grid bind the new list before that trip is selected again, if it is
                    // still in the filtered list.
                    Trip current = ((object[])smartGrid1.GetSelectedRows()).FirstOrDefault() as Trip;

                    this.smartGrid1.DataSource = filteredTrips;
                    System.Windows.Forms.Application.DoEvents();

                    if (current != null)
                        smartGrid1.SelectRow(current);
                }

                this.smartGrid1.HideLoadingPanel();
            }
            catch (Exception ex)
            {
                this.smartGrid1.HideLoadingPanel();
                WinUtil.ShowErrorMessage(this, ex, "Error Loading Date Range Trips...");
            }
        }
        #endregion

        #region " Share application "
        /// <summary>
        /// Opens the Facebook form in share mode as a modal dialog.
        /// </summary>
        private void SharedShareApplication()
        {
            form_Facebook form = new form_Facebook(EnumFacebookMode.Share);
            form.ShowDialog();
        }
        #endregion

        
    }
}
