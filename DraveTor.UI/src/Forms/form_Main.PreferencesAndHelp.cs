/*
 * Handles the main window's ribbon and context-menu commands for Automark rules, database backup
 * and restore, preferences, help links, report folders and marking selected trips. Most handlers
 * follow one pattern: they show a modal dialog, and only on OK do they change data. After a
 * change, Automark rules are reapplied to the loaded Trips list, changed trips are saved in bulk,
 * and the grid and date selector are refreshed. Settings toggles write straight to
 * Program.ApplicationSettings, save it and call SetScreen so the ribbon reflects the new state.
 * Failures are caught per handler, any wait screen is hidden, and the error is shown to the user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DraveTor.BusinessObjects;
using DraveTor.BusinessObjects.Base;
using DraveTor.Utilities;
using DraveTor.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DraveTor.Geometrics;

namespace DraveTor.UI.Forms
{
    public partial class form_Main : ApplicationForm
    {
        /// <summary>
        /// Opens the Automark rules manager, but only when the device already has personal location
        /// names, because rules are built from them.
        /// </summary>
        void btnRibbonAutoMarkRuleEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (GeoName.HasPrivateTags(Program.Device.DeviceId))
                {
                    var ruleCreateForm = new form_RulesManager{StartPosition = FormStartPosition.CenterParent};
                    // Only OK leads to reprocessing. Rules are applied to every loaded trip before
                    // the bulk save, so the saved rows carry the new trip types.
                    if (ruleCreateForm.ShowDialog(this) == DialogResult.OK)
                    {
                        ShowWaitScreen("Applying Automark™ Rules...");
                        AutoMark.ApplyAutoMark(Trips, Program.Device.DeviceId);

                        ShowWaitScreen("Saving Trips...");
                        Trip.BulkUpdate(Trips);

                        // The grid and the date selector are refreshed after saving, so what they
                        // show matches what was just written.
                        smartGrid1.RefreshRows(Trips);
                        RefreshDateSelector();
                        HideWaitScreen();
                    }
                }
                else
                {
                    // Hidden here as well, so that no wait screen stays open behind the message
                    // box.
                    HideWaitScreen();
                    MessageBox.Show("Automark™ rules are based on Personal Location Names, you have not created any." +
                                    Environment.NewLine + Environment.NewLine +
                                    "Close this message, press F1 and refer to the section under “Using the software/Renaming start & end location” in the help file to learn more about Personal Location Names.", 
                                    "Automark™ Rules Editor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch(Exception ex)
            {
                HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Automark™ Rules Error...");
            }
        }

        /// <summary>
        /// Imports Automark rules from another vehicle. It needs more than one registered device,
        /// since the current one is counted among them.
        /// </summary>
        void btnRibbonAutoMarkRuleImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (BusinessObjects.Device.GetDevices().Count > 1)
                {
                    var form = new form_AutoMarkImport();
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        ShowWaitScreen("Applying Automark™ Rules...");

                        // Proximity data and private tags are refreshed before rules are applied,
                        // so imported rules match against current location names. Private tags use
                        // online lookup only when a connection exists.
                        Proximity.Refresh();
                        GeoName.ApplyPrivateTags(Trips, Program.IsConnectedToInternet());

                        AutoMark.ApplyAutoMark(Trips, Program.Device.DeviceId);
                        ShowWaitScreen("Saving Trips...");
                        Trip.BulkUpdate(Trips);

                        // The trips are reloaded in full, instead of refreshing only the rows,
                        // after the imported rules have been saved.
                        LoadTrips();
                        HideWaitScreen();
                    }
                }
                else
                {
                    HideWaitScreen();
                    WinUtil.ShowInformationMessage(this, "You have no other vehicles.", "Vehicles Not Found...");
                }
            }
            catch (Exception ex)
            {
                HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Error Importing Personal Locations...");
            }
        }

        void btnRibbonAutoMarkRuleExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            WinUtil.ShowInformationMessage(this, "This functionality has not yet been developed or implemented", "Immature Functionality...");
        }

        /// <summary>
        /// The confirmation appears only when a new location was chosen. SetScreen runs after both
        /// success and failure, so the ribbon reflects whatever the settings now hold.
        /// </summary>
        void btnRibbonDatabaseAutoBackupLocation_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (SharedSetAutomaticBackupLocation()) WinUtil.ShowInformationMessage(this, "The selected database backup location was succesfully saved.", "Database Backup Folder...");
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Database Backup Folder Error...");
            }

            SetScreen();
        }

        /// <summary>
        /// Returns true only when the user confirms a new backup folder. The settings are saved on
        /// either path, because cancelling can still change BackupAuto.
        /// </summary>
        bool SharedSetAutomaticBackupLocation()
        {
            bool IsUpdated = false;

            var form = new form_BackupLocation(Program.ApplicationSettings.BackupLocation);

            if (form.ShowDialog() == DialogResult.OK)
            {
                Program.ApplicationSettings.BackupLocation = form.BackupLocation;
                IsUpdated = true;
            }
            else
            {
                //Check that the backup folder has not been deleted in the interim
                if (!Directory.Exists(Program.ApplicationSettings.BackupLocation)) Program.ApplicationSettings.BackupAuto = false;
            }

            Program.ApplicationSettings.Save();

            return IsUpdated;
        }

        /// <summary>
        /// The toggle's Down state becomes the stored setting. SetScreen then updates the ribbon to
        /// match it.
        /// </summary>
        void btnRibbonDatabaseAutobackupSchedule_ItemClick(object sender, ItemClickEventArgs e)
        {
            Program.ApplicationSettings.BackupAuto = btnRibbonDatabaseAutobackupSchedule.Down;
            Program.ApplicationSettings.Save();
            SetScreen();
        }

        /// <summary>
        /// Same toggle-and-save pattern as the backup schedule, applied to the
        /// check-for-updates-on-startup option.
        /// </summary>
        void btnRibbonAutoCheckForUpdates_ItemClick(object sender, ItemClickEventArgs e)
        {
            Program.ApplicationSettings.CheckForUpdatesOnStartup = btnRibbonAutoCheckForUpdates.Down;
            Program.ApplicationSettings.Save();
            SetScreen();
        }

        /// <summary>
        /// A manual backup. The false flag is passed to SharedBackupDatabase.
        /// </summary>
        void btnRibbonDatabaseBackup_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedBackupDatabase(false);
        }

        /// <summary>
        /// Restores the database by copying a chosen backup file over the live database file, then
        /// shuts the application down.
        /// </summary>
        void btnRibbonDatabaseRestore_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A null setting becomes empty and then fails the length check, so the user is sent to
            // the backup location setting instead of getting an exception.
            string backupLocation = (Program.ApplicationSettings.BackupLocation ?? "").Trim();

            if (backupLocation.Length == 0 || !Directory.Exists(backupLocation))
            {
                WinUtil.ShowErrorMessage(this, "The database backup folder has not been set or does not exist.  Please complete the database backup location setting first.", "Database Backup...");
                return;
            }

            try
            {
                // GetFiles can raise DirectoryNotFoundException or UnauthorizedAccessException if
                // the folder vanishes or is locked after the check. Each of these has its own
                // message below.
                var files = Directory.GetFiles(backupLocation, "LittleBackup_*.lbk");

                using (var form = new form_Restore())
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // Overwrite is true, so the current database file is replaced. A null
                        // filename becomes an empty string, which File.Copy rejects with an
                        // ArgumentException that the general handler reports.
                        File.Copy(form.SelectedItem.Filename ?? "", DataHandler.DataFolder + "llb.s3db", true);
                        WinUtil.ShowInformationMessage(this, "The database was successfully restored", "Database Restore Successful...");
                        // Shutdown(true) is called straight after the copy.
                        Program.Shutdown(true);
                    }
                }
            }
            catch (DirectoryNotFoundException ex)
            {
                WinUtil.ShowErrorMessage(this, "Your database backup location could not be found.", ex, "Database Restore...");
            }
            catch (UnauthorizedAccessException ex)
            {
                WinUtil.ShowErrorMessage(this, "Your database backup location could not be accessed due to security restrictions.", ex, "Database Restore...");
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Database Restore...");
            }
        }

        void btnRibbonPreferenceCurrency_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var form = new form_CurrencySymbolPreference();
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Device Localisation Settings Error...");
            }
        }

        void btnRibbonProxySettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var form = new form_ProxySettings();
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Proxy Settings Error...");
            }
        }

        void btnRibbonHelpManual_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string domain = Program.RegionData.DomainName;
                // The manual's address is built from the region's domain and the running product
                // version, so the help page can match the installed release.
                WinUtil.OpenUrl("https://" + domain + "/llbgHelpFile.aspx?application=llbg&version=" + Application.ProductVersion);
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Opening Manual...");
            }
        }

        void btnRibbonHelpWebsite_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string domain = Program.RegionData.WebsiteUrl;
                WinUtil.OpenUrl(string.Format("http://{0}", domain));
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Opening Website...");
            }
        }

        void btnRibbonHelpCheckForUpdates_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedCheckForUpdates(true);
        }

        /// <summary>
        /// Checks for updates when a connection is available. Without one, nothing is shown.
        /// NotifyUser is passed to the updater dialog unchanged.
        /// </summary>
        void SharedCheckForUpdates(bool NotifyUser)
        {
            try
            {
                // The true argument is passed to IsConnectedToInternet. Only a positive result
                // leads to the updater being shown.
                if (Program.IsConnectedToInternet(true))
                {
                    // The flag marks that a check is in progress. The finally block clears it on
                    // success, on failure and when no connection was found.
                    _isCheckingForUpdates = true;

                    // The updater is shown through InvokeIfNecessary, so it is created on the
                    // form's UI thread even when this method is called from elsewhere.
                    Util.InvokeIfNecessary(this, (MethodInvoker)(() =>
                    {
                        // OK from the updater closes the main window so the update can proceed;
                        // any other result only refreshes the screen. The updater is disposed once
                        // closed: under Mono, a dialog left to the finalizer can kill the program.
                        using (var form = new form_Updater(NotifyUser))
                        {
                            if (form.ShowDialog(this) == DialogResult.OK)
                                this.Close();
                            else
                                SetScreen();
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                // The error box is also marshalled to the UI thread, for the same reason the
                // updater is.
                Util.InvokeIfNecessary(this, (MethodInvoker)(() =>
                {
                    WinUtil.ShowErrorMessage(this, ex, "Error Checking Updates...");
                }));
            }
            finally
            {
                _isCheckingForUpdates = false;
            }
        }

        void btnRibbonHelpAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var form = new form_About();
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Opening About...");
            }
        }

        /// <summary>
        /// Opens the default report folder in the shell. If it has a subfolder named after the
        /// vehicle's registration number, that subfolder is opened instead.
        /// </summary>
        void btnOpenDefaultReportLocation_ItemClick(object sender, ItemClickEventArgs e)
        {
            string reportFolder = (Program.UserSettings.ReportsFolder ?? "").Trim();
            // A trailing backslash is added so that the registration number is joined as a
            // subfolder, for example a folder value ending in Reports becomes Reports\ followed by
            // the registration number.
            if (reportFolder.Length > 0 && !reportFolder.EndsWith("\\")) reportFolder += "\\";

            // An empty or missing folder leads to the error message below instead of a failed
            // Process.Start.
            if (reportFolder.Length > 0 && Directory.Exists(reportFolder))
            {
                string fileLocation = reportFolder + Program.Device.RegistrationNumber;
                if (Directory.Exists(reportFolder + Program.Device.RegistrationNumber))
                    Process.Start(fileLocation);
                else
                    Process.Start(reportFolder);
            }
            else
            {
                WinUtil.ShowErrorMessage(this, "This report folder has not been set or does not exist.  Please complete the default report folder setting first.", "Default Report Location Error...");
            }
        }

        /// <summary>
        /// Same logic as the default report folder, but uses the alternative reports folder setting
        /// and its own error text.
        /// </summary>
        void btnOpenAlternativeReportLocation_ItemClick(object sender, ItemClickEventArgs e)
        {
            string reportFolder = (Program.UserSettings.AlternativeReportsFolder ?? "").Trim();
            if (reportFolder.Length > 0 && !reportFolder.EndsWith("\\")) reportFolder += "\\";

            if (reportFolder.Length > 0 && Directory.Exists(reportFolder))
            {
                string fileLocation = reportFolder + Program.Device.RegistrationNumber;
                if (Directory.Exists(reportFolder + Program.Device.RegistrationNumber))
                    Process.Start(fileLocation);
                else
                    Process.Start(reportFolder);
            }
            else
            {
                WinUtil.ShowErrorMessage(this, "This report folder has not been set or does not exist.  Please complete the alternative report folder setting first.", "Alternative Report Location Error...");
            }
        }

        /// <summary>
        /// Marks the selected trips as business trips, one reason dialog per trip, and stops early
        /// on Cancel or when the dialog says the reason applies to all.
        /// </summary>
        void businessToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (smartGrid1.SelectedRowCount > 0)
            {
                List<Trip> _selectedTrips = (smartGrid1.GetSelectedRows().Cast<Trip>()).ToList();

                if (_selectedTrips.Count > 0)
                {
                    // _selectedItems is a copy that holds the trips not yet shown in a dialog.
                    // Each trip is removed before its dialog opens, so the apply-to-all branch
                    // touches only the remaining ones.
                    var _selectedItems = _selectedTrips.ToList();

                    foreach (Trip item in _selectedTrips)
                    {
                        var businessTripReasonScreen = new form_BusinessTripReason(item, _selectedTrips.Count, false, null);
                        _selectedItems.Remove(item);

                        businessTripReasonScreen.StartPosition = FormStartPosition.CenterScreen;

                        // Cancel stops the loop. Trips handled by earlier dialogs keep their
                        // changes, and later trips are left as they were.
                        if (businessTripReasonScreen.ShowDialog() == DialogResult.Cancel) break;

                        smartGrid1.RefreshRow(item);

                        // Example: with three trips selected, ticking apply-to-all on the first
                        // dialog leaves two trips in _selectedItems. Both get the reason, the
                        // Business type and Permanent tag states, and each is saved with Update.
                        if (businessTripReasonScreen.SetBusinessTripReasonForAllSelectedTrips)
                        {
                            _selectedItems.ForEach(item1 => 
                            {
                                // The trimmed reason from the dialog is copied to each remaining
                                // trip.
                                item1.TripReason = businessTripReasonScreen.SelectedBusinessTripReason.Trim();
                                item1.TripTypeId = (int)BusinessObjects.TripTypes.Business;
                                item1.StartTagState = TagStates.Permanent;
                                item1.EndTagState = TagStates.Permanent;
                                // IsAutoMarked is cleared, the same as in the private-marking
                                // handler.
                                item1.IsAutoMarked = false;
                                item1.Update();
                            });

                            smartGrid1.RefreshRows(_selectedItems);

                            // The break stops the loop, so no further dialogs open once the reason
                            // has been applied to all.
                            break;
                        }
                    }

                    RefreshDateSelector();
                }
            }
        }

        /// <summary>
        /// Marks every selected trip as private with permanent start and end tags and saves each
        /// one.
        /// </summary>
        void privateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (smartGrid1.SelectedRowCount > 0)
            {
                List<Trip> _selectedTrips = (smartGrid1.GetSelectedRows().Cast<Trip>()).ToList();

                if (_selectedTrips.Count > 0)
                {
                    // Grid events are suspended while the rows are changed one by one.
                    // ResumeEvents(true) then restarts them once the loop is done.
                    smartGrid1.SuspendEvents();

                    foreach (Trip item in _selectedTrips)
                    {
                        item.TripTypeId = (int)BusinessObjects.TripTypes.Private;
                        item.StartTagState = TagStates.Permanent;
                        item.EndTagState = TagStates.Permanent;
                        item.IsAutoMarked = false;
                    
                        // A TripId of zero means the trip has no database row yet, so it is
                        // inserted. Any other id is updated.
                        if (item.TripId == 0)
                            item.Insert();
                        else
                            item.Update();

                        smartGrid1.RefreshRow(item);
                    }

                    smartGrid1.ResumeEvents(true);
                    RefreshDateSelector();
                }
            }
        }

        /// <summary>
        /// Creates a new trip type in a dialog and assigns it to all selected trips.
        /// </summary>
        void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                List<Trip> _editedSelectedTrips = new List<Trip>();
                var form = new form_TripType();

                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // The cached trip types are reloaded for the device after the dialog closes
                    // with OK, so the cache includes the type just created.
                    _tripTypes = TripType.GetAll(Program.Device.DeviceId);

                    foreach (Trip item in smartGrid1.GetSelectedRows())
                    {
                        item.TripTypeId = form.TripTypeId;
                        _editedSelectedTrips.Add(item);
                        smartGrid1.RefreshRow(item);
                    }

                    // All edited trips are saved in one bulk call after the loop, not one at a
                    // time.
                    Trip.BulkUpdate(_editedSelectedTrips);
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Creating Trip Type...");
            }
        }

        private void runningToolStripMenuItem_Click(object sender, EventArgs e) { }

        /// <summary>
        /// Opens the rule editor for the first selected trip, reusing an existing rule for the same
        /// start and end tags when one exists.
        /// </summary>
        void setAsAutomarkRuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (smartGrid1.SelectedRowCount > 0)
                {
                    if (GeoName.HasPrivateTags(Program.Device.DeviceId))
                    {
                        Trip selectedTrip;

                        if ((selectedTrip = (smartGrid1.GetSelectedRows().FirstOrDefault() as Trip)) != null)
                        {
                            // A rule needs both ends to carry negative tag ids. Any end with id
                            // zero or above is reported to the user, and no rule is edited.
                            if (selectedTrip.StartTagId >= 0 || selectedTrip.EndTagId >= 0)
                            {
                                string message = "";
                                // The message names only the ends that still need renaming: both
                                // ends, only the end, or only the start.
                                if (selectedTrip.StartTagId >= 0 && selectedTrip.EndTagId >= 0)
                                {
                                    message = "Personalise your start and end location names in order for you to set the Automark™ rule." +
                                              Environment.NewLine + Environment.NewLine +
                                              "To achieve this you can right-click on the trip and select \"Rename start location\".  " +
                                              "Repeat this and rename the end location by selecting \"Rename end location\".";
                                }
                                else if (selectedTrip.EndTagId >= 0)
                                {
                                    message = "Personalise your end location names in order for you to set the Automark™ rule." +
                                              Environment.NewLine + Environment.NewLine +
                                              "To achieve this you can right-click on the trip and select \"Rename end location\".";
                                }
                                else
                                {
                                    message = "Personalise your start location names in order for you to set the Automark™ rule." +
                                              Environment.NewLine + Environment.NewLine +
                                              "To achieve this you can right-click on the trip and select \"Rename start location\".";
                                }

                                WinUtil.ShowInformationMessage(this, message, "Create Personal Location Names...");

                                return;
                            }

                            Rule[] rules = Rule.GetAllRules(Program.Device.DeviceId);

                            // An exact match uses the same start and end tag ids.
                            Rule rule = rules.Where(item => item.StartTagId == selectedTrip.StartTagId && item.EndTagId == selectedTrip.EndTagId).FirstOrDefault();

                            if (rule == null)
                            {
                                // Otherwise a rule stored in the other direction matches only if
                                // it is marked Reverse. For example, a trip from -3 to -7 matches
                                // a rule from -7 to -3 that has Reverse set.
                                rule = rules.Where(item => item.StartTagId == selectedTrip.EndTagId && item.EndTagId == selectedTrip.StartTagId && item.Reverse).FirstOrDefault();
                            }

                            if (rule == null)
                            {
                                // With no match, a new rule is built from the trip's tags, its
                                // trip type and the current user and device.
                                rule = new Rule
                                {
                                    EndTagId = selectedTrip.EndTagId,
                                    DeviceId = Program.Device.DeviceId,
                                    StartTagId = selectedTrip.StartTagId,
                                    TripTypeId = selectedTrip.TripTypeId,
                                    UserId = Program.Device.UserId,
                                };
                            }

                            var ruleCreateForm = new form_RuleEdit(rule){StartPosition = FormStartPosition.CenterParent};

                            // Only OK leads to reprocessing. All loaded trips are re-marked, saved
                            // and refreshed, the same as after the rules manager.
                            if (ruleCreateForm.ShowDialog(this) == DialogResult.OK)
                            {
                                ShowWaitScreen("Applying Automark™ Rules...");
                                AutoMark.ApplyAutoMark(Trips, Program.Device.DeviceId);

                                ShowWaitScreen("Saving trips...");
                                Trip.BulkUpdate(Trips);

                                smartGrid1.RefreshRows(Trips);
                                RefreshDateSelector();
                                HideWaitScreen();
                            }
                        }
                    }
                    else
                    {
                        // Reached when the device has no personal location names, since Automark
                        // rules depend on them.
                        HideWaitScreen();
                        WinUtil.ShowInformationMessage(this, "Automark™ rules are based on Personal Location Names.  You have not created any." +
                            Environment.NewLine + Environment.NewLine + 
                            "Close this message, press F1 and refer to the section under “Using the software/Renaming start & end location” in the help file to learn more about Private Location Names.", 
                            "Automark™ Rules Editor...");
                    }
                }
            }
            catch (Exception ex)
            {
                HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Error Setting Automark™ Rule...");
            }
        }

        void afterTripToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SharedAddManualTrip(true);
        }

        void manualTripBeforeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SharedAddManualTrip(false);
        }

        /// <summary>
        /// Creates a personal location name at the selected trip's start or end point, then renames
        /// matching trips and reapplies Automark rules.
        /// </summary>
        void newTagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Trip selectedTrip;

                if ((selectedTrip = (smartGrid1.GetSelectedRows().FirstOrDefault() as Trip)) != null)
                {
                    // The Start item names the trip's start point, the End item (newTagToolStripMenuItem1) its end point.
                    bool isStart = sender == newTagToolStripMenuItem;
                    // Value throws InvalidOperationException when the chosen end has no
                    // coordinates. The catch below reports it.
                    using var formPLNE = new form_PersonalLocationNameEditor(new GeoName(Program.Device.UserId, Program.Device.DeviceId)
                    {
                        Latitude = (isStart ? selectedTrip.StartLatitude : selectedTrip.EndLatitude).Value,
                        Longitude = (isStart ? selectedTrip.StartLongitude : selectedTrip.EndLongitude).Value,
                        Type = "Private",
                        Description = "My new location"
                    });

                    if (formPLNE.ShowDialog(this) == DialogResult.OK)
                    {
                        // UpdateGeoNames renames only ends whose tag state is TagSet, so the renamed end is set to it.
                        if (isStart) selectedTrip.StartTagState = TagStates.TagSet; else selectedTrip.EndTagState = TagStates.TagSet;

                        ShowWaitScreen("Updating Trips...");
                        // The dialog's updates, inserts and deletes are applied across all loaded
                        // trips. Online lookup is used only if a connection exists.
                        UI.Classes.TripManager.UpdateGeoNames(Trips.ToArray(), formPLNE.Updates.ToArray(), formPLNE.Inserts.ToArray(), formPLNE.Deletes.ToArray(), Program.IsConnectedToInternet());

                        ShowWaitScreen("Applying Automark™ Rules...");
                        AutoMark.ApplyAutoMark(Trips, Program.Device.DeviceId);

                        ShowWaitScreen("Saving Trips...");
                        // Only trips marked dirty are saved, which limits the bulk write to the
                        // rows that the renaming or the rules changed.
                        Trip.BulkUpdate(Trips.Where(item => item.IsDirty).ToList());

                        smartGrid1.RefreshRows(Trips);
                        RefreshDateSelector();
                        HideWaitScreen();
                    }
                }
            }
            catch (Exception ex)
            {
                HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Error Creating Personal Location Name...");
            }
        }

        /// <summary>
        /// Runs the ribbon's edit button, so the context menu and the ribbon share one editing
        /// path.
        /// </summary>
        void editPersonalLocationNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                btnRibbonPersonalLocationNameEdit.PerformClick();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Editing Personal Locations...");
            }
        }
    }
}
