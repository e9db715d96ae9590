/*
 * Recomputes the enabled, visible, pressed and caption state of the main form's ribbon buttons,
 * page groups, backstage items and trip context-menu items from global program state (settings,
 * remote and support-desk config, the loaded device and the plugged-in stick), the trip grid
 * selection and the loaded trips. SetScreen is the broad pass. SetDeviceScreen refines the
 * device-related controls by whether a stick is present and whether its serial matches the shown
 * vehicle. Both write the deregister, select-vehicle and close-vehicle buttons with different
 * formulas, so whichever runs last decides their state. RefreshDateSelector rebuilds the
 * year/month navigator from Trips, then reloads the financial-year report buttons and the
 * odometer.
 */
using System;

using System.Drawing;

using System.Data;
using System.Linq;

using System.Management;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;

using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using NLog;

using DraveTor.Sentient;
using DraveTor.BusinessObjects;
using DraveTor.BusinessObjects.Base;
using DraveTor.UI.Controls;
using DraveTor.UI.Classes;
using DraveTor.UI.Reports.Classes;
using DraveTor.PreviousObjects;

using DraveTor.UI.Resources;
using DraveTor.Utilities;

using Program = DraveTor.UI.Program;
using DevExpress.XtraReports.UI;
using DevExpress.Pdf;

namespace DraveTor.UI.Forms
{
    public partial class form_Main : ApplicationForm
    {
        // Common sections

        internal void SetScreen()
        {
            // Missing settings become empty strings, so the Length checks below treat null, empty
            // and whitespace-only paths as absent without touching the file system.
            string backupLocation = (Program.ApplicationSettings.BackupLocation ?? "").Trim();
            string alternativeReportsLocation = (Program.UserSettings?.AlternativeReportsFolder ?? "").Trim();
            string defaultReportsLocation = (Program.UserSettings?.ReportsFolder ?? "").Trim();

            bool defaultLocationExists = defaultReportsLocation.Length > 0 && System.IO.Directory.Exists(defaultReportsLocation);
            bool alternativeLocationExists = alternativeReportsLocation.Length > 0 && System.IO.Directory.Exists(alternativeReportsLocation);
            bool backupLocationExists = backupLocation.Length > 0 && System.IO.Directory.Exists(backupLocation);

            btnRibbonDatabaseAutobackupSchedule.Enabled = backupLocationExists;
            // The toggle shows pressed only when auto backup is switched on and the folder exists,
            // so a configured but deleted folder shows Off.
            btnRibbonDatabaseAutobackupSchedule.Down = Program.ApplicationSettings.BackupAuto && backupLocationExists;
            btnRibbonToggleDebugMode.Down = Program.DebugUser;

            // Without remote config the cloud groups and the support-desk button are hidden, but
            // the Enabled state of the cloud buttons is left as it was.
            if (Program.RemoteConfig != null)
            {
                rpgCloud.Visible = Program.RemoteConfig.CloudStorageConfiguration.ButtonsVisible;
                rpgDeviceCloud.Visible = Program.RemoteConfig.CloudStorageConfiguration.ButtonsVisible;
                rpgVehicleCloud.Visible = Program.RemoteConfig.CloudStorageConfiguration.ButtonsVisible;
                rpgTripsCloud.Visible = Program.RemoteConfig.CloudStorageConfiguration.ButtonsVisible;
                rpgPreferencesCloud.Visible = Program.RemoteConfig.CloudStorageConfiguration.ButtonsVisible;
                backstageSeperatorCloud.Visible = Program.RemoteConfig.CloudStorageConfiguration.ButtonsVisible;
                btnBackstageCloudBackup.Visible = Program.RemoteConfig.CloudStorageConfiguration.ButtonsVisible;
                btnBackstageCloudRestore.Visible = Program.RemoteConfig.CloudStorageConfiguration.ButtonsVisible;
                btnBackstageCloudWebsite.Visible = Program.RemoteConfig.CloudStorageConfiguration.ButtonsVisible;

                bool enabledTemp = Program.RemoteConfig.CloudStorageConfiguration.ButtonsEnabled;
                // Backup and restore use the same test. Both are disabled while either cloud
                // operation is running, so a backup cannot start during a restore or the other way
                // round. The website buttons ignore those flags.
                bool enableBackup = enabledTemp && !_isCloudBackupFacilityBackingUp && !_isCloudBackupFacilityRestoring;
                bool enableRestore = enabledTemp && !_isCloudBackupFacilityBackingUp && !_isCloudBackupFacilityRestoring;

                btnRibbonCloudBackup.Enabled = enableBackup;
                btnRibbonCloudRestore.Enabled = enableRestore;
                btnRibbonCloudWebsite.Enabled = Program.RemoteConfig.CloudStorageConfiguration.ButtonsEnabled;

                btnRibbonDeviceCloudBackup.Enabled = enableBackup;
                btnRibbonDeviceCloudRestore.Enabled = enableRestore;
                btnRibbonDeviceCloudWebsite.Enabled = Program.RemoteConfig.CloudStorageConfiguration.ButtonsEnabled;

                btnRibbonVehicleCloudBackup.Enabled = enableBackup;
                btnRibbonVehicleCloudRestore.Enabled = enableRestore;
                btnRibbonVehicleCloudWebsite.Enabled = Program.RemoteConfig.CloudStorageConfiguration.ButtonsEnabled;

                btnRibbonTripsCloudBackup.Enabled = enableBackup;
                btnRibbonTripsCloudRestore.Enabled = enableRestore;
                btnRibbonTripsCloudWebsite.Enabled = Program.RemoteConfig.CloudStorageConfiguration.ButtonsEnabled;

                btnRibbonPreferencesCloudBackup.Enabled = enableBackup;
                btnRibbonPreferencesCloudRestore.Enabled = enableRestore;
                btnRibbonPreferencesCloudWebsite.Enabled = Program.RemoteConfig.CloudStorageConfiguration.ButtonsEnabled;

                btnBackstageCloudBackup.Enabled = enableBackup;
                btnBackstageCloudRestore.Enabled = enableRestore;
                btnBackstageCloudWebsite.Enabled = Program.RemoteConfig.CloudStorageConfiguration.ButtonsEnabled;

                // Support DESK
                btnRibbonRequestSupport.Enabled = Program.SupportDeskConfig.Enabled;
                // SupportDeskConfig is read only in this branch, when remote config is present.
                btnRibbonRequestSupport.Visibility = Program.SupportDeskConfig.Enabled? BarItemVisibility.Always : BarItemVisibility.Never;

            }
            else
            {
                rpgCloud.Visible = false;
                rpgDeviceCloud.Visible = false;
                rpgVehicleCloud.Visible = false;
                rpgTripsCloud.Visible = false;
                rpgPreferencesCloud.Visible = false;
                backstageSeperatorCloud.Visible = false;
                btnBackstageCloudBackup.Visible = false;
                btnBackstageCloudRestore.Visible = false;
                btnBackstageCloudWebsite.Visible = false;

                // Support DESK
                btnRibbonRequestSupport.Enabled = false;
                btnRibbonRequestSupport.Visibility = BarItemVisibility.Never;

            }

            btnRibbonAutoCheckForUpdates.Down = Program.ApplicationSettings.CheckForUpdatesOnStartup;

            btnRibbonTripsIncludeTimeZone.Down = Program.UserSettings?.IncludeTimeZone ?? false;
            btnRibbonPreferencesIncludeTimeZone.Down = Program.UserSettings?.IncludeTimeZone ?? false;

            // The report buttons need at least one usable reports folder. For example, a missing
            // default folder with an existing alternative folder still enables them, while each
            // open-folder button below needs its own folder.
            btnRibbonReportCustom.Enabled = defaultLocationExists || alternativeLocationExists;
            btnRibbonReportSummary.Enabled = defaultLocationExists || alternativeLocationExists;
            btnRibbonReportDetailed.Enabled = defaultLocationExists || alternativeLocationExists;
            btnRibbonReportDetailedLandscape.Enabled = defaultLocationExists || alternativeLocationExists;            
            btnRibbonVehicleCostReport.Enabled = defaultLocationExists || alternativeLocationExists;

            btnRibbonOpenDefaultReportLocation.Enabled = defaultLocationExists;
            btnRibbonOpenAlternativeReportLocation.Enabled = alternativeLocationExists;
            
            
            // Trip Items related
            var selectedTrips = smartGrid1.GetSelectedRows().Cast<Trip>().ToArray();
            // Despite its name, enableTripItem is true only when nothing is selected. It is used
            // negated further down to show the apply-names item once at least one trip is
            // selected.
            var enableTripItem = selectedTrips.Length == 0;
            var enableSingleItem = selectedTrips.Length == 1;
            // combineCanEnable starts true and becomes false as soon as any selected trip is
            // manual. So combining and splitting are offered only for non-manual selections.
            bool combineCanEnable = true;
            bool canEnableAllocation = false;
            foreach (var trip in selectedTrips )
            {
                if (trip.IsManual)
                {
                    combineCanEnable = false;
                }
                else
                {
                    // The query runs over all of _trips, not over the loop's trip, so every
                    // non-manual selected trip assigns the same result. canEnableAllocation ends
                    // up true only when a non-manual trip is selected and _trips holds at least
                    // one trip the lambda accepts.
                    canEnableAllocation = _trips.Where(item =>
                    {
                        // A trip is rejected only when both tag ids are non-zero and both
                        // descriptions are non-blank and not "Unknown" in any letter case.
                        // Otherwise it counts as needing an automatic name. For example,
                        // StartTagId 0 is enough to count it.
                        if (item.StartTagId != 0 && (item.EndTagId != 0)
                            && !"Unknown".Equals(item.StartDescription, StringComparison.InvariantCultureIgnoreCase)
                            && !"Unknown".Equals(item.EndDescription, StringComparison.InvariantCultureIgnoreCase)
                            && (item.StartDescription ?? "").Trim().Length > 0
                            && (item.EndDescription ?? "").Trim().Length > 0)
                            return false;
                        return true;
                    }).FirstOrDefault() != null;
                }
            }

            // Adding a manual trip needs a loaded device and exactly one selected row, while
            // delete needs a device and one or more rows.
            btnRibbonAddManualTrip.Enabled = (Program.Device != null && smartGrid1.SelectedRowCount == 1);
            btnRibbonViewTrip.Enabled = smartGrid1.SelectedRowCount == 1;
            btnRibbonCombineTrips.Enabled = smartGrid1.SelectedRowCount > 1 && (Program.Device != null) && combineCanEnable;
            btnRibbonDeleteTrip.Enabled = (Program.Device != null && smartGrid1.SelectedRowCount > 0);
            btnRibbonSplitTrips.Enabled = Program.Device != null && enableSingleItem && combineCanEnable;
            // SetDeviceScreen later overwrites this button using the serial match instead of the
            // device's Closed flag.
            btnRibbonDeviceDeregister.Enabled = Program.Device != null && !Program.Device.Closed && Program.Stick != null && Program.Stick.IsPresent;
            btnRibbonDeviceReset.Enabled = Program.Stick != null && Program.Stick.IsPresent;
            btnRibbonDevicePasswordReset.Enabled = Program.Stick != null && Program.Stick.IsPresent;
            btnRibbonRememberMe.Enabled = Program.Device != null;
            btnRibbonReminderServiceInterval.Enabled = Program.Device != null;
            btnRibbonReminderLicenceRenewal.Enabled = Program.Device != null;
            btnRibbonReminderCustom.Enabled = Program.Device != null;
            btnRemindersList.Enabled = Program.Device != null;
            btnRibbonTripsSelectMonthDate.Enabled = Program.Device != null;
            btnRibbonTripsSelectDateRange.Enabled = Program.Device != null;
            btnRibbonDiagnostics.Enabled = Program.Device != null;
            btnRibbonSuggestionBox.Enabled = Program.Device != null;
            btnRibbonReseller.Enabled = Program.Device != null;
            // Synchronising needs both a loaded device and a present stick. Programming and
            // dumping need only the stick.
            btnRibbonSynchroniseDevice.Enabled = Program.Device != null && Program.Stick != null && Program.Stick.IsPresent;
            btnRibbonProgramDevice.Enabled = Program.Stick != null && Program.Stick.IsPresent;
            btnRibbonDeviceDump.Enabled = Program.Stick != null && Program.Stick.IsPresent;
            
            

            
            // Captions mirror the toggle state set above. A disabled Remember Me is also forced
            // up, so it cannot stay pressed while no device is loaded.
            if( btnRibbonRememberMe.Enabled)
            {
                if( btnRibbonRememberMe.Down)
                {
                    btnRibbonRememberMe.Caption = "Remember Me: On";
                }
                else
                {
                    btnRibbonRememberMe.Caption = "Remember Me: Off";
                }
            }
            else
            {
                btnRibbonRememberMe.Down = false;
                btnRibbonRememberMe.Caption = "Remember Me";
            }

            // This runs after Down was set from BackupAuto and the folder check, so the caption
            // reflects the same result.
            if( btnRibbonDatabaseAutobackupSchedule.Down)
            {
                btnRibbonDatabaseAutobackupSchedule.Caption = "Auto Backup Schedule: On";
            }
            else
            {
                btnRibbonDatabaseAutobackupSchedule.Caption = "Auto Backup Schedule: Off";
            }

            if (btnRibbonAutoCheckForUpdates.Down)
            {
                btnRibbonAutoCheckForUpdates.Caption = "Check for Updates: On";
            }
            else
            {
                btnRibbonAutoCheckForUpdates.Caption = "Check for Updates: Off";
            }

            pgCostCapture.Enabled = Program.Device != null;
            pgReportsCostCapture.Enabled = Program.Device != null;

            pgOdometer.Enabled = Program.Device != null;
            
            btnRibbonVehicleExport.Enabled = Program.Device != null;
            pgTripReports.Enabled = Program.Device != null;
            pgTrips.Enabled = Program.Device != null;
            pgGeoNames.Enabled = Program.Device != null;
            pgAutoMarkRules.Enabled = Program.Device != null;
            pgTripsGeoNames.Enabled = Program.Device != null;
            pgTripsAutoMarkRules.Enabled = Program.Device != null;

            rpPreferences.Visible = Program.Device != null;
            rpReports.Visible = Program.Device != null;

            // Close Vehicle
            btnRibbonDeviceCloseVehicle.Enabled = (Program.Stick == null || !Program.Stick.IsPresent) && Trips.Count > 0;
            btnRibbonVehicleCloseVehicle.Enabled = btnRibbonDeviceCloseVehicle.Enabled;
            btnRibbonTripsCloseVehicle.Enabled = btnRibbonDeviceCloseVehicle.Enabled;
            btnRibbonReportsCloseVehicle.Enabled = btnRibbonDeviceCloseVehicle.Enabled;

            // Select Vehicle
            btnRibbonTripsSelectVehicle.Enabled = (Program.Stick == null || !Program.Stick.IsPresent) && btnRibbonTripsSelectVehicle.ItemLinks.Count > 0;
            btnRibbonReportsSelectVehicle.Enabled = btnRibbonTripsSelectVehicle.Enabled;
            btnRibbonVehicleSelectVehicle.Enabled = btnRibbonTripsSelectVehicle.Enabled;
            btnRibbonDeviceSelectVehicle.Enabled = btnRibbonTripsSelectVehicle.Enabled;
            btnBackstageSelectVehicle.Enabled = btnRibbonTripsSelectVehicle.Enabled;
            // The personalise, split and KML items judge only the first selected trip, so a manual
            // trip later in a multi-selection does not hide them.
            var firstSelectedTrip = selectedTrips.FirstOrDefault();

            // Context Menu configurations

            businessToolStripMenuItem.Visible = Program.Device != null;
            privateToolStripMenuItem.Visible = Program.Device != null;
            otherToolStripMenuItem.Visible = Program.Device != null;
            addTripToolStripMenuItem.Visible = Program.Device != null;
            // Personalising start or end names is offered only for a recorded (non-manual) trip
            // while a device is loaded.
            personaliseStartLocationToolStripMenuItem.Visible = Program.Device != null
                && firstSelectedTrip != null && !firstSelectedTrip.IsManual;
            personaliseEndLocationToolStripMenuItem.Visible = Program.Device != null
                && firstSelectedTrip != null && !firstSelectedTrip.IsManual;

            combineToolStripMenuItem.Enabled = btnRibbonCombineTrips.Enabled;
            // Split uses the same test as the ribbon split button, but stays hidden when the first
            // selected trip is manual.
            splitToolStripMenuItem.Enabled = Program.Device != null && enableSingleItem && combineCanEnable;
            splitToolStripMenuItem.Visible = Program.Device != null 
                && firstSelectedTrip != null && !firstSelectedTrip.IsManual;

            exportToKMLToolStripMenuItem.Visible = firstSelectedTrip != null && !firstSelectedTrip.IsManual;

            deleteToolStripMenuItem.Visible = Program.Device != null;

            toolStripMenuItem2.Visible = Program.Device != null;
            toolStripMenuItem4.Visible = Program.Device != null;

            applyPersonalLocationNamesToolStripMenuItem.Visible = !enableTripItem;
            // Shown only when the allocation check inside the selection loop found a candidate.
            applyAutomaticNameToolStripMenuItem.Visible = canEnableAllocation;
        }

        /// <summary>
        /// DeviceUserData is read only when deviceVehicle is non-null. With no vehicle,
        /// deviceVehicleMatches stays false and every control gated on it is disabled.
        /// </summary>
        private void SetDeviceScreen(DraveTor.Device.UserData DeviceUserData, BusinessObjects.Device deviceVehicle)
        {
            // The backstage view is closed on the UI thread first, so the caller can run on
            // another thread for this step.
            Util.InvokeIfNecessary(this, delegate
            {
                ribbon.HideApplicationButtonContentControl();
            });

            bool gen3Device = false;
            bool stickPresent = false;
            bool deviceVehicleMatches = false;

            if (Program.Stick != null && Program.Stick.IsPresent)
            {
                stickPresent = true;
                // gen3Device is set from IsOldGenerationDevice and only when a stick is present.
                // It is used only to show the AGPS buttons.
                if (Program.Stick.IsOldGenerationDevice)
                {
                    gen3Device = true;
                }
            }

            if (deviceVehicle != null)
            {
                // A match means the plugged-in stick belongs to the vehicle being shown. Download,
                // clear, log, password change and deregistration all depend on it.
                deviceVehicleMatches = deviceVehicle.DeviceSerial == DeviceUserData.DeviceSerial;
            }

            // Only these backstage items are set through InvokeIfNecessary. The ribbon items after
            // this block are assigned on the calling thread.
            Util.InvokeIfNecessary(this, delegate
            {
                btnBackstageDeviceDownload.Enabled = stickPresent && deviceVehicleMatches;
                btnBackstageDeviceClear.Enabled = stickPresent && deviceVehicleMatches;
                btnBackstageSelectVehicle.Enabled = !stickPresent && btnRibbonTripsSelectVehicle.ItemLinks.Count > 0;
            });

            // AGPS is shown only when all three hold: stick present, generation flag set, and
            // serial match. The trips-tab copy follows it.
            btnRibbonAgps.Visibility = stickPresent && gen3Device && deviceVehicleMatches ? BarItemVisibility.Always : BarItemVisibility.Never;
            btnRibbonTripsAgps.Visibility = btnRibbonAgps.Visibility;

            pgDeviceLog.Enabled = stickPresent && deviceVehicleMatches;
            pgTripsDeviceLog.Enabled = pgDeviceLog.Enabled;


            // Registration tools need only a present stick, not a serial match, unlike the log
            // group above.
            pgDeviceRegistration.Enabled = stickPresent;

            btnRibbonDeviceDeregister.Enabled = stickPresent && deviceVehicleMatches;
            btnRibbonDeviceReset.Enabled = stickPresent;
            btnRibbonDevicePasswordReset.Enabled = stickPresent;
            btnRibbonChangePassword.Enabled = stickPresent && deviceVehicleMatches;
            btnTitleDeviceClear.Enabled = stickPresent && deviceVehicleMatches;
            btnTitleDeviceDownload.Enabled = stickPresent && deviceVehicleMatches;
            // Select Vehicle
            btnRibbonTripsSelectVehicle.Enabled = !stickPresent && btnRibbonTripsSelectVehicle.ItemLinks.Count > 0;
            btnRibbonDeviceSelectVehicle.Enabled = btnRibbonTripsSelectVehicle.Enabled;
            btnRibbonVehicleSelectVehicle.Enabled = btnRibbonTripsSelectVehicle.Enabled;
            btnRibbonReportsSelectVehicle.Enabled = btnRibbonTripsSelectVehicle.Enabled;

            // Close Vehicle
            btnRibbonDeviceCloseVehicle.Enabled = (Program.Stick == null || !Program.Stick.IsPresent) && Trips.Count > 0;
            btnRibbonVehicleCloseVehicle.Enabled = btnRibbonDeviceCloseVehicle.Enabled;
            btnRibbonTripsCloseVehicle.Enabled = btnRibbonDeviceCloseVehicle.Enabled;
            btnRibbonReportsCloseVehicle.Enabled = btnRibbonDeviceCloseVehicle.Enabled;

            // Import is gated exactly like vehicle selection, so it is unavailable while a stick
            // is present or no vehicles are listed.
            btnRibbonVehicleImport.Enabled = btnRibbonTripsSelectVehicle.Enabled;

        }

        public void RefreshDateSelector()
        {
            // Groups are cleared first and rebuilt on every call. With no trips the navigator
            // stays empty and the month/range buttons are left as they were.
            this.dateSelectorNavBar.Groups.Clear();

            if (Trips.Count > 0)
            {

                
                btnRibbonTripsSelectMonthDate.Enabled = true;
                btnRibbonTripsSelectDateRange.Enabled = true;
               

                // Select Year Grouping
                var yearGroups = Trips.OrderByDescending(item => item.StartDateLocal).GroupBy(tripItem => tripItem.StartDateLocal.ToString("yyyy")).Select(newGroup => newGroup);

                foreach (var yearItem in yearGroups)
                {
                    var yearGroup = new NavBarGroup();
                    var firstYearTrip = yearItem.First();
                    this.dateSelectorNavBar.Groups.Add(yearGroup);
                    // Year groups start collapsed. The caption combines the year with the header
                    // summary of all that year's trips.
                    yearGroup.Expanded = false;
                    yearGroup.Caption = $"{firstYearTrip.StartDateLocal.ToString("yyyy")} - ({TripManager.GetTripsHeaderString(yearItem.ToArray())})";


                    // Months keep the same newest-first order within the year. A "yyyy-MM" key
                    // such as "2024-01" is unique across years, not just within one.
                    var monthGroups = yearItem.GroupBy(monthGroupedItem => monthGroupedItem.StartDateLocal.ToString("yyyy-MM")).Select(newGroup => newGroup);

                    // The panel's Tag holds the key of the currently chosen month. Formatting
                    // through interpolation turns a null Tag into an empty string, which matches
                    // no month.
                    var selectedItemTag = $"{pnlTripsContainer.Tag}".Trim();

                    foreach (var monthItem in monthGroups)
                    {
                        NavBarItemLink monthItemLink = yearGroup.AddItem();
                        var firstMonthTrip = monthItem.First();
                        var monthTripsHeaderString = TripManager.GetTripsHeaderString(monthItem.ToArray());

                        // The month key is stored on the item so the click handler can tell which
                        // month was picked. The handler is attached to each freshly created item.
                        monthItemLink.Item.Tag = monthItem.Key;
                        monthItemLink.Item.Appearance.BackColor = Color.Black;
                        monthItemLink.Item.Appearance.ForeColor = Color.White;
                        monthItemLink.Item.Caption = $"{firstMonthTrip.StartDateLocal.ToString("MMM")} - ({monthTripsHeaderString})";
                        monthItemLink.Item.LinkClicked += TripDateRangeItem_LinkClicked;

                        // When the stored tag equals this month's key, the panel title is
                        // refreshed with the new summary. If no month matches, the title keeps its
                        // previous text.
                        if (selectedItemTag.Equals(monthItem.Key))
                        {
                            this.pnlTripsContainer.Text = $"Trips - {firstMonthTrip.StartDateLocal.ToString("MMMM yyyy")}: {monthTripsHeaderString}";
                        }
                    }
                }
            }


            // These refreshes run whether or not any trips exist, so report years and odometer
            // follow the current device even for an empty trip list.
            SharedLoadReportFinancialYearButtons();
            RefreshOdometer(Program.Device);
        }
    }
}
