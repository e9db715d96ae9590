/*
 * Handles the main form's ribbon, backstage and menu commands for user settings, cloud backup and
 * restore, preferences, device tools, diagnostics and help links. Many handlers open a modal
 * dialog or a URL and turn any exception into an error message box. Buttons on several ribbon tabs
 * and in the backstage view call the same shared helpers, so a command behaves the same whichever
 * tab raised it. The cloud path zips a copy of the database, makes sure a separate cloud helper
 * executable is running, and posts it a window message; the helper does the backup or restore work
 * itself. State is shared through static Program members such as Device, UserSettings, Stick and
 * RemoteConfig, which these handlers read and sometimes replace.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using ICSharpCode.SharpZipLib.Zip;
using DraveTor.BusinessObjects;
using DraveTor.Device;
using DraveTor.UI.Classes;
using DraveTor.Utilities;
using DraveTor.Windows.Forms;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace DraveTor.UI.Forms
{
    public partial class form_Main : ApplicationForm
    {
        /// <summary>
        /// Shows form_Facebook in Like mode as a modal dialog; its result is not read, so nothing
        /// on this form changes afterwards.
        /// </summary>
        private void SharedLikeApplication()
        {
            var form = new form_Facebook(EnumFacebookMode.Like);
            form.ShowDialog();
        }
        /// <summary>
        /// Lets the user pick a vehicle, then opens the settings admin form for that vehicle's user
        /// and redraws the screen only when the admin form returns OK. A cancelled selection, no
        /// selected device or no settings found each end the method without a message.
        /// </summary>
        private void btnRibbonUserSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var form = new form_VehicleSelect(true, false);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                DraveTor.BusinessObjects.Device selectedDevice = form.SelectedDevice;
                if (selectedDevice != null)
                {
                    // Settings are looked up by the device's UserId, not by the device itself.
                    UserSettings userSettings = UserSettings.GetSettings(selectedDevice.UserId);
                    if (userSettings != null)
                    {
                        // When the chosen settings are the ones already loaded, the live Program
                        // instance is edited instead of the loaded one, so changes show up at once
                        // wherever Program.UserSettings is read.
                        if (Program.UserSettings != null && Program.UserSettings.SettingId == userSettings.SettingId)
                        {
                            userSettings = Program.UserSettings;
                        }
                        // The same swap for the device: if the chosen device belongs to the
                        // current user, the admin form gets Program.Device. The check uses
                        // userSettings.UserId, which may by now be the Program instance from the
                        // step above.
                        if (Program.Device != null && Program.Device.UserId == userSettings.UserId)
                        {
                            selectedDevice = Program.Device;
                        }
                        var form2 = new form_UserSettingsAdmin(selectedDevice, userSettings);
                        if (form2.ShowDialog(this) == DialogResult.OK)
                        {
                            SetScreen();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Ribbon Exit uses the same path as the menu Exit item, so both close the form the same
        /// way.
        /// </summary>
        private void btnRibbonExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.exitToolStripMenuItem_Click(sender, e);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Abort is set before closing, so code that reads this form's DialogResult after it
            // closes can tell this exit path from an ordinary close.
            this.DialogResult = DialogResult.Abort;
            Close();
        }
        /// <summary>
        /// Opens the ribbon's application button content from a menu item, giving a second way into
        /// the same view.
        /// </summary>
        private void applicationButtonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ribbon.ShowApplicationButtonContentControl();
        }
        private void btnRibbonLocalisationSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var form = new form_LocalisationSettings();
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Localisation Settings Error...");
            }
        }
       
        private void btnTitleShare_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            SharedShareApplication();
        }

        private void btnTitleLike_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedLikeApplication();
        }
        private void btnRibbonEditTripCategory_ItemClick(object sender, ItemClickEventArgs e)
        {

        }
        /// <summary>
        /// Applies AutoMark rules to the selected grid rows that were not manually marked, after a
        /// confirmation, then saves and redraws only the affected rows.
        /// </summary>
        private void applyAutomaticRulesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Every selected row is cast to Trip; a row of another type throws and ends in the
                // catch below. Manual trips are removed so user choices are never overwritten.
                // Example: 5 selected trips with 2 marked manually gives a list of 3.
                List<Trip> list = ((from item in (from Trip item in smartGrid1.GetSelectedRows()
                                                  select item)
                                   where !item.IsManual
                                   select item)).ToList<Trip>();
                // An empty list short-circuits before the question, so selecting only manual trips
                // does nothing and shows no message.
                if (list.Count > 0 && WinUtil.ShowQuestionMessage(this, "This will apply your Automark™ rules to the trips that have not been manually marked as business or private and also have Personal Location Names (PLN) attributed to the start AND end of the selected trips." + Environment.NewLine + Environment.NewLine + "Are you sure that you would like to continue?", "Confirm Apply Automark™ Rules...") == DialogResult.Yes)
                {
                    ShowWaitScreen("Applying Automark™ Rules...");
                    // Needs a current Program.Device; without one the call throws and the catch
                    // shows the error.
                    AutoMark.ApplyAutoMark(list, Program.Device.DeviceId);
                    ShowWaitScreen("Saving Trips...");
                    // Trips are saved in one bulk update before the grid and date selector
                    // refresh, so the refreshed rows reflect what was stored.
                    Trip.BulkUpdate(list);
                    smartGrid1.RefreshRows(list);
                    RefreshDateSelector();
                    HideWaitScreen();
                }
            }
            catch (Exception exception)
            {
                // The success path's HideWaitScreen is skipped when an exception is thrown, so the
                // wait screen is hidden here before the error box appears.
                HideWaitScreen();
                WinUtil.ShowErrorMessage(this, exception, "Error Applying Automark™ Rules...");
            }
        }

        private void lblCurrentOdometer_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// A double-click on the odometer label acts like the sync odometer button, but only while
        /// a device is loaded.
        /// </summary>
        private void lblCurrentOdometer_ItemDoubleClick(object sender, ItemClickEventArgs e)
        {
            if (Program.Device != null)
            {
                this.btnRibbonSyncOdometer.PerformClick();
            }
        }
        private void btnRibbonOpenDatabaseInExplorer_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The /select switch opens the folder with the database file highlighted; the path
                // is quoted so spaces in it stay part of one argument.
                Process.Start("explorer.exe", "/select, \"" + DataHandler.DatabasePath + "\"");
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Opening Database Location...");
            }
        }
        private void btnRibbonHowToGuide_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var website = Program.RegionData.WebsiteUrl;
                // The guide address is built from the region's website host, so each region opens
                // its own copy.
                WinUtil.OpenUrl(string.Format("http://{0}/documents/How-To-Guide-Little-LogBook-Global.pdf", website));
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Opening Guide...");
            }
        }
        /// <summary>
        /// The Cloud backup, restore and website buttons on the ribbon tabs and in the backstage
        /// view each call one of the three shared cloud helpers below and add nothing of their own.
        /// </summary>
        private void btnRibbonCloudWebsite_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedCloudWebsite();
        }

        private void btnRibbonCloudBackup_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedCloudBackup();
        }

        private void btnRibbonCloudRestore_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedCloudRestore();
        }
        private void btnRibbonDeviceCloudBackup_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedCloudBackup();
        }

        private void btnRibbonDeviceCloudRestore_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedCloudRestore();
        }

        private void btnRibbonDeviceCloudWebsite_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedCloudWebsite();
        }
        private void btnRibbonVehicleCloudBackup_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedCloudBackup();
        }

        private void btnRibbonVehicleCloudRestore_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedCloudRestore();
        }

        private void btnRibbonVehicleCloudWebsite_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedCloudWebsite();
        }
        private void btnRibbonTripsCloudBackup_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedCloudBackup();
        }

        private void btnRibbonTripsCloudRestore_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedCloudRestore();
        }

        private void btnRibbonTripsCloudWebsite_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedCloudWebsite();
        }
        private void btnRibbonPreferencesCloudBackup_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedCloudBackup();
        }

        private void btnRibbonPreferencesCloudRestore_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedCloudRestore();
        }

        private void btnRibbonPreferencesCloudWebsite_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedCloudWebsite();
        }

        private void btnBackstageCloudBackup_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            SharedCloudBackup();
        }

        private void btnBackstageCloudRestore_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            SharedCloudRestore();
        }
        private void btnBackstageCloudWebsite_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            SharedCloudWebsite();
        }
        /// <summary>
        /// Prepares a zip of a database copy, makes sure the cloud helper process is running, then
        /// posts it the backup message. The method returns once the message is queued and does not
        /// wait for the backup to finish.
        /// </summary>
        private void SharedCloudBackup()
        {
            try
            {
                ShowWaitScreen("Preparing database for backup...");
                FastZip fastZip = new FastZip();
                // The zip goes into the data folder, while the temporary database copy goes into
                // the application data folder.
                var sourceZipPath = DataHandler.DataFolder + "llbarchive_backup.zip";
                var tempSourcePath = Program.ApplicationDataFolder + "llbTemp.s3db";
                // The size is read before copying and is used only for the progress text.
                var dbSize = new FileInfo(DataHandler.DatabasePath).Length;
                // A copy is zipped instead of the live database file, so the archive comes from a
                // single snapshot. Overwrite is on, so a leftover temp file from an earlier run is
                // replaced rather than causing an error.
                File.Copy(DataHandler.DatabasePath, tempSourcePath, true);
                ShowWaitScreen("Compressing " + Util.GetFileSizeText(dbSize) + " database...");
                // With recursion off and a file filter, only the temp copy at the top of the
                // application data folder goes into the archive, not the rest of that folder.
                fastZip.CreateZip(sourceZipPath, Program.ApplicationDataFolder, false, "llbTemp.s3db");
                ShowWaitScreen("Cleaning temporary files...");
                // The temp copy is removed once the zip exists; the zip itself stays in the data
                // folder.
                if (File.Exists(tempSourcePath))
                    File.Delete(tempSourcePath);
                // If the helper is not running, the first executable matching the pattern in the
                // data folder is started. If none is found, nothing is launched but the message is
                // still posted.
                if (!Program.IsCloudBackupApplicationRunning())
                {
                    ShowWaitScreen("Starting backup facility...");
                    var searchPattern = "DraveTor.Cloud.*.exe";
                    var cloudBackupApp = Directory.GetFiles(DataHandler.DataFolder, searchPattern).FirstOrDefault();
                    if (!string.IsNullOrEmpty(cloudBackupApp) && File.Exists(cloudBackupApp))
                    {
                        // Waits up to 5000 ms for the new process to become idle, then polls up to
                        // 5 more times at one-second intervals, pumping UI events so the wait
                        // screen keeps painting. The worst case is about 10 seconds before the
                        // message is sent anyway.
                        Process.Start(cloudBackupApp).WaitForInputIdle((int)TimeSpan.FromSeconds(5).TotalMilliseconds);
                        int waitAttempts = 0;
                        while (waitAttempts < 5 && !Program.IsCloudBackupApplicationRunning())
                        {
                            waitAttempts++;
                            Thread.Sleep(1000);
                            Application.DoEvents();
                        }
                    }
                }
                ShowWaitScreen("Issuing backup directive...");
                // PostMessage only queues the message, so errors inside the helper never reach
                // this catch. Backup and restore differ only in the value passed as the third
                // argument.
                Program.PostMessage((IntPtr)0xFFFF, Program.WM_LLB_MSG, new IntPtr(0xCDCE), new IntPtr(0xEFEF));
            }
            catch (Exception ex)
            {
                HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Database Backup Error...");
            }
            finally
            {
                // Runs on both success and failure, so the screen state is refreshed and the wait
                // screen is always hidden.
                SetScreen();
                HideWaitScreen();
            }
        }
        /// <summary>
        /// Restore prepares no local files: it only makes sure the helper is running and posts the
        /// restore message. What happens to the database after that is done outside this method.
        /// </summary>
        private void SharedCloudRestore()
        {
            try
            {
                ShowWaitScreen("Starting restore operations...");
                if (!Program.IsCloudBackupApplicationRunning())
                {
                    ShowWaitScreen("Starting backup facility...");
                    var searchPattern = "DraveTor.Cloud.*.exe";
                    var cloudBackupApp = Directory.GetFiles(DataHandler.DataFolder, searchPattern).FirstOrDefault();
                    if (!string.IsNullOrEmpty(cloudBackupApp) && File.Exists(cloudBackupApp))
                    {
                        // Same start-up wait as in backup: up to 5000 ms idle wait plus up to five
                        // one-second polls.
                        Process.Start(cloudBackupApp).WaitForInputIdle((int)TimeSpan.FromSeconds(5).TotalMilliseconds);
                        int waitAttempts = 0;
                        while (waitAttempts < 5 && !Program.IsCloudBackupApplicationRunning())
                        {
                            waitAttempts++;
                            Thread.Sleep(1000);
                            Application.DoEvents();
                        }
                    }
                }
                ShowWaitScreen("Issuing restore directive...");
                // Uses the same message and target as backup, with a different third argument
                // selecting restore.
                Program.PostMessage((IntPtr)0xFFFF, Program.WM_LLB_MSG, new IntPtr(0xCDD2), new IntPtr(0xEFEF));
            }
            catch (Exception ex)
            {
                HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Database Restore Error...");
            }
            finally
            {
                SetScreen();
                HideWaitScreen();
            }
        }

        /// <summary>
        /// Opens the cloud storage site from the remote configuration. A missing config, or an
        /// endpoint that is null or whitespace, does nothing and shows no message.
        /// </summary>
        private void SharedCloudWebsite()
        {
            try
            {
                if (Program.RemoteConfig != null)
                {
                    var url = (Program.RemoteConfig.CloudStorageConfiguration.DefaultEndpoint ?? "").Trim();
                    if (url.Length > 0)
                    {
                        // The endpoint is used as a format template whose {0} is replaced by the
                        // region's cloud storage host. For example, a template "{0}/login" with
                        // host "x" opens "x/login".
                        WinUtil.OpenUrl(string.Format(url, Program.RegionData.CloudStorageUrl));
                    }
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Opening Website...");
            }
        }

        private void btnRibbonDevicePasswordReset_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Both device reset forms receive the current Program.Stick connection, so they act on
            // whichever device is bound at that moment.
            var form = new form_DeviceResetPassword(Program.Stick);
            form.ShowDialog();
        }
        private void btnRibbonDeviceReset_ItemClick(object sender, ItemClickEventArgs e)
        {
            var form = new form_DeviceReset(Program.Stick);
            form.ShowDialog();
        }

        private void btnRibbonDiagnostics_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Opens the diagnostics screen with a null argument, the only call shown here.
                SharedShowDiagnosticsScreen(null);
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Opening Diagnostics...");
            }
        }

        /// <summary>
        /// Backs up the V1 database before offering an import, and reloads vehicles only when the
        /// import form returns OK.
        /// </summary>
        private void btnRibbonDeviceImportV1_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The button is disabled while this runs so a second click cannot start a second
                // backup. The finally block turns it back on on every path.
                this.btnRibbonDeviceImportV1.Enabled = false;
                ShowWaitScreen();
                // Pumps events so the wait screen paints before the blocking backup starts.
                Application.DoEvents();
                if (PerformV1DatabaseBackup(true))
                {
                    HideWaitScreen();
                    var form = new form_DataImport();
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        LoadVehiclesAsync(true);
                    }
                }
                // Covers the path where the backup returns false, which skips the earlier
                // HideWaitScreen.
                HideWaitScreen();
            }
            catch (Exception ex)
            {
                HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Error Importing V1 Vehicles...");
            }
            finally
            {
                this.btnRibbonDeviceImportV1.Enabled = true;
            }
        }

        private void btnRibbonRepairDatabase_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Raises the same corruption event the data layer uses, with empty arguments, so
            // whatever repair its subscribers perform runs on demand.
            DataHandler.OnDatabaseCorrupt(EventArgs.Empty);
        }
        /// <summary>
        /// Progress callback that shows the message and pumps events so the wait screen updates.
        /// The row counts are ignored and it always returns 0.
        /// </summary>
        private int RepairDatabaseStatusUpdate(string Message, long totalRowsCount, long totalRowsExportedCount)
        {
            ShowWaitScreen(Message);
            Application.DoEvents();
            return 0;
        }
        private void btnRibbonFormattingOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            var form = new form_FormattingOptions();
            form.ShowDialog();
        }
        private void btnRibbonShowVersions_ItemClick(object sender, ItemClickEventArgs e)
        {
            var form = new form_VersionDisplay(VersionControl.GetAll());
            form.ShowDialog();
        }
        private void btnRibbonPreferenceDistance_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var form = new form_DistanceUnitPreference();
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Distance Preference Error...");
            }
        }
        private void btnRibbonPreferenceTimeZone_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var form = new form_TimeZonePreference();
                // Displayed trip times depend on the time zone preference, so the grid rows are
                // redrawn only when the user confirms a change.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.smartGrid1.RefreshRows();
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Time Zone Preference Error...");
            }
        }
        private void btnRibbonPreferenceQuantity_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var form = new form_QuantityUnitPreference();
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Quantity Preference Error...");
            }
        }
        private void btnRibbonTripsIncludeTimeZone_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The trips tab and preferences tab toggles both call the shared helper with their own
            // Down state.
            SharedIncludeTimeZones(this.btnRibbonTripsIncludeTimeZone.Down);
        }
        private void btnRibbonPreferencesIncludeTimeZone_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedIncludeTimeZones(this.btnRibbonPreferencesIncludeTimeZone.Down);
        }

        /// <summary>
        /// Stores the include-time-zone choice and rebuilds the grid columns to match. It writes
        /// only when the value actually changes, which avoids a needless save and column rebuild.
        /// </summary>
        private void SharedIncludeTimeZones(bool Value)
        {
            try
            {
                if (Program.UserSettings != null && Program.UserSettings.IncludeTimeZone != Value)
                {
                    Program.UserSettings.IncludeTimeZone = Value;
                    Program.UserSettings.Update();
                    // The column rebuild is marshalled onto the UI thread when needed, because it
                    // changes the grid control.
                    Util.InvokeIfNecessary(this, () =>
                    {
                        TripManager.RefreshColumns(this.smartGrid1, Program.UserSettings.IncludeTimeZone, false);
                    });
                }
                // Runs even when nothing changed, so every toggle on every tab is brought back in
                // line with the stored setting.
                SetScreen();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Setting Value...");
            }
        }
        private void btnRibbonInstallationId_ItemClick(object sender, ItemClickEventArgs e)
        {
            var form = new form_InstallationDetails();
            form.ShowDialog();
        }
        private void btnRibbonSentient_ItemClick(object sender, ItemClickEventArgs e)
        {
            var form = new form_SentientViewer();
            form.ShowDialog();
        }
        /// <summary>
        /// Turns debug logging on or off based on the button's new Down state. A flag file in the
        /// application data folder persists the choice; only its presence is checked, and its text
        /// is a note for anyone who finds it.
        /// </summary>
        private void btnRibbonToggleDebugMode_ItemClick(object sender, ItemClickEventArgs e)
        {
            var debugFlagFile = Path.Combine(Program.ApplicationDataFolder, "userRequestedDebug.flag");
            if (this.btnRibbonToggleDebugMode.Down)
            {
                // Raises every logging rule to Debug before anything else, so the rest of this
                // handler is already logged at that level.
                Program.SetLogLevelForAllRules(LogLevel.Debug);
                if (!File.Exists(debugFlagFile))
                {
                    File.WriteAllText(debugFlagFile, "The presence of this file means that a user has placed this application into debug mode.  The file is here to provide the application with an early-access flag to indicate that it must go into debug mode.  Placing the debug flag into the database is too late and registry might not be accessible to the user.");
                }
                // The Down state is set again and events are pumped so the button is drawn pressed
                // before the modal message blocks.
                this.btnRibbonToggleDebugMode.Down = true;
                Application.DoEvents();
                WinUtil.ShowInformationMessage(this, "Debug mode has been turned on." + Environment.NewLine + Environment.NewLine + "WARNING: While passwords are never logged, it is possible that your name, email address and other sensitive data may be logged to the application log files." + Environment.NewLine + Environment.NewLine + "The log files will become large while debug mode is turned on; please switch debug mode off again when you have finished.", "Debug Mode On...");
            }
            else
            {
                // Turning off acts only when the flag file exists; otherwise the log level is left
                // as it is and no message appears.
                if (File.Exists(debugFlagFile))
                {
                    File.Delete(debugFlagFile);
                    Program.SetLogLevelForAllRules(LogLevel.Info);
                    this.btnRibbonToggleDebugMode.Down = false;
                    Application.DoEvents();
                    WinUtil.ShowInformationMessage(this, "Debug mode has been turned off.", "Debug Mode Off...");
                }
            }
            // Program.DebugUser follows the button state on every path, including the silent one
            // above.
            Program.DebugUser = this.btnRibbonToggleDebugMode.Down;
        }
        private void btnRibbonTimeZoneMapSelector_ItemClick(object sender, ItemClickEventArgs e)
        {
            var form = new form_TimeZoneMapSelector();
            form.ShowDialog();
        }

        private void btnRibbonReseller_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var website = Program.RegionData.WebsiteUrl;
                WinUtil.OpenUrl(string.Format("http://{0}/resellers.asp", website));
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Opening Website...");
            }
        }

        private void btnRibbonBuyDevice_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The store is read from the button's Tag. A missing store or an empty URL does
                // nothing.
                var store = this.btnRibbonBuyDevice.Tag as Storefront;
                if (store != null)
                {
                    if (!string.IsNullOrEmpty(store.Url))
                    {
                        WinUtil.OpenUrl(store.Url);
                    }
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Opening Store...");
            }
        }
        /// <summary>
        /// Opens an online help video page for this application version, using query parameters
        /// carried by the button's Tag. Without a resource or parameters it returns quietly.
        /// </summary>
        private void btnRibbonVideoLinks_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var resource = this.btnRibbonVideoLinks.Tag as OnlineResource;
                if (resource == null
                    || string.IsNullOrEmpty(resource.Parameters))
                    return;

                // The region's domain, the product version and the resource's raw parameter string
                // are combined into the query. Parameters are appended as given, so they must
                // already be in name=value form.
                WinUtil.OpenUrl(string.Format("https://{0}/llbgHelpFile.aspx?application=llbg&version={1}&{2}", DataHandler.RegionData.DomainName, Application.ProductVersion.ToString(), resource.Parameters));
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                // This handler logs the exception as well as showing it, unlike the other handlers
                // in this file.
                _logger.Error(ex);
                WinUtil.ShowErrorMessage(this, ex, "Error Opening Online Video Resource...");
            }
        }
        private void btnRibbonSuggestionBox_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                SharedShowSuggestionScreen();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Opening Suggestion Box...");
            }
        }
        private void btnRibbonRequestSupport_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedShowSupportDeskScreen();
        }
        private void btnRibbonPerformHourlyTasks_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedPerformTasks();
        }
        private void btnRibbonTestInternetGuide_ItemClick(object sender, ItemClickEventArgs e)
        {
            SharedShowTestInternetGuide();
        }
        /// <summary>
        /// Loads a trip binary file, runs it through the device download processing, and opens
        /// filtered and unfiltered results side by side for inspection.
        /// </summary>
        private void btnRibbonBinaryFileVisualise_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var openFile = new OpenFileDialog();
                var openFolder = DataHandler.DataFolder;
                openFile.Filter = "Trip Binary Data (*.dat)|*.dat";
                openFile.InitialDirectory = openFolder;
                if (openFile.ShowDialog() == DialogResult.OK)
                {
                    var stream = openFile.OpenFile();
                    // The whole file is read into memory in one call using the stream's length.
                    var fileBytes = new BinaryReader(stream).ReadBytes((int)stream.Length);
                    // The downloaded bytes are processed as a Tab3 buffer. The result is read from
                    // the form's trip arrays only when it returns OK.
                    var form = new form_DeviceDownload(EnumBufferType.Tab3, fileBytes, true, false);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        if (form.UnfilteredTrips == null || form.UnfilteredTrips.Length == 0)
                        {
                            WinUtil.ShowInformationMessage(this, "There were no UNFILTERED trips that could be derived from the binary data.", "Trip Processing Complete...");
                        }
                        else
                        {
                            var form1 = new form_TripVisualiser(form.UnfilteredTrips);
                            form1.Text = "Trip Administrator - Unfiltered Trips";
                            // Each visualiser is shown modelessly and owned by this form. Size and
                            // position are set after Show so they are applied to the visible
                            // window in its normal state.
                            form1.Show(this);
                            form1.WindowState = FormWindowState.Normal;
                            // Each window takes half the working-area width. On a 1920-pixel-wide
                            // area both are 960 wide; this unfiltered one starts at the area's X.
                            form1.Width = Screen.PrimaryScreen.WorkingArea.Width / 2;
                            form1.Top = 0;
                            form1.Left = Screen.PrimaryScreen.WorkingArea.X;
                        }
                        if (form.FilteredTrips == null || form.FilteredTrips.Length == 0)
                        {
                            WinUtil.ShowInformationMessage(this, "There were no FILTERED trips that could be derived from the binary data.", "Trip Processing Complete...");
                        }
                        else
                        {
                            var form2 = new form_TripVisualiser(form.FilteredTrips);
                            form2.Text = "Trip Administrator - Filtered Trips";
                            form2.Show(this);
                            form2.WindowState = FormWindowState.Normal;
                            form2.Width = Screen.PrimaryScreen.WorkingArea.Width / 2;
                            form2.Top = 0;
                            // The filtered window starts at half the working-area width, for
                            // example 960, so it sits to the right of the unfiltered one.
                            form2.Left = Screen.PrimaryScreen.WorkingArea.Width / 2;
                        }
                    }
                    else
                    {
                        // Any result other than OK from the download form counts as a cancel.
                        WinUtil.ShowInformationMessage(this, "The trip processing was cancelled", "Trip Processing Cancelled...");
                    }
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Importing Trip GeoPoints...");
            }
        }
        private void btnRibbonDeviceLogInterval_ItemClick(object sender, ItemClickEventArgs e)
        {
            var form = new form_DeviceLoggingIntervalOptions();
            form.ShowDialog();
        }
        /// <summary>
        /// Forces the device connection onto a COM port number typed by the user, replacing the
        /// current Program.Stick.
        /// </summary>
        private void btnRibbonConnectComPort_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Declared outside the try so the error message can name the port. It is still null if
            // the failure happens before the name is built, and the message then shows an empty
            // name.
            var comPortName = default(string);
            try
            {
                // Accepts 1 to 256 and offers the last number entered as the default. A cancelled
                // dialog returns no value and nothing changes.
                var portNumber = InputValue.Show("Enter COM Port Number:", "Force Connect COM Port...", false, 
                    1m, 256m, this.lastComPortNumber);
                if (portNumber.HasValue)
                {
                    this.lastComPortNumber = portNumber;
                    // The decimal is cast to int to build the port name. For example, 3 gives
                    // "COM3".
                    comPortName = string.Format("COM{0}", (int)portNumber.Value);

                    // Any existing connection is dropped first; the null-conditional call makes
                    // the case with no current stick a no-op.
                    Program.Stick?.Disconnect();
                    Program.Stick = new GT730New(comPortName);
                    // A new GT730New is created for the chosen port and bound. If binding throws,
                    // Program.Stick already holds the new object.
                    Program.Stick.BindComPort();
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Binding COM Port '" + comPortName + "'");
            }
        }
    }
}
