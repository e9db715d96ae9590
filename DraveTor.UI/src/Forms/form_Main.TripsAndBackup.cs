/*
 * Runs the main form's trip actions (manual add, combine, split and delete), its backup tasks and
 * its support and diagnostics dialogs. Each trip action reads the selection from smartGrid1 and
 * calls a dialog or a business method. It then copies the result into the shared Trips collection
 * and the grid, and ends with RefreshDateSelector so both views stay in step. SharedPerformTasks
 * uses the _isTasksBusy flag so that overlapping calls return at once, and it can lead into
 * SharedShowDiagnosticsScreen or SharedShowSupportDeskScreen. The backup methods read
 * Program.ApplicationSettings.BackupLocation, and PerformV1DatabaseBackup saves a new value when
 * the user picks a folder. The split and cost-capture dialogs set Program.DeviceHoldDetection
 * while they are open and clear it afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using System.Text;
using DevExpress.XtraBars;
using DraveTor.Windows.Forms;
using DraveTor.BusinessObjects;
using System.ServiceModel;
using DraveTor.UI.Resources;
using System.Configuration.Install;
using DraveTor.Utilities;
using DraveTor.UI.SupportDeskService;
using System.Reflection;
using NLog;

namespace DraveTor.UI.Forms
{
    public partial class form_Main : ApplicationForm
    {

        #region . Events .
        /// <summary>
        /// Opens the manual trip dialog next to the selected trip. IsAfter is passed through to
        /// form_TripNew unchanged, so the form decides which side of the selected trip the new one
        /// goes on.
        /// </summary>
        private void SharedAddManualTrip(bool IsAfter)
        {
            try
            {
                // With no selection the dialog gets a null reference trip.
                Trip beforeTrip = null;
                if (smartGrid1.SelectedRowCount>0)
                {
                    // With several rows selected, only the first row returned by GetSelectedRows
                    // is used as the reference.
                    beforeTrip = (Trip)smartGrid1.GetSelectedRows()[0];
                }
                form_TripNew frm = new form_TripNew(beforeTrip, IsAfter, null);

                // The new trip is added to Trips and to the grid only when the dialog returns OK.
                // It is then selected so the user sees where it landed.
                if (frm.ShowDialog((IWin32Window)this) == DialogResult.OK)
                {
                    Trips.Add(frm.EditTrip);
                    smartGrid1.AddRow(frm.EditTrip);
                    smartGrid1.SelectRow(frm.EditTrip);
                    RefreshDateSelector();
                }
            }
            catch (Exception ex)
            {
                // Only an exception whose message exactly equals "No Time Available" shows a
                // warning. Any other exception ends here with no message shown.
                if (ex.Message=="No Time Available")
                {
                    MessageBox.Show("No time available to add a trip at this point.", "Manual Trip Capture", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        #endregion

        #region . Plumbing .
        /// <summary>
        /// Background housekeeping: if the machine is online, it asks the support service whether a
        /// diagnostics upload is pending for this installation and, if so, offers it to the user.
        /// </summary>
        public void SharedPerformTasks()
        {
            // Sanity checking
            if (_isTasksBusy)
            {
                // A call made while an earlier one is still running leaves at once and does
                // nothing.
                return;
            }

            // Stop other tasks from being triggered if this task is slow
            _isTasksBusy = true;
            _logger.Debug("Performing tasks");

            // The outer catch logs anything not handled below. The finally clears _isTasksBusy on
            // every path, so a failure cannot leave the guard stuck.
            try
            {
                // First check that we are connected to the internet
                if (Program.IsConnectedToInternet())
                {
                    // Kept outside the inner try so the catch can tell whether the failure came
                    // before or after an upload was requested.
                    string externalTicketId=null;

                    try
                    {
                        _logger.Debug("Calling GetSupportDeskClient...");
                        // The client is created in a using block, so it is disposed once the query
                        // and any dialog it leads to have finished.
                        using (SupportDeskService.supportDeskServiceSoapClient client = Program.GetSupportDeskClient())
                        {
                            // It is important that we do not try and connect using the Program.ApplicationSettings.InstallationId because
                            // we are already in an internet connected state, and the mappings functionality will thus automtically map a
                            // non-primary InstallationId to the primary one.
                            _logger.Debug("Calling client.GetScheduledDiagnosticsUploadExternalTicketId");
                            // A null result means no upload is scheduled, and the method then
                            // finishes without showing anything.
                            externalTicketId = client.GetScheduledDiagnosticsUploadExternalTicketId(Program.ApplicationSettings.InstallationId);
                            _logger.Debug("GetScheduledDiagnosticsUploadExternalTicketId returned: {0}", externalTicketId);

                            // Check if a diagnostic upload has been scheduled for this installation
                            // ... Always perform the diagnostics upload, even if the screen could not be shown. Display the
                            // scheduled support button in the event that it can not be shown.
                            if (externalTicketId != null)
                            {
                                _logger.Debug("Requesting user for diagnostics upload...");
                                if (WinUtil.ShowQuestionMessage((Form)this, $"Little LogBook support desk has requested a diagnostics upload for Ticket ID '{externalTicketId}'."+Environment.NewLine+Environment.NewLine + "Would you like do the diagnostics upload now?", "Diagnostics Upload Requested...") == DialogResult.Yes)
                                {
                                    _logger.Debug("Calling SharedShowDiagnosticsScreen()...");
                                    SharedShowDiagnosticsScreen(externalTicketId);
                                    _logger.Debug("Finished calling SharedShowDiagnosticsScreen()");
                                }
                                else
                                {
                                    _logger.Debug("User declined diagnostics upload.");
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Every failure is logged, but the user only sees a message when a ticket
                        // id had already been returned. An example is a failure inside
                        // SharedShowDiagnosticsScreen.
                        _logger.Error(ex);

                        // Only report this as an error if a diagnostics upload was requested
                        if (externalTicketId != null)
                        {
                            WinUtil.ShowErrorMessage((Form)this, $"A diagnostics upload for support ticket ID '{externalTicketId}' was requested from Little LogBook support desk but an error occurred.  Please contact the support desk directly instead.", ex, "Error Performing Diagnostics Upload...");
                            // After the error, the support desk screen is offered as the fallback
                            // route.
                            SharedShowSupportDeskScreen();
                        }
                    }
                }
                else
                {
                    // When offline the method only logs and returns. The finally still resets the
                    // busy flag.
                    _logger.Debug("Not connected to internet");
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
            finally
            {
                _isTasksBusy = false;
            }
        }

        public void SharedShowTestInternetGuide()
        {
            // Modal dialog with no owner window passed.
            form_InternetTroubleshootingMessage frm = new form_InternetTroubleshootingMessage(); ;
            
            frm.ShowDialog();
        }

        /// <summary>
        /// Fills the diagnostics form with contact details for the given external ticket id, then
        /// shows it modally.
        /// </summary>
        private void SharedShowDiagnosticsScreen(string ExternalTicketId)
        {
            SupportTicket ticket = SupportTicket.GetSupportTicketByExternalId(ExternalTicketId);
            // The ticket's details take priority, and the current user's details are the fallback.
            // Both the ticket and the user may be null, which gives null fields.
            string emailAddress = ticket?.EmailAddress ?? Program.CurrentUser?.Email;
            string firstName = ticket?.Name ?? Program.CurrentUser?.Name;
            // The surname only ever comes from the current user, never from the ticket.
            string lastName = Program.CurrentUser?.Surname;

            // When there is no surname but there is a name, the name is split at spaces. For
            // example, "A B C" becomes first name "A" and last name "B C". A single word leaves
            // lastName as it was.
            if (string.IsNullOrEmpty(lastName)&&(!string.IsNullOrEmpty(firstName)))
            {
                firstName = firstName.Trim();
                // Splits on single space characters only, so other whitespace stays inside the
                // parts.
                string[] names = firstName.Split(new char[] { ' ' });
                firstName = names.First();
                if (names.Length > 1)
                {
                    lastName = string.Join(" ", names.Skip(1));
                }
            }
            form_DiagnosticSupport frm = new form_DiagnosticSupport(ExternalTicketId, EnumContactType.TechnicalSupport)
            {
                FromEmailAddress = emailAddress,
                FirstName = firstName,
                LastName = lastName
            };
            // The modal dialog is shown through Util.InvokeIfNecessary with this form as the
            // target and as the owner. This is needed because the method can be reached from
            // SharedPerformTasks.
            Util.InvokeIfNecessary((Form)this, new MethodInvoker(() =>
            {
                frm.ShowDialog((IWin32Window)this);
            }));
        }

        /// <summary>
        /// Suggestion form prefilled from the current user. With no user signed in, the ?.
        /// operators leave every contact field null.
        /// </summary>
        private void SharedShowSuggestionScreen()
        {
            form_SuggestionBox frm = new form_SuggestionBox(EnumContactType.Suggestion)
            {
                FromEmailAddress = Program.CurrentUser?.Email,
                FirstName = Program.CurrentUser?.Name,
                LastName = Program.CurrentUser?.Surname,
                ContactNumber = null
            };
            frm.ShowDialog();
        }

        /// <summary>
        /// Opens the support desk. Users without a current user record get a web page instead of
        /// the in-app form.
        /// </summary>
        private void SharedShowSupportDeskScreen()
        {
            // First check if this user is a bona-fide member...
            if (Program.CurrentUser==null)
            {
                // User is not a registered member.  Provide a link to start the helpdesk page with registration...
                WinUtil.OpenUrl("http://support-portal.example/helpdesk-intro.asp");
                // Nothing else runs for a user without a record: the form is not shown.
                return;
            }

            // User is a member, show the screen...
            form_SupportDesk frm = new form_SupportDesk(EnumContactType.TechnicalSupport)
            {
                FromEmailAddress = Program.CurrentUser.Email,
                FirstName = Program.CurrentUser.Name,
                LastName = Program.CurrentUser.Surname,
                ContactNumber = null
            };
            // Shown modally with no owner window.
            frm.ShowDialog();
        }

        /// <summary>
        /// Copies the local database file into the configured backup folder and returns true on
        /// success. Before that it repairs a missing folder setting when prompting is allowed. On
        /// success it may also offer a cloud backup.
        /// </summary>
        private bool SharedBackupDatabase(bool ApplicationRestarting)
        {
            // First check that the backup folder is valid...
            string backupFolder = (Program.ApplicationSettings.BackupLocation??"").Trim();
            // An empty setting or a folder that no longer exists both count as invalid.
            if ((backupFolder.Length == 0) || (!Directory.Exists(backupFolder)))
            {
                // During a close that must not prompt, an invalid folder simply makes the backup
                // fail silently.
                if (Program.MustCloseWithoutPrompt)
                {
                    return false;
                }
                WinUtil.ShowErrorMessage(this, "The database backup folder has not been set or does not exist.  Please complete the database backup location setting first.", "Database Backup...");
                try
                {
                    // SharedSetAutomaticBackupLocation returning false counts as a user cancel and
                    // stops the backup. If it throws, the error is shown and the method still goes
                    // on to attempt the backup below.
                    if (SharedSetAutomaticBackupLocation())
                    {
                        WinUtil.ShowInformationMessage(this, "The default database backup folder was successfully set", "Default Database Backup Folder...");
                    }
                    else
                    {
                        WinUtil.ShowInformationMessage(this, "Database backup was cancelled", "Database Backup Cancelled...");
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    WinUtil.ShowErrorMessage(this, ex, "Database Backup Folder Error...");
                }
                // The settings are read again after the repair attempt. The path may still be
                // empty, in which case the backup call below fails and one of the catch blocks
                // reports it.
                SetScreen();
                backupFolder = (Program.ApplicationSettings.BackupLocation??"").Trim();
            }

            // Perform database backup
            try
            {
                // The source is the fixed database file name inside DataHandler.DataFolder. Any
                // exception from here on is handled by the typed catches below.
                AppUtil.BackupDatabase(DataHandler.DataFolder + "llb.s3db", backupFolder, false);
                // When cloud buttons are hidden, a self-closing success note is shown. Otherwise
                // the cloud backup offer may follow.
                if (!Program.RemoteConfig.CloudStorageConfiguration.ButtonsVisible)
                {
                    AutoClosingMessageBox.Show("Little LogBook database was successfully backed up to the default backup folder.", "Database Successfully Backed Up...", 1000);
                }
                else
                {
                    // During a restart or a no-prompt close the cloud offer is skipped. The method
                    // returns true with no message at all.
                    if (ApplicationRestarting || Program.MustCloseWithoutPrompt)
                    {
                        return true;
                    }
                    form_BackupCloudDatabase frm = new form_BackupCloudDatabase("Little LogBook database was successfully backed up to the default backup folder.", "Local Database Backup Successful...");
                    // A Yes answer leads to the cloud backup itself when an account is registered,
                    // or to the cloud website otherwise.
                    if (frm.ShowDialog() == DialogResult.Yes)
                    {
                        // Do cloud backup
                        if (Program.ApplicationSettings.IsCloudAccountRegistered)
                        {
                            SharedCloudBackup();
                        }
                        else
                        {
                            SharedCloudWebsite();
                        }
                    }
                }
                return true;
            }
            catch (DirectoryNotFoundException ex)
            {
                // Each catch stays quiet during a no-prompt close, and every failure path ends in
                // a false return.
                if (!Program.MustCloseWithoutPrompt)
                {
                    WinUtil.ShowErrorMessage(this, "The database backup location does not exist or is inaccessible.", ex, "Database Backup Error...");
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                if (!Program.MustCloseWithoutPrompt)
                {
                    WinUtil.ShowErrorMessage(this, "The database backup location is inaccessible by this Windows user account.", ex, "Database Backup Error...");
                }
            }
            catch (Exception ex)
            {
                if (!Program.MustCloseWithoutPrompt)
                {
                    WinUtil.ShowErrorMessage(this, ex, "Database Backup Error...");
                }
            }
            return false;
        }

        /// <summary>
        /// Ribbon handler that opens the selected trip for editing.
        /// </summary>
        private void btnRibbonViewTrip_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedEditSelectedTrip();
        }

        /// <summary>
        /// Ribbon handler for merging the selected trips.
        /// </summary>
        private void btnRibbonCombineTrips_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedCombineTrips();
        }

        /// <summary>
        /// Merges two or more selected trips into one new trip. It fills in missing start and end
        /// tags from nearby named places, saves the new trip, then swaps the originals for it in
        /// the list and grid.
        /// </summary>
        private void SharedCombineTrips()
        {
            try
            {
                // With zero or one row selected, nothing happens.
                if (smartGrid1.SelectedRowCount > 1)
                {
                    List<Trip> orgTrips = smartGrid1.GetSelectedRows().Cast<Trip>().ToList();
                    // Trip.Combine builds the merged trip from the selected rows in grid selection
                    // order.
                    Trip outputTrip = Trip.Combine(orgTrips);

                    // See if there are any tags close to this
                    GeoName closestTag = null;
                    // Only a side that has no tag yet is looked up, so existing tags are never
                    // replaced. If the coordinate is null, .Value throws and the outer catch
                    // reports it before anything is saved.
                    if (outputTrip.StartTagState == EnumStartTagStates.A_NoTagExists)
                    {
                        // The lookup is passed the device id and the current internet state. When
                        // no nearby place is returned, the trip keeps its untagged start.
                        closestTag = Proximity.GetClosestGeoName(true, outputTrip.StartLatitude.Value, outputTrip.StartLongitude.Value, Program.Device.DeviceId, Program.IsConnectedToInternet());
                        if (closestTag != null)
                        {
                            outputTrip.StartTagId = closestTag.GeoNameId;
                            outputTrip.StartDescription = closestTag.Description;
                        }
                    }
                    if (outputTrip.EndTagState == EnumEndTagStates.A_NoTagExists)
                    {
                        // Same lookup for the end point, reusing the closestTag variable.
                        closestTag = Proximity.GetClosestGeoName(true, outputTrip.EndLatitude.Value, outputTrip.EndLongitude.Value, Program.Device.DeviceId, Program.IsConnectedToInternet());
                        if (closestTag != null)
                        {
                            outputTrip.EndTagId = closestTag.GeoNameId;
                            outputTrip.EndDescription = closestTag.Description;
                        }
                    }
                    // Auto-marking runs after the tags are set, so it sees the final tags.
                    AutoMark.ApplyAutoMark(outputTrip, Program.Device.DeviceId);
                    // If Save throws, the originals are still in Trips and the grid because
                    // removal comes after this line.
                    outputTrip.Save();
                    // Only delete data if the new save was successful
                    foreach (Trip trip in orgTrips)
                    {
                        // Remove the existing entry
                        Trips.Remove(trip);
                        // The originals are only taken out of the list and grid here. No Delete
                        // call is made on them in this method.
                        smartGrid1.RemoveRow(trip);
                    }
                    // Add the new entry
                    Trips.Add(outputTrip);
                    smartGrid1.AddRow(outputTrip);
                    smartGrid1.SelectRow(outputTrip);
                    RefreshDateSelector();
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Splitting Trips...");
            }
        }
        /// <summary>
        /// Ribbon handler for splitting the selected trip.
        /// </summary>
        private void btnRibbonSplitTrips_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedSplitTrips();
        }

        /// <summary>
        /// Edits one trip in split mode and applies the dialog's deleted, new and updated trip
        /// lists to Trips and the grid.
        /// </summary>
        private void SharedSplitTrips()
        {
            // Device detection is put on hold while the dialog is open. The catch below handles
            // every Exception, so the hold is always released afterwards.
            Program.DeviceHoldDetection = true;
            try
            {
                // Splitting needs exactly one selected row. Any other count does nothing.
                if (smartGrid1.SelectedRowCount == 1)
                {
                    form_TripEdit frm = new form_TripEdit(smartGrid1.GetSelectedRows()[0] as Trip, true, true);
                    if (frm.ShowDialog((IWin32Window)this) == DialogResult.OK)
                    {
                        // Deleted trips are removed before the new ones are added. The grid then
                        // refreshes the updated rows and selects the new and updated trips
                        // together.
                        frm.DeletedTrips.ForEach(item => { Trips.Remove(item); });
                        Trips.AddRange(frm.NewTrips);
                        smartGrid1.RemoveRange(frm.DeletedTrips);
                        smartGrid1.AddRange(frm.NewTrips);
                        smartGrid1.RefreshRows(frm.UpdatedTrips);
                        smartGrid1.SelectRows(frm.NewTrips.Concat(frm.UpdatedTrips));
                        RefreshDateSelector();
                    }
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Splitting Trips...");
            }
            // The hold is released and any detection that was queued while it was on is cleared
            // rather than run.
            Program.DeviceHoldDetection = false;
            if (Program.DevicePendingDetection)
            {
                Program.DevicePendingDetection = false;
            }

        }

        /// <summary>
        /// Ribbon handler for deleting the selected trips.
        /// </summary>
        private void btnRibbonDeleteTrip_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedDeleteSelectedTrips();
        }

        /// <summary>
        /// Deletes the selected trips from the database after confirmation. It keeps going past
        /// individual failures and then selects the nearest remaining trip.
        /// </summary>
        public void SharedDeleteSelectedTrips()
        {
            try
            {
                int rowCount = smartGrid1.SelectedRowCount;
                if (rowCount > 0)
                {
                    string question = "Please note that this trip will be deleted permanently. Are you sure you want to delete this trip?";
                    string title = "Delete Trip";
                    if (rowCount > 1)
                    {
                        // Wording changes for more than one row. For example, three rows give
                        // "these trips" and the title "Delete Trips".
                        question = question.Replace("this trip", "these trips");
                        title = title.Replace("Trip", "Trips");
                    }
                    if (WinUtil.ShowQuestionMessage(this, question, title) == DialogResult.Yes)
                    {
                        StringBuilder sbError = new StringBuilder();
                        // Sorted by StartDate, latest first, so topTrip has the latest start and
                        // bottomTrip the earliest. With one row, both are the same trip.
                        var selectedTrips = smartGrid1.GetSelectedRows().OrderByDescending(item => (item as Trip).StartDate).ToArray();
                        Trip topTrip = selectedTrips.FirstOrDefault() as Trip;
                        Trip bottomTrip = selectedTrips.LastOrDefault() as Trip;
                        
                        // The idea is that after this delete, we want the next trip to be selected - however this would have already by deleted by
                        // the time we come to select.  Thus, we need to find the next trip (if there is one) closest to the selection - using the
                        // alrady collected information about the trips deleted as a reference, then go back and make the selection - hence it is first
                        // collected, and only once the list has been derived, then do the selection.

                        object rowToSelect = null;

                        //Previous trip after top trip
                        if ((rowToSelect == null) || (selectedTrips.Contains(rowToSelect)))
                        {
                            // Candidates are tried in a fixed order: top trip with false, top with
                            // true, bottom with false, bottom with true. Each later step runs only
                            // while the current candidate is null or is one of the trips being
                            // deleted.
                            rowToSelect = smartGrid1.GetAdjacentRow(topTrip, false);
                        }

                        //Next trip after top trip
                        if ((rowToSelect == null) || (selectedTrips.Contains(rowToSelect)))
                        {
                            rowToSelect = smartGrid1.GetAdjacentRow(topTrip, true);
                        }

                        // Previous trip after bottom trip
                        if ((rowToSelect == null) || (selectedTrips.Contains(rowToSelect)))
                        {
                            rowToSelect = smartGrid1.GetAdjacentRow(bottomTrip, false);
                        }

                        // Next trip after bottom trip
                        if ((rowToSelect == null) || (selectedTrips.Contains(rowToSelect)))
                        {
                            rowToSelect = smartGrid1.GetAdjacentRow(bottomTrip, true);
                        }

                        // Each trip is deleted separately. A failed trip stays in Trips and in the
                        // grid, and its error is collected instead of stopping the loop.
                        foreach (Trip trip in selectedTrips)
                        {
                            try
                            {
                                // Delete from database
                                trip.Delete();
                                // Remove the existing entry
                                Trips.Remove(trip);
                                smartGrid1.RemoveRow(trip);
                            }
                            catch (Exception ex2)
                            {
                                // One line per failure: the local start time as yyyy-MM-dd HH:mm,
                                // the start description in brackets, then the exception message.
                                sbError.AppendLine($"{trip.StartDateLocal.ToString("yyyy-MM-dd HH:mm")} ({trip.StartDescription}) - {ex2.Message}");
                            }
                        }
                        if (sbError.Length > 0)
                        {
                            // All collected failures are shown together in one message after the
                            // loop.
                            WinUtil.ShowErrorMessage(this, "Errors were encountered.  The error messages are as follows..." + Environment.NewLine + Environment.NewLine + sbError.ToString().Trim(), "Delete Errors...");
                        }

                        // Restore selection for next trip after deleted selection
                        smartGrid1.SelectRow(rowToSelect);
                        RefreshDateSelector();
                    }
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Deleting Trip Data...");
            }
        }

        /// <summary>
        /// Copies the earlier program's *.LLB database files into the backup folder and also into a
        /// local cache folder. MustFindPreviousInstallation controls whether the user is asked to
        /// locate the old folder and told when nothing new was copied. It returns true whenever old
        /// databases were found and processed, even if none were copied.
        /// </summary>
        private bool PerformV1DatabaseBackup(bool MustFindPreviousInstallation)
        {
            // First, make sure that the old software is not running...
            try
            {
                // Any running process with this name stops the backup.
                if (Process.GetProcessesByName("DraveTor").Length > 0)
                {
                    this.HideWaitScreen();
                    WinUtil.ShowErrorMessage(this, "The previous version of Little Logbook is still running.  Please exit the old verion of Little Logbook first.", "Database Backup Error...");
                    return false;
                }
            }
            catch
            {
                // If the processes cannot be listed, the user is only warned and the backup goes
                // on.
                this.HideWaitScreen();
                WinUtil.ShowWarningMessage(this, "JUST A NOTE: Before using this functionality, please ensure that any previous version of Little Logbook is NOT running.\r\n\r\n(You are seeing this message because it was not possible to perform an automated check - probably due to restricted access to your running processes.)", "Previous Version Instance Check...");
                this.ShowWaitScreen("Finding version 1 data...");
            }

            // First check that the backup folder is valid...
            string backupFolder = (Program.ApplicationSettings.BackupLocation??"").Trim();
            // An invalid backup folder can be fixed here by picking one. The choice is saved to
            // the settings at once.
            if ((backupFolder.Length == 0) || (!Directory.Exists(backupFolder)))
            {
                this.HideWaitScreen();
                if (WinUtil.ShowQuestionMessage(this, "The backup path is not set or does not exist.  Would you like to set a backup path now?", "Invalid Backup Path...") == DialogResult.Yes)
                {
                    // A SaveFileDialog stands in for a folder picker, as explained below.
                    SaveFileDialog dlg = new SaveFileDialog();
                    dlg.CheckFileExists = false;
                    dlg.FileName = "Select backup folder...";
                    dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // A SaveFileDialog is used as a folder picker. The placeholder file name is
                        // dropped, so only the folder is kept.
                        backupFolder = Path.GetDirectoryName(dlg.FileName);
                        if (!backupFolder.EndsWith("\\"))
                        {
                            backupFolder += "\\";
                        }
                        Program.ApplicationSettings.BackupLocation = backupFolder;
                        Program.ApplicationSettings.Save();
                    }
                    else
                    {
                        // Declining either question sets backupFolder to null, which cancels the
                        // backup below.
                        backupFolder = null;
                    }
                }
                else
                {
                    backupFolder = null;
                }
            }
            if (backupFolder == null)
            {
                this.HideWaitScreen();
                WinUtil.ShowInformationMessage(this, "The backup was cancelled because a target backup path was not set.", "Backup Cancelled...");
                return false;
            }

            // Find version 1 data
            this.ShowWaitScreen("Finding version 1 data...");
            // Paths are stored with a trailing backslash so file names can be appended directly
            // and so the folder comparison below matches.
            if (!backupFolder.EndsWith("\\"))
            {
                backupFolder += "\\";
            }

            string v1InstallationFolder = DiscoverV1InstallationFolder();

            // Get a list of all the databases...
            string[] v1Databases = null;
            if (!string.IsNullOrEmpty(v1InstallationFolder) && Directory.Exists(v1InstallationFolder))
            {
                // Only files matching *.LLB directly in the folder are collected. Subfolders are
                // not searched.
                v1Databases = Directory.GetFiles(v1InstallationFolder, "*.LLB");
            }
            if ((v1Databases == null) || (v1Databases.Length == 0))
            {
                // When automatic discovery finds nothing, the user is asked for the folder only if
                // MustFindPreviousInstallation is set. Otherwise the backup is skipped.
                if (MustFindPreviousInstallation)
                {
                    this.HideWaitScreen();
                    if (WinUtil.ShowQuestionMessage(this, "The previous installation path could not be automatically detected.  Would you like to select the folder yourself?", "Automatic Detection Failed...") == DialogResult.Yes)
                    {
                        SaveFileDialog dlg = new SaveFileDialog()
                        {
                            CheckFileExists = false,
                            FileName = "Select backup folder...",
                            InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                        };
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            v1InstallationFolder = Path.GetDirectoryName(dlg.FileName);
                            if (!v1InstallationFolder.EndsWith("\\"))
                            {
                                v1InstallationFolder += "\\";
                            }
                        }
                        else
                        {
                            v1InstallationFolder = null;
                        }
                    }
                    else
                    {
                        v1InstallationFolder = null;
                    }
                    this.ShowWaitScreen("Finding version 1 data...");
                }
                else
                {
                    v1InstallationFolder = null;
                }

                if (v1InstallationFolder == null)
                {
                    this.HideWaitScreen();
                    WinUtil.ShowInformationMessage(this, "The backup was skipped because the previous installation path could not be found.", "Backup Skipped...");
                    return false;
                }
                // Reading from and writing to the same folder is refused. The check is
                // case-insensitive and runs only on this fallback path.
                if (v1InstallationFolder.Equals(backupFolder, StringComparison.InvariantCultureIgnoreCase))
                {
                    this.HideWaitScreen();
                    WinUtil.ShowErrorMessage(this, "The backup folder and the previous installation folder may not be the same.", "Backup Skipped...");
                    return false;
                }
                if (!string.IsNullOrEmpty(v1InstallationFolder) && Directory.Exists(v1InstallationFolder))
                {
                    // The chosen folder is searched again. If it holds no *.LLB files, the later
                    // check returns false without a message.
                    v1Databases = Directory.GetFiles(v1InstallationFolder, "*.LLB");
                }
            }

            string filename = null;
            int results = 0;
            
            try
            {
                // All file work below is inside a try that catches only
                // UnauthorizedAccessException. Other exceptions go on to the caller.
                if ((v1Databases != null) && (v1Databases.Length > 0))
                {
                    // The cache folder is "v1Databases" under the application data folder, and it
                    // is created if missing.
                    string cachedV1VehicleBackupFolder = Program.ApplicationDataFolder;
                    if (!cachedV1VehicleBackupFolder.EndsWith("\\"))
                    {
                        cachedV1VehicleBackupFolder += "\\";
                    }
                    cachedV1VehicleBackupFolder += "v1Databases\\";

                    if (!Directory.Exists(cachedV1VehicleBackupFolder))
                    {
                        Directory.CreateDirectory(cachedV1VehicleBackupFolder);
                    }

                    foreach (string originalFilename in v1Databases)
                    {
                        this.ShowWaitScreen("Backing Up Data From Version 1");
                        Application.DoEvents();
                        filename = Path.GetFileName(originalFilename);
                        // A file named EMPTY.LLB, in any case, is never copied.
                        if (!"EMPTY.LLB".Equals(filename, StringComparison.InvariantCultureIgnoreCase))
                        {
                            string targetFilename = backupFolder + filename;
                            bool doCopy = true;
                            string sourceFile = originalFilename;
                            // Display name for messages: the upper-cased file name with ".LLB"
                            // removed. For example, "car1.llb" gives "CAR1".
                            string msg = filename.ToUpper()
                                                  .Replace(".LLB", "")
                                                  .Trim();
                            if (File.Exists(originalFilename))
                            {
                                // Copy the LLB to temp to avoid outstanding locks and concurrent access
                                // issues where any kind of connection to the original file still exists
                                // in Windows.
                                sourceFile = Path.GetTempFileName();
                                // Later steps read from the temp copy, not from the original file.
                                File.Copy(originalFilename, sourceFile, true);

                                FileInfo orgInfo = new FileInfo(sourceFile);
                                // With no existing backup, doCopy stays true. With one, the user
                                // is asked only when the temp copy's last write time is newer, and
                                // an older or equal copy is skipped without asking.
                                if (File.Exists(targetFilename))
                                {
                                    // Check if the backup file is newer (if so, then prompt user to overwrite...)
                                    FileInfo dstInfo = new FileInfo(targetFilename);
                                    if (orgInfo.LastWriteTime > dstInfo.LastWriteTime)
                                    {
                                        StringBuilder overwriteMsg = new StringBuilder();
                                        overwriteMsg.AppendLine($"\"{msg}\" has previously been backed up.");
                                        overwriteMsg.AppendLine("");
                                        if (orgInfo.LastWriteTime > dstInfo.LastWriteTime)
                                        {
                                            overwriteMsg.AppendLine($"This back up was modified on {orgInfo.LastWriteTime.ToString("yyyy-MM-dd HH:mm")}");
                                            overwriteMsg.AppendLine($"The previous back up was modified on {dstInfo.LastWriteTime.ToString("yyyy-MM-dd HH:mm")}");
                                        }
                                        overwriteMsg.AppendLine("");
                                        overwriteMsg.AppendLine("Would you like to overwrite?");
                                        this.HideWaitScreen();
                                        // Answering No keeps the existing backup file.
                                        if (WinUtil.ShowQuestionMessage(this, overwriteMsg.ToString(), "Confirm Overwrite Existing Backup...") == DialogResult.No)
                                        {
                                            doCopy = false;
                                        }
                                        this.ShowWaitScreen("Finding version 1 data...");
                                    }
                                    else
                                    {
                                        doCopy = false;
                                    }
                                }
                                // Perform the copy if it was found that one needs to happen
                                if (doCopy)
                                {
                                    File.Copy(sourceFile, targetFilename, true);
                                    // results counts only files written to the backup folder.
                                    // Cache copies are not counted.
                                    results++;
                                }

                                // Copy the database to the cached database folder to be used later for importing
                                // an entire vehicle database
                                string cachedTargetFilename = cachedV1VehicleBackupFolder + filename;
                                try
                                {
                                    // The cache copy is refreshed whenever a backup copy was made,
                                    // or created when the cache has no copy yet.
                                    if ((doCopy) || (!File.Exists(cachedTargetFilename)))
                                    {
                                        File.Copy(sourceFile, cachedTargetFilename, true);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failed cache copy is reported but does not stop the loop
                                    // or change the result.
                                    this.HideWaitScreen();
                                    WinUtil.ShowErrorMessage(this,
                                        $"Cached vehicle import database copy failed for vehicle '{msg}'."+Environment.NewLine+
                                        $"Although your version 1 vehicle database backup for {msg}' was successful, the silent backup was not.  This is OK and safe to ignore if you have no intention of importing this vehicle's data.  It may well be that this application has insufficient rights to it's own installation folder, or if there is a file that already exists then it may already be in use.",
                                        ex,
                                        "Cached Import Vehicle Backup Error...");
                                    this.ShowWaitScreen("Finding version 1 data...");
                                }
                            }
                        }
                    }
                    // Wording follows the count. For example, three files with one EMPTY.LLB and
                    // one skipped as not newer give results 1 and "1 database was".
                    if (results > 0)
                    {
                        string strDatabases = "database was";
                        if (results > 1)
                        {
                            strDatabases = "databases were";
                        }
                        this.HideWaitScreen();
                        WinUtil.ShowInformationMessage(this, "The backup was successful.  " + results.ToString() + " " + strDatabases + " backed-up to '" + backupFolder + "'", "Backup Successful...");
                    }
                    else
                    {
                        // When nothing new was copied, the user is only told so if
                        // MustFindPreviousInstallation is set.
                        if (MustFindPreviousInstallation)
                        {
                            this.HideWaitScreen();
                            WinUtil.ShowInformationMessage(this, "There were no new databases that were backed up to '" + backupFolder + "'", "Database Backup...");
                        }
                    }
                    return true;
                }
                // Reached when no old databases were found at all.
                return false;
            }
            catch (UnauthorizedAccessException ex)
            {
                this.HideWaitScreen();
                // filename holds the file being handled when the error occurred, or null if it
                // happened before the loop.
                WinUtil.ShowErrorMessage(this, "An error has occured while backing up the database '" + filename + "' to the folder '" + backupFolder + "'", ex, "Data Import Error...");
                return false;
            }
        }
        /// <summary>
        /// Finds the old installation folder. It tries the registry first, then the 32-bit Program
        /// Files path, then the plain Program Files path, and returns null if the chosen folder
        /// does not exist.
        /// </summary>
        private string DiscoverV1InstallationFolder()
        {
            string folder = GetV1InstallationFolderFromRegistry();
            if (string.IsNullOrEmpty(folder))
            {
                folder = @"C:\Program Files (x86)\Little LogBook";
                // The second default path is used only when the first does not exist. If neither
                // exists, the check below returns null.
                if (!Directory.Exists(folder))
                {
                    folder = @"C:\Program Files\Little LogBook";
                }
            }
            if (Directory.Exists(folder))
            {
                return folder;
            }
            return null;
        }

        /// <summary>
        /// Reads the InstallLocation value from the old program's uninstall key under
        /// HKEY_LOCAL_MACHINE. It returns the path only when it names an existing folder.
        /// </summary>
        private string GetV1InstallationFolderFromRegistry()
        {
            string setupFolderPath = null;
            string key = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\658A8911-B238-4902-8CAB-D30AFD5BADAD_is1";
            RegistryKey regKey = null;
            try
            {
                // Failures while opening the key are ignored, and a missing key leaves regKey
                // null.
                regKey = Registry.LocalMachine.OpenSubKey(key);
            }
            catch
            {
            }
            if (regKey != null)
            {
                // Appending "" turns a missing value into an empty string, so the Trim call is
                // safe. A blank result then becomes null.
                setupFolderPath = (regKey.GetValue("InstallLocation") + "").Trim();
                if (setupFolderPath.Length == 0)
                {
                    setupFolderPath = null;
                }
            }
            if (!string.IsNullOrEmpty(setupFolderPath))
            {
                if (Directory.Exists(setupFolderPath))
                {
                    return setupFolderPath;
                }
            }
            return null;
        }
        #endregion

        #region . Events .
        /// <summary>
        /// Opens the mileage cost editor centred on this form. Device detection is on hold while it
        /// is open, and the finally clears the hold even if the editor throws.
        /// </summary>
        private void btnRibbonCostCaptureMileage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Program.DeviceHoldDetection = true;

                form_VehicleCostEditor frm = new form_VehicleCostEditor(EnumVehicleCostTypes.Mileage)
                {
                    StartPosition = FormStartPosition.CenterParent
                };
                frm.ShowDialog(this);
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

        /// <summary>
        /// Same mileage cost editor, reached from the reports ribbon, with the same detection hold
        /// and release.
        /// </summary>
        private void btnRibbonReportsCostCaptureMileage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Program.DeviceHoldDetection = true;

                form_VehicleCostEditor frm = new form_VehicleCostEditor(EnumVehicleCostTypes.Mileage)
                {
                    StartPosition = FormStartPosition.CenterParent
                };
                frm.ShowDialog(this);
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
        #endregion
    }
}
