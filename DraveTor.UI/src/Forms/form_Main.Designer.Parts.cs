namespace DraveTor.UI.Forms
{
    public partial class form_Main
    {
        private void InitializeComponentPart2()
        {
            // Part 2: captions, ids and click handlers of the bar items, in ribbon item order (1 of 4).
            this.btnRibbonSplitTrips.Caption = "Split";
            this.btnRibbonSplitTrips.Id = 8;
            this.btnRibbonSplitTrips.Name = "btnRibbonSplitTrips";
            this.btnRibbonSplitTrips.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonSplitTrips_ItemClick);
            this.btnRibbonDeleteTrip.Caption = "Delete";
            this.btnRibbonDeleteTrip.Id = 9;
            this.btnRibbonDeleteTrip.Name = "btnRibbonDeleteTrip";
            this.btnRibbonDeleteTrip.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDeleteTrip_ItemClick);
            this.btnRibbonTripsSelectVehicle.Caption = "Select Vehicle";
            this.btnRibbonTripsSelectVehicle.Id = 10;
            this.btnRibbonTripsSelectVehicle.Name = "btnRibbonTripsSelectVehicle";
            this.btnRibbonSyncOdometer.Caption = "Sync Odometer";
            this.btnRibbonSyncOdometer.Id = 11;
            this.btnRibbonSyncOdometer.Name = "btnRibbonSyncOdometer";
            this.btnRibbonSyncOdometer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonSyncOdometer_ItemClick);
            this.btnRibbonReportCustom.Caption = "Custom Report";
            this.btnRibbonReportCustom.Id = 12;
            this.btnRibbonReportCustom.Name = "btnRibbonReportCustom";
            this.btnRibbonReportCustom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonReportCustom_ItemClick);
            this.btnRibbonPersonalLocationNameEdit.Caption = "Edit";
            this.btnRibbonPersonalLocationNameEdit.Id = 13;
            this.btnRibbonPersonalLocationNameEdit.Name = "btnRibbonPersonalLocationNameEdit";
            this.btnRibbonPersonalLocationNameEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonPersonalLocationNameEdit_ItemClick);
            this.btnRibbonPersonalLocationNameImport.Caption = "Import";
            this.btnRibbonPersonalLocationNameImport.Id = 14;
            this.btnRibbonPersonalLocationNameImport.Name = "btnRibbonPersonalLocationNameImport";
            this.btnRibbonPersonalLocationNameImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonPersonalLocationNameImport_ItemClick);
            this.btnRibbonDatabaseBackup.Caption = "Backup";
            this.btnRibbonDatabaseBackup.Id = 15;
            this.btnRibbonDatabaseBackup.Name = "btnRibbonDatabaseBackup";
            this.btnRibbonDatabaseBackup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDatabaseBackup_ItemClick);
            this.btnRibbonDatabaseRestore.Caption = "Restore";
            this.btnRibbonDatabaseRestore.Id = 16;
            this.btnRibbonDatabaseRestore.Name = "btnRibbonDatabaseRestore";
            this.btnRibbonDatabaseRestore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDatabaseRestore_ItemClick);
            this.btnRibbonHelpManual.Caption = "Manual";
            this.btnRibbonHelpManual.Id = 17;
            this.btnRibbonHelpManual.Name = "btnRibbonHelpManual";
            this.btnRibbonHelpManual.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonHelpManual_ItemClick);
            this.btnRibbonHelpWebsite.Caption = "Website";
            this.btnRibbonHelpWebsite.Id = 18;
            this.btnRibbonHelpWebsite.Name = "btnRibbonHelpWebsite";
            this.btnRibbonHelpWebsite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonHelpWebsite_ItemClick);
            this.btnRibbonViewTrip.Caption = "View Trip";
            this.btnRibbonViewTrip.Id = 19;
            this.btnRibbonViewTrip.Name = "btnRibbonViewTrip";
            this.btnRibbonViewTrip.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonViewTrip_ItemClick);
            this.btnTitleDeviceDownload.Caption = "Download";
            this.btnTitleDeviceDownload.Id = 20;
            this.btnTitleDeviceDownload.Name = "btnTitleDeviceDownload";
            this.btnTitleDeviceDownload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDeviceDownload_ItemClick);
            this.btnTitleDeviceClear.Caption = "Clear";
            this.btnTitleDeviceClear.Id = 21;
            this.btnTitleDeviceClear.Name = "btnTitleDeviceClear";
            this.btnTitleDeviceClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDeviceClear_ItemClick);
            this.btnTitleHelp.Caption = "Help";
            this.btnTitleHelp.Id = 22;
            this.btnTitleHelp.Name = "btnTitleHelp";
            this.btnTitleHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonHelpManual_ItemClick);
            this.btnTitleWebsite.Caption = "Website";
            this.btnTitleWebsite.Id = 23;
            this.btnTitleWebsite.Name = "btnTitleWebsite";
            this.btnTitleWebsite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonHelpWebsite_ItemClick);
            this.btnRibbonTripsSelectMonthDate.ActAsDropDown = true;
            this.btnRibbonTripsSelectMonthDate.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.btnRibbonTripsSelectMonthDate.Caption = "Select Month";
            this.btnRibbonTripsSelectMonthDate.DropDownControl = this.pnlDateSelectorPopupContainer;
            this.btnRibbonTripsSelectMonthDate.Id = 24;
            this.btnRibbonTripsSelectMonthDate.Name = "btnRibbonTripsSelectMonthDate";
            this.btnRibbonClearDatabasePassword.Caption = "Clear Database Password";
            this.btnRibbonClearDatabasePassword.Id = 25;
            this.btnRibbonClearDatabasePassword.Name = "btnRibbonClearDatabasePassword";
            this.btnRibbonClearDatabasePassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonClearDatabasePassword_ItemClick);
            this.btnRibbonReportPeriod.Caption = "Report Period";
            this.btnRibbonReportPeriod.Id = 26;
            this.btnRibbonReportPeriod.Name = "btnRibbonReportPeriod";
            this.btnRibbonReportPeriod.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonReportPeriod_ItemClick);
            this.btnRibbonMapProvider.Caption = "Map Provider";
            this.btnRibbonMapProvider.Id = 27;
            this.btnRibbonMapProvider.Name = "btnRibbonMapProvider";
            this.btnRibbonMapProvider.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonMapProvider_ItemClick);
            this.btnRibbonChangePassword.Caption = "Change Password";
            this.btnRibbonChangePassword.Id = 28;
            this.btnRibbonChangePassword.Name = "btnRibbonChangePassword";
            this.btnRibbonChangePassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonChangePassword_ItemClick);
            this.btnRibbonReportFolderDefaultLocation.Caption = "Default Folder";
            this.btnRibbonReportFolderDefaultLocation.Id = 29;
            this.btnRibbonReportFolderDefaultLocation.Name = "btnRibbonReportFolderDefaultLocation";
            this.btnRibbonReportFolderDefaultLocation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonReportFolderDefaultLocation_ItemClick);
            this.btnRibbonStopInterval.Caption = "Stop Interval";
            this.btnRibbonStopInterval.Id = 30;
            this.btnRibbonStopInterval.Name = "btnRibbonStopInterval";
            this.btnRibbonStopInterval.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonStopInterval_ItemClick);
            this.btnRibbonReminderServiceInterval.Caption = "Service Interval";
            this.btnRibbonReminderServiceInterval.Id = 31;
            this.btnRibbonReminderServiceInterval.Name = "btnRibbonReminderServiceInterval";
            this.btnRibbonReminderServiceInterval.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonReminderServiceInterval_ItemClick);
            this.btnRibbonCostCaptureMileage.Caption = "Mileage Costs";
            this.btnRibbonCostCaptureMileage.Id = 32;
            this.btnRibbonCostCaptureMileage.Name = "btnRibbonCostCaptureMileage";
            this.btnRibbonCostCaptureMileage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonCostCaptureMileage_ItemClick);
            this.btnRibbonDatabaseAutoBackupLocation.Caption = "Auto Backup Location";
            this.btnRibbonDatabaseAutoBackupLocation.Id = 33;
            this.btnRibbonDatabaseAutoBackupLocation.Name = "btnRibbonDatabaseAutoBackupLocation";
            this.btnRibbonDatabaseAutoBackupLocation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDatabaseAutoBackupLocation_ItemClick);
            this.btnRibbonDeviceRegister.Caption = "Register";
            this.btnRibbonDeviceRegister.Id = 34;
            this.btnRibbonDeviceRegister.Name = "btnRibbonDeviceRegister";
            this.btnRibbonDeviceRegister.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDeviceRegister_ItemClick);
            this.btnRibbonDeviceDeregister.Caption = "Deregister";
            this.btnRibbonDeviceDeregister.Id = 35;
            this.btnRibbonDeviceDeregister.Name = "btnRibbonDeviceDeregister";
            this.btnRibbonDeviceDeregister.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDeviceDeregister_ItemClick);
            this.btnRibbonDeviceRegisterReplacement.Caption = "Register Replacement";
            this.btnRibbonDeviceRegisterReplacement.Id = 36;
            this.btnRibbonDeviceRegisterReplacement.Name = "btnRibbonDeviceRegisterReplacement";
            this.btnRibbonDeviceRegisterReplacement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDeviceRegisterReplacement_ItemClick);
            this.btnRibbonTripsCloseVehicle.Caption = "Close Vehicle";
            this.btnRibbonTripsCloseVehicle.Id = 37;
            this.btnRibbonTripsCloseVehicle.Name = "btnRibbonTripsCloseVehicle";
            this.btnRibbonTripsCloseVehicle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonCloseVehicle_ItemClick);
            this.btnRibbonAutoMarkRuleEdit.Caption = "Edit";
            this.btnRibbonAutoMarkRuleEdit.Id = 38;
            this.btnRibbonAutoMarkRuleEdit.Name = "btnRibbonAutoMarkRuleEdit";
            this.btnRibbonAutoMarkRuleEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonAutoMarkRuleEdit_ItemClick);
            this.btnRibbonVehicleImport.Caption = "Import";
            this.btnRibbonVehicleImport.Id = 39;
            this.btnRibbonVehicleImport.Name = "btnRibbonVehicleImport";
            this.btnRibbonVehicleImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonVehicleImport_ItemClick);
            this.btnRibbonVehicleExport.Caption = "Export";
            this.btnRibbonVehicleExport.Id = 40;
            this.btnRibbonVehicleExport.Name = "btnRibbonVehicleExport";
            this.btnRibbonVehicleExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonVehicleExport_ItemClick);
            this.btnRibbonDatabaseAutobackupSchedule.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonDatabaseAutobackupSchedule.Caption = "Auto Backup Schedule";
            this.btnRibbonDatabaseAutobackupSchedule.Id = 41;
            this.btnRibbonDatabaseAutobackupSchedule.Name = "btnRibbonDatabaseAutobackupSchedule";
            this.btnRibbonDatabaseAutobackupSchedule.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDatabaseAutobackupSchedule_ItemClick);
            this.btnRibbonReportFolderAlternativeLocation.Caption = "Alternative Folder";
            this.btnRibbonReportFolderAlternativeLocation.Id = 42;
            this.btnRibbonReportFolderAlternativeLocation.Name = "btnRibbonReportFolderAlternativeLocation";
            this.btnRibbonReportFolderAlternativeLocation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonReportFolderAlternativeLocation_ItemClick);
            this.btnRibbonHelpCheckForUpdates.Caption = "Check for Updates";
            this.btnRibbonHelpCheckForUpdates.Id = 43;
            this.btnRibbonHelpCheckForUpdates.Name = "btnRibbonHelpCheckForUpdates";
            this.btnRibbonHelpCheckForUpdates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonHelpCheckForUpdates_ItemClick);
            this.btnRibbonHelpAbout.Caption = "About";
            this.btnRibbonHelpAbout.Id = 44;
            this.btnRibbonHelpAbout.Name = "btnRibbonHelpAbout";
            this.btnRibbonHelpAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonHelpAbout_ItemClick);
        }

        private void InitializeComponentPart3()
        {
            // Part 3: captions, ids and click handlers of the bar items, in ribbon item order (2 of 4).
            this.btnRibbonCostCaptureVehicle.Caption = "Vehicle Costs";
            this.btnRibbonCostCaptureVehicle.Id = 45;
            this.btnRibbonCostCaptureVehicle.Name = "btnRibbonCostCaptureVehicle";
            this.btnRibbonCostCaptureVehicle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonCostCaptureVehicle_ItemClick);
            this.btnRibbonSecurityQuestion.Caption = "Security Question";
            this.btnRibbonSecurityQuestion.Id = 46;
            this.btnRibbonSecurityQuestion.Name = "btnRibbonSecurityQuestion";
            this.btnRibbonSecurityQuestion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonSecurityQuestion_ItemClick);
            this.btnRibbonRecoveryEmail.Caption = "Recovery Email";
            this.btnRibbonRecoveryEmail.Id = 47;
            this.btnRibbonRecoveryEmail.Name = "btnRibbonRecoveryEmail";
            this.btnRibbonRecoveryEmail.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonRecoveryEmail_ItemClick);
            this.btnRibbonReminderLicenceRenewal.Caption = "Licence Renewal";
            this.btnRibbonReminderLicenceRenewal.Id = 48;
            this.btnRibbonReminderLicenceRenewal.Name = "btnRibbonReminderLicenceRenewal";
            this.btnRibbonReminderLicenceRenewal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonReminderLicenceRenewal_ItemClick);
            this.btnRibbonReminderCustom.Caption = "Custom";
            this.btnRibbonReminderCustom.Id = 49;
            this.btnRibbonReminderCustom.Name = "btnRibbonReminderCustom";
            this.btnRibbonReminderCustom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonReminderCustom_ItemClick);
            this.btnRibbonAutoMarkRuleImport.Caption = "Import";
            this.btnRibbonAutoMarkRuleImport.Id = 50;
            this.btnRibbonAutoMarkRuleImport.Name = "btnRibbonAutoMarkRuleImport";
            this.btnRibbonAutoMarkRuleImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonAutoMarkRuleImport_ItemClick);
            this.btnRibbonProxySettings.Caption = "Proxy Settings";
            this.btnRibbonProxySettings.Id = 51;
            this.btnRibbonProxySettings.Name = "btnRibbonProxySettings";
            this.btnRibbonProxySettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProxySettings_ItemClick);
            this.btnRibbonAgps.Caption = "AGPS";
            this.btnRibbonAgps.Id = 52;
            this.btnRibbonAgps.Name = "btnRibbonAgps";
            this.btnRibbonAgps.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnRibbonAgps.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonAgps_ItemClick);
            this.prgDeviceUsage.Caption = "Device Usage: ";
            this.prgDeviceUsage.Edit = this.repositoryItemProgressBar3;
            this.prgDeviceUsage.EditValue = 0;
            this.prgDeviceUsage.Id = 53;
            this.prgDeviceUsage.Name = "prgDeviceUsage";
            this.prgDeviceUsage.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnRibbonAddManualTrip.Caption = "Add Trip";
            this.btnRibbonAddManualTrip.Id = 54;
            this.btnRibbonAddManualTrip.Name = "btnRibbonAddManualTrip";
            this.btnRibbonAddManualTrip.GetItemData += new System.EventHandler(this.btnRibbonAddManualTrip_GetItemData);
            this.btnRibbonReportSummary.Caption = "Summary Report";
            this.btnRibbonReportSummary.Id = 55;
            this.btnRibbonReportSummary.Name = "btnRibbonReportSummary";
            this.btnRibbonReportDetailed.Caption = "Detailed Report";
            this.btnRibbonReportDetailed.Id = 56;
            this.btnRibbonReportDetailed.Name = "btnRibbonReportDetailed";
            this.btnRibbonRememberMe.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonRememberMe.Caption = "Remember Me";
            this.btnRibbonRememberMe.Id = 57;
            this.btnRibbonRememberMe.Name = "btnRibbonRememberMe";
            this.btnRibbonRememberMe.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonRememberMe_ItemClick);
            this.btnRibbonOpenDefaultReportLocation.Caption = "Open Default Folder";
            this.btnRibbonOpenDefaultReportLocation.Id = 58;
            this.btnRibbonOpenDefaultReportLocation.Name = "btnRibbonOpenDefaultReportLocation";
            this.btnRibbonOpenDefaultReportLocation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpenDefaultReportLocation_ItemClick);
            this.btnRibbonOpenAlternativeReportLocation.Caption = "Open Alternative Folder";
            this.btnRibbonOpenAlternativeReportLocation.Id = 59;
            this.btnRibbonOpenAlternativeReportLocation.Name = "btnRibbonOpenAlternativeReportLocation";
            this.btnRibbonOpenAlternativeReportLocation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpenAlternativeReportLocation_ItemClick);
            this.btnRemindersList.Caption = "Reminders";
            this.btnRemindersList.Id = 60;
            this.btnRemindersList.Name = "btnRemindersList";
            this.btnRibbonAutoCheckForUpdates.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonAutoCheckForUpdates.Caption = "Check for Updates";
            this.btnRibbonAutoCheckForUpdates.Id = 61;
            this.btnRibbonAutoCheckForUpdates.Name = "btnRibbonAutoCheckForUpdates";
            this.btnRibbonAutoCheckForUpdates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonAutoCheckForUpdates_ItemClick);
            this.btnRibbonReportsCloseVehicle.Caption = "Close Vehicle";
            this.btnRibbonReportsCloseVehicle.Id = 62;
            this.btnRibbonReportsCloseVehicle.Name = "btnRibbonReportsCloseVehicle";
            this.btnRibbonReportsCloseVehicle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonCloseVehicle_ItemClick);
            this.btnRibbonReportsSelectVehicle.Caption = "Select Vehicle";
            this.btnRibbonReportsSelectVehicle.Id = 63;
            this.btnRibbonReportsSelectVehicle.Name = "btnRibbonReportsSelectVehicle";
            this.btnRibbonVehicleSelectVehicle.Caption = "Select Vehicle";
            this.btnRibbonVehicleSelectVehicle.Id = 64;
            this.btnRibbonVehicleSelectVehicle.Name = "btnRibbonVehicleSelectVehicle";
            this.btnRibbonVehicleCloseVehicle.Caption = "Close Vehicle";
            this.btnRibbonVehicleCloseVehicle.Id = 65;
            this.btnRibbonVehicleCloseVehicle.Name = "btnRibbonVehicleCloseVehicle";
            this.btnRibbonVehicleCloseVehicle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonCloseVehicle_ItemClick);
            this.btnRibbonDeviceCloseVehicle.Caption = "Close Vehicle";
            this.btnRibbonDeviceCloseVehicle.Id = 66;
            this.btnRibbonDeviceCloseVehicle.Name = "btnRibbonDeviceCloseVehicle";
            this.btnRibbonDeviceCloseVehicle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonCloseVehicle_ItemClick);
            this.btnRibbonDeviceSelectVehicle.Caption = "Select Vehicle";
            this.btnRibbonDeviceSelectVehicle.Id = 67;
            this.btnRibbonDeviceSelectVehicle.Name = "btnRibbonDeviceSelectVehicle";
            this.btnTripsDeviceDownload.Caption = "Download";
            this.btnTripsDeviceDownload.Id = 68;
            this.btnTripsDeviceDownload.Name = "btnTripsDeviceDownload";
            this.btnTripsDeviceDownload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDeviceDownload_ItemClick);
            this.btnRibbonTripsDeviceClear.Caption = "Clear";
            this.btnRibbonTripsDeviceClear.Id = 69;
            this.btnRibbonTripsDeviceClear.Name = "btnRibbonTripsDeviceClear";
            this.btnRibbonTripsDeviceClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDeviceClear_ItemClick);
            this.btnRibbonTripsAgps.Caption = "AGPS";
            this.btnRibbonTripsAgps.Id = 70;
            this.btnRibbonTripsAgps.Name = "btnRibbonTripsAgps";
            this.btnRibbonTripsAgps.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnRibbonTripsAgps.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonAgps_ItemClick);
            this.btnRibbonTripsPersonalLocationNameEdit.Caption = "Edit";
            this.btnRibbonTripsPersonalLocationNameEdit.Id = 71;
            this.btnRibbonTripsPersonalLocationNameEdit.Name = "btnRibbonTripsPersonalLocationNameEdit";
            this.btnRibbonTripsPersonalLocationNameEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonPersonalLocationNameEdit_ItemClick);
            this.btnRibbonTripsAutoMarkRuleEdit.Caption = "Edit";
            this.btnRibbonTripsAutoMarkRuleEdit.Id = 72;
            this.btnRibbonTripsAutoMarkRuleEdit.Name = "btnRibbonTripsAutoMarkRuleEdit";
            this.btnRibbonTripsAutoMarkRuleEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonAutoMarkRuleEdit_ItemClick);
            this.btnRibbonMaximumDatabaseBackups.Caption = "Maximum Backups";
            this.btnRibbonMaximumDatabaseBackups.Id = 73;
            this.btnRibbonMaximumDatabaseBackups.Name = "btnRibbonMaximumDatabaseBackups";
            this.btnRibbonBinaryFile2Csv.Caption = "Binary File to CSV";
            this.btnRibbonBinaryFile2Csv.Id = 74;
            this.btnRibbonBinaryFile2Csv.Name = "btnRibbonBinaryFile2Csv";
            this.btnRibbonBinaryFileImport.Caption = "Import Binary File";
            this.btnRibbonBinaryFileImport.Id = 75;
            this.btnRibbonBinaryFileImport.Name = "btnRibbonBinaryFileImport";
            this.btnRibbonReportsCostCaptureMileage.Caption = "Mileage Costs";
            this.btnRibbonReportsCostCaptureMileage.Id = 76;
            this.btnRibbonReportsCostCaptureMileage.Name = "btnRibbonReportsCostCaptureMileage";
            this.btnRibbonReportsCostCaptureMileage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonReportsCostCaptureMileage_ItemClick);
            this.btnRibbonReportsReportPeriod.Caption = "Report Period";
            this.btnRibbonReportsReportPeriod.Id = 77;
            this.btnRibbonReportsReportPeriod.Name = "btnRibbonReportsReportPeriod";
            this.btnRibbonReportsReportPeriod.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonReportsReportPeriod_ItemClick);
            this.btnRibbonVehicleDetails.Caption = "Vehicle Details";
            this.btnRibbonVehicleDetails.Id = 78;
            this.btnRibbonVehicleDetails.Name = "btnRibbonVehicleDetails";
            this.btnRibbonVehicleDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonVehicleDetails_ItemClick);
            this.btnRibbonSynchroniseDevice.Caption = "Synchronise";
            this.btnRibbonSynchroniseDevice.Id = 79;
            this.btnRibbonSynchroniseDevice.Name = "btnRibbonSynchroniseDevice";
            this.btnRibbonSynchroniseDevice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonSynchroniseDevice_ItemClick);
            this.btnRibbonShrinkDatabase.Caption = "Shrink";
            this.btnRibbonShrinkDatabase.Id = 80;
            this.btnRibbonShrinkDatabase.Name = "btnRibbonShrinkDatabase";
            this.btnRibbonShrinkDatabase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonShrinkDatabase_ItemClick);
            this.btnRibbonVehiclePasswords.Caption = "Vehicle Passwords";
            this.btnRibbonVehiclePasswords.Id = 81;
            this.btnRibbonVehiclePasswords.Name = "btnRibbonVehiclePasswords";
            this.btnRibbonVehiclePasswords.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonVehiclePasswords_ItemClick);
        }

        private void InitializeComponentPart4()
        {
            // Part 4: captions, ids and click handlers of the bar items, in ribbon item order (3 of 4).
            this.btnRibbonTripsPersonalLocationNameImport.Caption = "Import";
            this.btnRibbonTripsPersonalLocationNameImport.Id = 82;
            this.btnRibbonTripsPersonalLocationNameImport.Name = "btnRibbonTripsPersonalLocationNameImport";
            this.btnRibbonTripsPersonalLocationNameImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonTripsPersonalLocationNameImport_ItemClick);
            this.btnRibbonTripsAdmin.Caption = "Trips";
            this.btnRibbonTripsAdmin.Id = 83;
            this.btnRibbonTripsAdmin.Name = "btnRibbonTripsAdmin";
            this.btnRibbonTripsAdmin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonTripsAdmin_ItemClick);
            this.btnRibbonOpenInstallationLocation.Caption = "Installation Folder";
            this.btnRibbonOpenInstallationLocation.Id = 84;
            this.btnRibbonOpenInstallationLocation.Name = "btnRibbonOpenInstallationLocation";
            this.btnRibbonOpenInstallationLocation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonOpenInstallationLocation_ItemClick);
            this.btnRibbonPersonalLocationNamesAdmin.Caption = "Personal Location Names";
            this.btnRibbonPersonalLocationNamesAdmin.Id = 85;
            this.btnRibbonPersonalLocationNamesAdmin.Name = "btnRibbonPersonalLocationNamesAdmin";
            this.btnRibbonPersonalLocationNamesAdmin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonPersonalLocationNamesAdmin_ItemClick);
            this.btnRibbonSelectPersonalLocationName.Caption = "Select";
            this.btnRibbonSelectPersonalLocationName.Id = 86;
            this.btnRibbonSelectPersonalLocationName.Name = "btnRibbonSelectPersonalLocationName";
            this.btnRibbonSelectPersonalLocationName.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonSelectPersonalLocationName_ItemClick);
            this.btnRibbonVehicleCostReport.Caption = "Vehicle Cost Report";
            this.btnRibbonVehicleCostReport.Id = 87;
            this.btnRibbonVehicleCostReport.Name = "btnRibbonVehicleCostReport";
            this.btnRibbonVehicleCostReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonVehicleCostReport_ItemClick);
            this.btnRibbonProgramDevice.Caption = "Program Device";
            this.btnRibbonProgramDevice.Id = 88;
            this.btnRibbonProgramDevice.Name = "btnRibbonProgramDevice";
            this.btnRibbonProgramDevice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProgramDevice_ItemClick);
            this.btnRibbonClearSelectedDatabasePassword.Caption = "Clear Selected Database Password";
            this.btnRibbonClearSelectedDatabasePassword.Id = 89;
            this.btnRibbonClearSelectedDatabasePassword.Name = "btnRibbonClearSelectedDatabasePassword";
            this.btnRibbonClearSelectedDatabasePassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonClearSelectedDatabasePassword_ItemClick);
            this.btnRibbonReportsCostCaptureVehicle.Caption = "Vehicle Costs";
            this.btnRibbonReportsCostCaptureVehicle.Id = 90;
            this.btnRibbonReportsCostCaptureVehicle.Name = "btnRibbonReportsCostCaptureVehicle";
            this.btnRibbonReportsCostCaptureVehicle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonReportsCostCaptureVehicle_ItemClick);
            this.btnRibbonTripsSelectDateRange.Caption = "Select Date Range";
            this.btnRibbonTripsSelectDateRange.Id = 91;
            this.btnRibbonTripsSelectDateRange.Name = "btnRibbonTripsSelectDateRange";
            this.btnRibbonTripsSelectDateRange.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonTripsSelectDateRange_ItemClick);
            this.btnRibbonTripToBinaryFile.Caption = "Trip to Binary File";
            this.btnRibbonTripToBinaryFile.Id = 92;
            this.btnRibbonTripToBinaryFile.Name = "btnRibbonTripToBinaryFile";
            this.btnRibbonDeviceDump.Caption = "Device Dump";
            this.btnRibbonDeviceDump.Id = 93;
            this.btnRibbonDeviceDump.Name = "btnRibbonDeviceDump";
            this.btnRibbonDeviceDump.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDeviceDump_ItemClick);
            this.btnRibbonUserSettings.Caption = "User Settings";
            this.btnRibbonUserSettings.Id = 94;
            this.btnRibbonUserSettings.Name = "btnRibbonUserSettings";
            this.btnRibbonUserSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonUserSettings_ItemClick);
            this.btnRibbonImportTripsFromAnotherDatabase.Caption = "Import Trips from Another Database";
            this.btnRibbonImportTripsFromAnotherDatabase.Id = 95;
            this.btnRibbonImportTripsFromAnotherDatabase.Name = "btnRibbonImportTripsFromAnotherDatabase";
            this.btnRibbonImportTripsFromAnotherDatabase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonImportTripsFromAnotherDatabase_ItemClick);
            this.btnRibbonTripsAutoMarkRuleImport.Caption = "Import";
            this.btnRibbonTripsAutoMarkRuleImport.Id = 96;
            this.btnRibbonTripsAutoMarkRuleImport.Name = "btnRibbonTripsAutoMarkRuleImport";
            this.btnRibbonTripsAutoMarkRuleImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonAutoMarkRuleImport_ItemClick);
            this.btnRibbonLocalisationSettings.Caption = "Localisation";
            this.btnRibbonLocalisationSettings.Id = 97;
            this.btnRibbonLocalisationSettings.Name = "btnRibbonLocalisationSettings";
            this.btnRibbonLocalisationSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonLocalisationSettings_ItemClick);
            this.btnTitleShare.Caption = "Share";
            this.btnTitleShare.Id = 98;
            this.btnTitleShare.Name = "btnTitleShare";
            this.btnTitleShare.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTitleShare_ItemClick_1);
            this.btnTitleLike.Caption = "Like";
            this.btnTitleLike.Id = 99;
            this.btnTitleLike.Name = "btnTitleLike";
            this.btnTitleLike.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTitleLike_ItemClick);
            this.btnRibbonCloudBackup.Caption = "Offsite Backup";
            this.btnRibbonCloudBackup.Id = 100;
            this.btnRibbonCloudBackup.Name = "btnRibbonCloudBackup";
            this.btnRibbonCloudBackup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonCloudBackup_ItemClick);
            this.btnRibbonCloudRestore.Caption = "Offsite Restore";
            this.btnRibbonCloudRestore.Id = 101;
            this.btnRibbonCloudRestore.Name = "btnRibbonCloudRestore";
            this.btnRibbonCloudRestore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonCloudRestore_ItemClick);
            this.lblCurrentOdometer.Caption = "Odometer";
            this.lblCurrentOdometer.Id = 102;
            this.lblCurrentOdometer.Name = "lblCurrentOdometer";
            this.lblCurrentOdometer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.lblCurrentOdometer_ItemClick);
            this.lblCurrentOdometer.ItemDoubleClick += new DevExpress.XtraBars.ItemClickEventHandler(this.lblCurrentOdometer_ItemDoubleClick);
            this.btnRibbonOpenDatabaseInExplorer.Caption = "Open Database Folder";
            this.btnRibbonOpenDatabaseInExplorer.Id = 103;
            this.btnRibbonOpenDatabaseInExplorer.Name = "btnRibbonOpenDatabaseInExplorer";
            this.btnRibbonOpenDatabaseInExplorer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonOpenDatabaseInExplorer_ItemClick);
            this.btnRibbonHowToGuide.Caption = "How To Guide";
            this.btnRibbonHowToGuide.Id = 104;
            this.btnRibbonHowToGuide.Name = "btnRibbonHowToGuide";
            this.btnRibbonHowToGuide.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonHowToGuide_ItemClick);
            this.btnRibbonCloudWebsite.Caption = "Browse";
            this.btnRibbonCloudWebsite.Id = 105;
            this.btnRibbonCloudWebsite.Name = "btnRibbonCloudWebsite";
            this.btnRibbonCloudWebsite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonCloudWebsite_ItemClick);
            this.btnRibbonDeviceCloudBackup.Caption = "Offsite Backup";
            this.btnRibbonDeviceCloudBackup.Id = 106;
            this.btnRibbonDeviceCloudBackup.Name = "btnRibbonDeviceCloudBackup";
            this.btnRibbonDeviceCloudBackup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDeviceCloudBackup_ItemClick);
            this.btnRibbonDeviceCloudRestore.Caption = "Offsite Restore";
            this.btnRibbonDeviceCloudRestore.Id = 107;
            this.btnRibbonDeviceCloudRestore.Name = "btnRibbonDeviceCloudRestore";
            this.btnRibbonDeviceCloudRestore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDeviceCloudRestore_ItemClick);
            this.btnRibbonDeviceCloudWebsite.Caption = "Browse";
            this.btnRibbonDeviceCloudWebsite.Id = 108;
            this.btnRibbonDeviceCloudWebsite.Name = "btnRibbonDeviceCloudWebsite";
            this.btnRibbonDeviceCloudWebsite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDeviceCloudWebsite_ItemClick);
            this.btnRibbonVehicleCloudBackup.Caption = "Offsite Backup";
            this.btnRibbonVehicleCloudBackup.Id = 109;
            this.btnRibbonVehicleCloudBackup.Name = "btnRibbonVehicleCloudBackup";
            this.btnRibbonVehicleCloudBackup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonVehicleCloudBackup_ItemClick);
            this.btnRibbonVehicleCloudRestore.Caption = "Offsite Restore";
            this.btnRibbonVehicleCloudRestore.Id = 110;
            this.btnRibbonVehicleCloudRestore.Name = "btnRibbonVehicleCloudRestore";
            this.btnRibbonVehicleCloudRestore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonVehicleCloudRestore_ItemClick);
            this.btnRibbonVehicleCloudWebsite.Caption = "Browse";
            this.btnRibbonVehicleCloudWebsite.Id = 111;
            this.btnRibbonVehicleCloudWebsite.Name = "btnRibbonVehicleCloudWebsite";
            this.btnRibbonVehicleCloudWebsite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonVehicleCloudWebsite_ItemClick);
            this.btnRibbonTripsCloudBackup.Caption = "Offsite Backup";
            this.btnRibbonTripsCloudBackup.Id = 112;
            this.btnRibbonTripsCloudBackup.Name = "btnRibbonTripsCloudBackup";
            this.btnRibbonTripsCloudBackup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonTripsCloudBackup_ItemClick);
            this.btnRibbonTripsCloudRestore.Caption = "Offsite Restore";
            this.btnRibbonTripsCloudRestore.Id = 113;
            this.btnRibbonTripsCloudRestore.Name = "btnRibbonTripsCloudRestore";
            this.btnRibbonTripsCloudRestore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonTripsCloudRestore_ItemClick);
            this.btnRibbonTripsCloudWebsite.Caption = "Browse";
            this.btnRibbonTripsCloudWebsite.Id = 114;
            this.btnRibbonTripsCloudWebsite.Name = "btnRibbonTripsCloudWebsite";
            this.btnRibbonTripsCloudWebsite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonTripsCloudWebsite_ItemClick);
            this.btnRibbonPreferencesCloudBackup.Caption = "Offsite Backup";
            this.btnRibbonPreferencesCloudBackup.Id = 115;
            this.btnRibbonPreferencesCloudBackup.Name = "btnRibbonPreferencesCloudBackup";
            this.btnRibbonPreferencesCloudBackup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonPreferencesCloudBackup_ItemClick);
            this.btnRibbonPreferencesCloudRestore.Caption = "Offsite Restore";
            this.btnRibbonPreferencesCloudRestore.Id = 116;
            this.btnRibbonPreferencesCloudRestore.Name = "btnRibbonPreferencesCloudRestore";
            this.btnRibbonPreferencesCloudRestore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonPreferencesCloudRestore_ItemClick);
            this.btnRibbonPreferencesCloudWebsite.Caption = "Browse";
            this.btnRibbonPreferencesCloudWebsite.Id = 117;
            this.btnRibbonPreferencesCloudWebsite.Name = "btnRibbonPreferencesCloudWebsite";
            this.btnRibbonPreferencesCloudWebsite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonPreferencesCloudWebsite_ItemClick);
            this.btnRibbonDevicePasswordReset.Caption = "Reset Password";
            this.btnRibbonDevicePasswordReset.Id = 118;
            this.btnRibbonDevicePasswordReset.Name = "btnRibbonDevicePasswordReset";
            this.btnRibbonDevicePasswordReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDevicePasswordReset_ItemClick);
        }

        private void InitializeComponentPart5()
        {
            // Part 5: captions, ids and click handlers of the bar items, in ribbon item order (4 of 4); first the items part 1 leaves out of the ribbon.
            this.btnRibbonAutoMarkRuleExport = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonSoftResetDevice = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonFactoryResetDevice = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonExit = new DevExpress.XtraBars.BarButtonItem();
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnRibbonPersonalLocationNameExport,
            this.btnRibbonAutoMarkRuleAdd,
            this.btnRibbonAutoMarkRuleExport,
            this.btnRibbonSoftResetDevice,
            this.btnRibbonFactoryResetDevice,
            this.btnRibbonExit});
            this.btnRibbonDiagnostics.Caption = "Diagnostics";
            this.btnRibbonDiagnostics.Id = 119;
            this.btnRibbonDiagnostics.Name = "btnRibbonDiagnostics";
            this.btnRibbonDiagnostics.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDiagnostics_ItemClick);
            this.btnRibbonDeviceImportV1.Caption = "Import V1 Data";
            this.btnRibbonDeviceImportV1.Id = 120;
            this.btnRibbonDeviceImportV1.Name = "btnRibbonDeviceImportV1";
            this.btnRibbonDeviceImportV1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDeviceImportV1_ItemClick);
            this.btnRibbonDeviceReset.Caption = "Reset Device";
            this.btnRibbonDeviceReset.Id = 121;
            this.btnRibbonDeviceReset.Name = "btnRibbonDeviceReset";
            this.btnRibbonDeviceReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDeviceReset_ItemClick);
            this.btnRibbonPreferenceCurrency.Caption = "Currency";
            this.btnRibbonPreferenceCurrency.Id = 122;
            this.btnRibbonPreferenceCurrency.Name = "btnRibbonPreferenceCurrency";
            this.btnRibbonPreferenceCurrency.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonPreferenceCurrency_ItemClick);
            this.btnRibbonRepairDatabase.Caption = "Repair";
            this.btnRibbonRepairDatabase.Id = 123;
            this.btnRibbonRepairDatabase.Name = "btnRibbonRepairDatabase";
            this.btnRibbonRepairDatabase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonRepairDatabase_ItemClick);
            this.btnRibbonFormattingOptions.Caption = "Formatting";
            this.btnRibbonFormattingOptions.Id = 124;
            this.btnRibbonFormattingOptions.Name = "btnRibbonFormattingOptions";
            this.btnRibbonFormattingOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonFormattingOptions_ItemClick);
            this.btnRibbonShowVersions.Caption = "Versions";
            this.btnRibbonShowVersions.Id = 125;
            this.btnRibbonShowVersions.Name = "btnRibbonShowVersions";
            this.btnRibbonShowVersions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonShowVersions_ItemClick);
            this.btnRibbonPreferenceDistance.Caption = "Distance";
            this.btnRibbonPreferenceDistance.Id = 126;
            this.btnRibbonPreferenceDistance.Name = "btnRibbonPreferenceDistance";
            this.btnRibbonPreferenceDistance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonPreferenceDistance_ItemClick);
            this.btnRibbonPreferenceTimeZone.Caption = "Time Zone";
            this.btnRibbonPreferenceTimeZone.Id = 127;
            this.btnRibbonPreferenceTimeZone.Name = "btnRibbonPreferenceTimeZone";
            this.btnRibbonPreferenceTimeZone.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonPreferenceTimeZone_ItemClick);
            this.btnRibbonPreferenceQuantity.Caption = "Quantity";
            this.btnRibbonPreferenceQuantity.Id = 128;
            this.btnRibbonPreferenceQuantity.Name = "btnRibbonPreferenceQuantity";
            this.btnRibbonPreferenceQuantity.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonPreferenceQuantity_ItemClick);
            this.btnRibbonTripsIncludeTimeZone.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonTripsIncludeTimeZone.Caption = "Include Time Zone";
            this.btnRibbonTripsIncludeTimeZone.Id = 129;
            this.btnRibbonTripsIncludeTimeZone.Name = "btnRibbonTripsIncludeTimeZone";
            this.btnRibbonTripsIncludeTimeZone.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonTripsIncludeTimeZone_ItemClick);
            this.lblTimeZone.Caption = "Time Zone";
            this.lblTimeZone.Id = 130;
            this.lblTimeZone.Name = "lblTimeZone";
            this.lblTimeZone.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnRibbonInstallationId.Caption = "Installation ID";
            this.btnRibbonInstallationId.Id = 131;
            this.btnRibbonInstallationId.Name = "btnRibbonInstallationId";
            this.btnRibbonInstallationId.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonInstallationId_ItemClick);
            this.btnRibbonEnableRemoteControl.Caption = "Enable Remote Control";
            this.btnRibbonEnableRemoteControl.Id = 132;
            this.btnRibbonEnableRemoteControl.Name = "btnRibbonEnableRemoteControl";
            this.btnRibbonSentient.Caption = "Sentient";
            this.btnRibbonSentient.Id = 133;
            this.btnRibbonSentient.Name = "btnRibbonSentient";
            this.btnRibbonSentient.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonSentient_ItemClick);
            this.btnRibbonToggleDebugMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonToggleDebugMode.Caption = "Debug Mode";
            this.btnRibbonToggleDebugMode.Id = 134;
            this.btnRibbonToggleDebugMode.Name = "btnRibbonToggleDebugMode";
            this.btnRibbonToggleDebugMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonToggleDebugMode_ItemClick);
            this.btnRibbonPreferencesIncludeTimeZone.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonPreferencesIncludeTimeZone.Caption = "Include Time Zone";
            this.btnRibbonPreferencesIncludeTimeZone.Id = 135;
            this.btnRibbonPreferencesIncludeTimeZone.Name = "btnRibbonPreferencesIncludeTimeZone";
            this.btnRibbonPreferencesIncludeTimeZone.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonPreferencesIncludeTimeZone_ItemClick);
            this.btnRibbonTimeZoneMapSelector.Caption = "Time Zone Map";
            this.btnRibbonTimeZoneMapSelector.Id = 136;
            this.btnRibbonTimeZoneMapSelector.Name = "btnRibbonTimeZoneMapSelector";
            this.btnRibbonTimeZoneMapSelector.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonTimeZoneMapSelector_ItemClick);
            this.btnRibbonReseller.Caption = "Resellers";
            this.btnRibbonReseller.Id = 137;
            this.btnRibbonReseller.Name = "btnRibbonReseller";
            this.btnRibbonReseller.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonReseller_ItemClick);
            this.btnRibbonBuyDevice.Caption = "Buy Device";
            this.btnRibbonBuyDevice.Id = 138;
            this.btnRibbonBuyDevice.Name = "btnRibbonBuyDevice";
            this.btnRibbonBuyDevice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonBuyDevice_ItemClick);
            this.btnRibbonSuggestionBox.Caption = "Suggestion Box";
            this.btnRibbonSuggestionBox.Id = 139;
            this.btnRibbonSuggestionBox.Name = "btnRibbonSuggestionBox";
            this.btnRibbonSuggestionBox.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonSuggestionBox_ItemClick);
            this.btnRibbonRequestSupport.Caption = "Request Support";
            this.btnRibbonRequestSupport.Id = 140;
            this.btnRibbonRequestSupport.Name = "btnRibbonRequestSupport";
            this.btnRibbonRequestSupport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonRequestSupport_ItemClick);
            this.btnRibbonPerformHourlyTasks.Caption = "Perform Hourly Tasks";
            this.btnRibbonPerformHourlyTasks.Id = 141;
            this.btnRibbonPerformHourlyTasks.Name = "btnRibbonPerformHourlyTasks";
            this.btnRibbonPerformHourlyTasks.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonPerformHourlyTasks_ItemClick);
            this.btnRibbonVideoLinks.Caption = "Videos";
            this.btnRibbonVideoLinks.Id = 142;
            this.btnRibbonVideoLinks.Name = "btnRibbonVideoLinks";
            this.btnRibbonVideoLinks.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonVideoLinks_ItemClick);
            this.btnRibbonTestInternetGuide.Caption = "Test Internet";
            this.btnRibbonTestInternetGuide.Id = 143;
            this.btnRibbonTestInternetGuide.Name = "btnRibbonTestInternetGuide";
            this.btnRibbonTestInternetGuide.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonTestInternetGuide_ItemClick);
            this.btnRibbonBinaryFileVisualise.Caption = "Visualise Binary File";
            this.btnRibbonBinaryFileVisualise.Id = 144;
            this.btnRibbonBinaryFileVisualise.Name = "btnRibbonBinaryFileVisualise";
            this.btnRibbonBinaryFileVisualise.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonBinaryFileVisualise_ItemClick);
            this.btnRibbonDeviceLogInterval.Caption = "Log Interval";
            this.btnRibbonDeviceLogInterval.Id = 145;
            this.btnRibbonDeviceLogInterval.Name = "btnRibbonDeviceLogInterval";
            this.btnRibbonDeviceLogInterval.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDeviceLogInterval_ItemClick);
            this.btnRibbonConnectComPort.Caption = "Connect COM Port";
            this.btnRibbonConnectComPort.Id = 146;
            this.btnRibbonConnectComPort.Name = "btnRibbonConnectComPort";
            this.btnRibbonConnectComPort.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonConnectComPort_ItemClick);
            this.btnRibbonReportDetailedLandscape.Caption = "Detailed Report (Landscape)";
            this.btnRibbonReportDetailedLandscape.Id = 147;
            this.btnRibbonReportDetailedLandscape.Name = "btnRibbonReportDetailedLandscape";
            this.btnRibbonVisualiseBluetoothTrip.Caption = "Visualise Bluetooth Trip";
            this.btnRibbonVisualiseBluetoothTrip.Id = 148;
            this.btnRibbonVisualiseBluetoothTrip.Name = "btnRibbonVisualiseBluetoothTrip";
            this.btnRibbonVisualiseBluetoothTrip.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonVisualiseBluetoothTrip_ItemClick);
            this.btnRibbonPersonalLocationNameExport.Caption = "Export";
            this.btnRibbonPersonalLocationNameExport.Id = 149;
            this.btnRibbonPersonalLocationNameExport.Name = "btnRibbonPersonalLocationNameExport";
            this.btnRibbonPersonalLocationNameExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonPersonalLocationNameExport_ItemClick);
            this.btnRibbonAutoMarkRuleAdd.Caption = "Add";
            this.btnRibbonAutoMarkRuleAdd.Id = 150;
            this.btnRibbonAutoMarkRuleAdd.Name = "btnRibbonAutoMarkRuleAdd";
            this.btnRibbonAutoMarkRuleAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonAutoMarkRuleAdd_ItemClick);
            this.btnRibbonAutoMarkRuleExport.Caption = "Export";
            this.btnRibbonAutoMarkRuleExport.Id = 151;
            this.btnRibbonAutoMarkRuleExport.Name = "btnRibbonAutoMarkRuleExport";
            this.btnRibbonAutoMarkRuleExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonAutoMarkRuleExport_ItemClick);
            this.btnRibbonSoftResetDevice.Caption = "Soft Reset";
            this.btnRibbonSoftResetDevice.Id = 152;
            this.btnRibbonSoftResetDevice.Name = "btnRibbonSoftResetDevice";
            this.btnRibbonSoftResetDevice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonSoftResetDevice_ItemClick);
            this.btnRibbonFactoryResetDevice.Caption = "Factory Reset";
            this.btnRibbonFactoryResetDevice.Id = 153;
            this.btnRibbonFactoryResetDevice.Name = "btnRibbonFactoryResetDevice";
            this.btnRibbonFactoryResetDevice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonFactoryResetDevice_ItemClick);
            this.btnRibbonExit.Caption = "Exit";
            this.btnRibbonExit.Id = 154;
            this.btnRibbonExit.Name = "btnRibbonExit";
            this.btnRibbonExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonExit_ItemClick);
        }

        // The Vehicle page's version 1 import, with its import items; shown, as the Device page's
        // "Version 1" group is, only when a version 1 installation is found.
        private DevExpress.XtraBars.BarButtonItem btnRibbonVehicleImportV1;

        private void InitializeComponentPart6()
        {
            // Part 6: Device, Vehicle, Trips and Reports pages.
            this.btnRibbonVehicleImportV1 = new DevExpress.XtraBars.BarButtonItem { Caption = "Import V1 Data", Name = "btnRibbonVehicleImportV1", Visibility = DevExpress.XtraBars.BarItemVisibility.Never };
            this.btnRibbonVehicleImportV1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonVehicleImportV1_ItemClick);
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.pgDeviceLog,
            this.rpgV1Import,
            this.pgDeviceRegistration,
            this.rpgDeviceCloud,
            this.ribbonPageGroup16});
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "Device";
            this.pgDeviceLog.ItemLinks.Add(this.btnRibbonDeviceDownload);
            this.pgDeviceLog.ItemLinks.Add(this.btnRibbonDeviceClear);
            this.pgDeviceLog.ItemLinks.Add(this.btnRibbonAgps);
            this.pgDeviceLog.Name = "pgDeviceLog";
            this.pgDeviceLog.Text = "Device Log";
            this.rpgV1Import.ItemLinks.Add(this.btnRibbonDeviceImportV1);
            this.rpgV1Import.Name = "rpgV1Import";
            this.rpgV1Import.Text = "Version 1";
            this.rpgV1Import.Visible = false;
            this.pgDeviceRegistration.ItemLinks.Add(this.btnRibbonDeviceRegister);
            this.pgDeviceRegistration.ItemLinks.Add(this.btnRibbonDeviceDeregister);
            this.pgDeviceRegistration.ItemLinks.Add(this.btnRibbonDeviceRegisterReplacement);
            this.pgDeviceRegistration.ItemLinks.Add(this.btnRibbonSynchroniseDevice);
            this.pgDeviceRegistration.ItemLinks.Add(this.btnRibbonChangePassword);
            this.pgDeviceRegistration.ItemLinks.Add(this.btnRibbonDevicePasswordReset);
            this.pgDeviceRegistration.ItemLinks.Add(this.btnRibbonDeviceReset);
            this.pgDeviceRegistration.Name = "pgDeviceRegistration";
            this.pgDeviceRegistration.Text = "Registration";
            this.rpgDeviceCloud.ItemLinks.Add(this.btnRibbonDeviceCloudBackup);
            this.rpgDeviceCloud.ItemLinks.Add(this.btnRibbonDeviceCloudRestore);
            this.rpgDeviceCloud.ItemLinks.Add(this.btnRibbonDeviceCloudWebsite);
            this.rpgDeviceCloud.Name = "rpgDeviceCloud";
            this.rpgDeviceCloud.Text = "Offsite Backup";
            this.ribbonPageGroup16.ItemLinks.Add(this.btnRibbonDeviceSelectVehicle);
            this.ribbonPageGroup16.ItemLinks.Add(this.btnRibbonDeviceCloseVehicle);
            this.ribbonPageGroup16.Name = "ribbonPageGroup16";
            this.ribbonPageGroup16.Text = "Vehicle";
            this.ribbonPage7.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.pgCostCapture,
            this.pgOdometer,
            this.ribbonPageGroup24,
            this.ribbonPageGroup1,
            this.pgGeoNames,
            this.pgAutoMarkRules,
            this.ribbonPageGroup15,
            this.rpgVehicleCloud});
            this.ribbonPage7.Name = "ribbonPage7";
            this.ribbonPage7.Text = "Vehicle";
            this.pgCostCapture.ItemLinks.Add(this.btnRibbonCostCaptureVehicle);
            this.pgCostCapture.ItemLinks.Add(this.btnRibbonCostCaptureMileage);
            this.pgCostCapture.Name = "pgCostCapture";
            this.pgCostCapture.Text = "Cost Capture";
            this.pgOdometer.ItemLinks.Add(this.btnRibbonSyncOdometer);
            this.pgOdometer.Name = "pgOdometer";
            this.pgOdometer.Text = "Odometer";
            this.ribbonPageGroup24.ItemLinks.Add(this.btnRibbonReminderServiceInterval);
            this.ribbonPageGroup24.ItemLinks.Add(this.btnRibbonReminderLicenceRenewal);
            this.ribbonPageGroup24.ItemLinks.Add(this.btnRibbonReminderCustom);
            this.ribbonPageGroup24.ItemLinks.Add(this.btnRemindersList);
            this.ribbonPageGroup24.Name = "ribbonPageGroup24";
            this.ribbonPageGroup24.Text = "Reminders";
            this.ribbonPageGroup1.ItemLinks.Add(this.btnRibbonVehicleDetails);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnRibbonRememberMe);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnRibbonVehicleImport);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnRibbonVehicleImportV1);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnRibbonVehicleExport);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Details";
            this.pgGeoNames.ItemLinks.Add(this.btnRibbonPersonalLocationNameEdit);
            this.pgGeoNames.ItemLinks.Add(this.btnRibbonSelectPersonalLocationName);
            this.pgGeoNames.ItemLinks.Add(this.btnRibbonPersonalLocationNameImport);
            this.pgGeoNames.ItemLinks.Add(this.btnRibbonPersonalLocationNameExport);
            this.pgGeoNames.Name = "pgGeoNames";
            this.pgGeoNames.Text = "Personal Location Names";
            this.pgAutoMarkRules.ItemLinks.Add(this.btnRibbonAutoMarkRuleEdit);
            this.pgAutoMarkRules.ItemLinks.Add(this.btnRibbonAutoMarkRuleAdd);
            this.pgAutoMarkRules.ItemLinks.Add(this.btnRibbonAutoMarkRuleImport);
            this.pgAutoMarkRules.ItemLinks.Add(this.btnRibbonAutoMarkRuleExport);
            this.pgAutoMarkRules.Name = "pgAutoMarkRules";
            this.pgAutoMarkRules.Text = "Automark™ Rules";
            this.ribbonPageGroup15.ItemLinks.Add(this.btnRibbonVehicleSelectVehicle);
            this.ribbonPageGroup15.ItemLinks.Add(this.btnRibbonVehicleCloseVehicle);
            this.ribbonPageGroup15.Name = "ribbonPageGroup15";
            this.ribbonPageGroup15.Text = "Vehicle";
            this.rpgVehicleCloud.ItemLinks.Add(this.btnRibbonVehicleCloudBackup);
            this.rpgVehicleCloud.ItemLinks.Add(this.btnRibbonVehicleCloudRestore);
            this.rpgVehicleCloud.ItemLinks.Add(this.btnRibbonVehicleCloudWebsite);
            this.rpgVehicleCloud.Name = "rpgVehicleCloud";
            this.rpgVehicleCloud.Text = "Offsite Backup";
            this.rpTrips.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.pgTripsDeviceLog,
            this.pgTrips,
            this.pgTripsGeoNames,
            this.pgTripsAutoMarkRules,
            this.ribbonPageGroup3,
            this.rpgTripsCloud});
            this.rpTrips.Name = "rpTrips";
            this.rpTrips.Text = "Trips";
            this.pgTripsDeviceLog.ItemLinks.Add(this.btnTripsDeviceDownload);
            this.pgTripsDeviceLog.ItemLinks.Add(this.btnRibbonTripsDeviceClear);
            this.pgTripsDeviceLog.ItemLinks.Add(this.btnRibbonTripsAgps);
            this.pgTripsDeviceLog.Name = "pgTripsDeviceLog";
            this.pgTripsDeviceLog.Text = "Device Log";
            this.pgTrips.ItemLinks.Add(this.btnRibbonTripsSelectMonthDate);
            this.pgTrips.ItemLinks.Add(this.btnRibbonTripsSelectDateRange);
            this.pgTrips.ItemLinks.Add(this.btnRibbonTripsIncludeTimeZone);
            this.pgTrips.ItemLinks.Add(this.btnRibbonViewTrip);
            this.pgTrips.ItemLinks.Add(this.btnRibbonAddManualTrip);
            this.pgTrips.ItemLinks.Add(this.btnRibbonCombineTrips);
            this.pgTrips.ItemLinks.Add(this.btnRibbonSplitTrips);
            this.pgTrips.ItemLinks.Add(this.btnRibbonDeleteTrip);
            this.pgTrips.Name = "pgTrips";
            this.pgTrips.Text = "Trips";
            this.pgTripsGeoNames.ItemLinks.Add(this.btnRibbonTripsPersonalLocationNameEdit);
            this.pgTripsGeoNames.ItemLinks.Add(this.btnRibbonTripsPersonalLocationNameImport);
            this.pgTripsGeoNames.Name = "pgTripsGeoNames";
            this.pgTripsGeoNames.Text = "Personal Location Names";
            this.pgTripsAutoMarkRules.ItemLinks.Add(this.btnRibbonTripsAutoMarkRuleEdit);
            this.pgTripsAutoMarkRules.ItemLinks.Add(this.btnRibbonTripsAutoMarkRuleImport);
            this.pgTripsAutoMarkRules.Name = "pgTripsAutoMarkRules";
            this.pgTripsAutoMarkRules.Text = "Automark™ Rules";
            this.ribbonPageGroup3.ItemLinks.Add(this.btnRibbonTripsSelectVehicle);
            this.ribbonPageGroup3.ItemLinks.Add(this.btnRibbonTripsCloseVehicle);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Vehicle";
            this.rpgTripsCloud.ItemLinks.Add(this.btnRibbonTripsCloudBackup);
            this.rpgTripsCloud.ItemLinks.Add(this.btnRibbonTripsCloudRestore);
            this.rpgTripsCloud.ItemLinks.Add(this.btnRibbonTripsCloudWebsite);
            this.rpgTripsCloud.Name = "rpgTripsCloud";
            this.rpgTripsCloud.Text = "Offsite Backup";
            this.rpReports.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.pgTripReports,
            this.ribbonPageGroup17,
            this.ribbonPageGroup13,
            this.ribbonPageGroup2,
            this.pgReportsCostCapture,
            this.ribbonPageGroup8});
            this.rpReports.Name = "rpReports";
            this.rpReports.Text = "Reports";
            this.pgTripReports.ItemLinks.Add(this.btnRibbonReportSummary);
            this.pgTripReports.ItemLinks.Add(this.btnRibbonReportDetailed);
            this.pgTripReports.ItemLinks.Add(this.btnRibbonReportDetailedLandscape);
            this.pgTripReports.ItemLinks.Add(this.btnRibbonReportCustom);
            this.pgTripReports.Name = "pgTripReports";
            this.pgTripReports.Text = "Trip Reports";
            this.ribbonPageGroup17.ItemLinks.Add(this.btnRibbonReportsReportPeriod);
            this.ribbonPageGroup17.Name = "ribbonPageGroup17";
            this.ribbonPageGroup17.Text = "Report Period";
            this.ribbonPageGroup13.ItemLinks.Add(this.btnRibbonReportFolderDefaultLocation);
            this.ribbonPageGroup13.ItemLinks.Add(this.btnRibbonReportFolderAlternativeLocation);
            this.ribbonPageGroup13.Name = "ribbonPageGroup13";
            this.ribbonPageGroup13.Text = "Report Folders";
            this.ribbonPageGroup2.ItemLinks.Add(this.btnRibbonOpenDefaultReportLocation);
            this.ribbonPageGroup2.ItemLinks.Add(this.btnRibbonOpenAlternativeReportLocation);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Open Report Folder";
            this.pgReportsCostCapture.ItemLinks.Add(this.btnRibbonReportsCostCaptureVehicle);
            this.pgReportsCostCapture.ItemLinks.Add(this.btnRibbonReportsCostCaptureMileage);
            this.pgReportsCostCapture.ItemLinks.Add(this.btnRibbonVehicleCostReport);
            this.pgReportsCostCapture.Name = "pgReportsCostCapture";
            this.pgReportsCostCapture.Text = "Cost Capture";
            this.ribbonPageGroup8.ItemLinks.Add(this.btnRibbonReportsSelectVehicle);
            this.ribbonPageGroup8.ItemLinks.Add(this.btnRibbonReportsCloseVehicle);
            this.ribbonPageGroup8.Name = "ribbonPageGroup8";
            this.ribbonPageGroup8.Text = "Vehicle";
        }

        private void InitializeComponentPart7()
        {
            // Part 7: Preferences, Application, Help, Administrator and Support pages; status bar.
            this.rpPreferences.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup12,
            this.ribbonPageGroup5,
            this.rpgPreferencesCloud});
            this.rpPreferences.Name = "rpPreferences";
            this.rpPreferences.Text = "Preferences";
            this.ribbonPageGroup12.ItemLinks.Add(this.btnRibbonReportPeriod);
            this.ribbonPageGroup12.ItemLinks.Add(this.btnRibbonStopInterval);
            this.ribbonPageGroup12.ItemLinks.Add(this.btnRibbonMapProvider);
            this.ribbonPageGroup12.ItemLinks.Add(this.btnRibbonPreferenceCurrency);
            this.ribbonPageGroup12.ItemLinks.Add(this.btnRibbonPreferenceDistance);
            this.ribbonPageGroup12.ItemLinks.Add(this.btnRibbonPreferenceQuantity);
            this.ribbonPageGroup12.ItemLinks.Add(this.btnRibbonPreferenceTimeZone);
            this.ribbonPageGroup12.ItemLinks.Add(this.btnRibbonPreferencesIncludeTimeZone);
            this.ribbonPageGroup12.ItemLinks.Add(this.btnRibbonFormattingOptions);
            this.ribbonPageGroup12.ItemLinks.Add(this.btnRibbonLocalisationSettings);
            this.ribbonPageGroup12.Name = "ribbonPageGroup12";
            this.ribbonPageGroup12.Text = "Preferences";
            this.ribbonPageGroup5.ItemLinks.Add(this.btnRibbonRecoveryEmail);
            this.ribbonPageGroup5.ItemLinks.Add(this.btnRibbonSecurityQuestion);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            this.ribbonPageGroup5.Text = "Security";
            this.rpgPreferencesCloud.ItemLinks.Add(this.btnRibbonPreferencesCloudBackup);
            this.rpgPreferencesCloud.ItemLinks.Add(this.btnRibbonPreferencesCloudRestore);
            this.rpgPreferencesCloud.ItemLinks.Add(this.btnRibbonPreferencesCloudWebsite);
            this.rpgPreferencesCloud.Name = "rpgPreferencesCloud";
            this.rpgPreferencesCloud.Text = "Offsite Backup";
            this.ribbonPage6.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup14,
            this.ribbonPageGroup4,
            this.rpgApplicationTools,
            this.rpgCloud,
            this.ribbonPageGroup6});
            this.ribbonPage6.Name = "ribbonPage6";
            this.ribbonPage6.Text = "Application";
            this.ribbonPageGroup14.ItemLinks.Add(this.btnRibbonDatabaseBackup);
            this.ribbonPageGroup14.ItemLinks.Add(this.btnRibbonDatabaseRestore);
            this.ribbonPageGroup14.ItemLinks.Add(this.btnRibbonDatabaseAutoBackupLocation);
            this.ribbonPageGroup14.ItemLinks.Add(this.btnRibbonDatabaseAutobackupSchedule);
            this.ribbonPageGroup14.ItemLinks.Add(this.btnRibbonMaximumDatabaseBackups);
            this.ribbonPageGroup14.Name = "ribbonPageGroup14";
            this.ribbonPageGroup14.Text = "Backup";
            this.ribbonPageGroup4.ItemLinks.Add(this.btnRibbonOpenDatabaseInExplorer);
            this.ribbonPageGroup4.ItemLinks.Add(this.btnRibbonShrinkDatabase);
            this.ribbonPageGroup4.ItemLinks.Add(this.btnRibbonRepairDatabase);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.Text = "Database";
            this.rpgApplicationTools.ItemLinks.Add(this.btnRibbonAutoCheckForUpdates);
            this.rpgApplicationTools.ItemLinks.Add(this.btnRibbonExit);
            this.rpgApplicationTools.Name = "rpgApplicationTools";
            this.rpgApplicationTools.Text = "Application";
            this.rpgCloud.ItemLinks.Add(this.btnRibbonCloudBackup);
            this.rpgCloud.ItemLinks.Add(this.btnRibbonCloudRestore);
            this.rpgCloud.ItemLinks.Add(this.btnRibbonCloudWebsite);
            this.rpgCloud.Name = "rpgCloud";
            this.rpgCloud.Text = "Offsite Backup";
            this.ribbonPageGroup6.ItemLinks.Add(this.btnRibbonProxySettings);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            this.ribbonPageGroup6.Text = "Internet";
            this.ribbonPage4.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup9,
            this.ribbonPageGroup19,
            this.ribbonPageGroup22});
            this.ribbonPage4.Name = "ribbonPage4";
            this.ribbonPage4.Text = "Help";
            this.ribbonPageGroup9.ItemLinks.Add(this.btnRibbonHelpManual);
            this.ribbonPageGroup9.ItemLinks.Add(this.btnRibbonHowToGuide);
            this.ribbonPageGroup9.ItemLinks.Add(this.btnRibbonVideoLinks);
            this.ribbonPageGroup9.ItemLinks.Add(this.btnRibbonHelpWebsite);
            this.ribbonPageGroup9.Name = "ribbonPageGroup9";
            this.ribbonPageGroup9.Text = "Help";
            this.ribbonPageGroup19.ItemLinks.Add(this.btnRibbonRequestSupport);
            this.ribbonPageGroup19.ItemLinks.Add(this.btnRibbonSuggestionBox);
            this.ribbonPageGroup19.ItemLinks.Add(this.btnRibbonDiagnostics);
            this.ribbonPageGroup19.ItemLinks.Add(this.btnRibbonTestInternetGuide);
            this.ribbonPageGroup19.Name = "ribbonPageGroup19";
            this.ribbonPageGroup19.Text = "Support";
            this.ribbonPageGroup22.ItemLinks.Add(this.btnRibbonHelpCheckForUpdates);
            this.ribbonPageGroup22.ItemLinks.Add(this.btnRibbonHelpAbout);
            this.ribbonPageGroup22.ItemLinks.Add(this.btnRibbonShowVersions);
            this.ribbonPageGroup22.ItemLinks.Add(this.btnRibbonInstallationId);
            this.ribbonPageGroup22.ItemLinks.Add(this.btnRibbonBuyDevice);
            this.ribbonPageGroup22.ItemLinks.Add(this.btnRibbonReseller);
            this.ribbonPageGroup22.Name = "ribbonPageGroup22";
            this.ribbonPageGroup22.Text = "About";
            this.pgAdministratorTools.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup11,
            this.ribbonPageGroup25,
            this.ribbonPageGroup26,
            this.ribbonPageGroup21});
            this.pgAdministratorTools.Name = "pgAdministratorTools";
            this.pgAdministratorTools.Text = "Administrator Tools";
            this.pgAdministratorTools.Visible = false;
            this.ribbonPageGroup11.ItemLinks.Add(this.btnRibbonClearDatabasePassword);
            this.ribbonPageGroup11.ItemLinks.Add(this.btnRibbonClearSelectedDatabasePassword);
            this.ribbonPageGroup11.ItemLinks.Add(this.btnRibbonImportTripsFromAnotherDatabase);
            this.ribbonPageGroup11.Name = "ribbonPageGroup11";
            this.ribbonPageGroup11.Text = "Database";
            this.ribbonPageGroup25.ItemLinks.Add(this.btnRibbonTripsAdmin);
            this.ribbonPageGroup25.ItemLinks.Add(this.btnRibbonPersonalLocationNamesAdmin);
            this.ribbonPageGroup25.ItemLinks.Add(this.btnRibbonVehiclePasswords);
            this.ribbonPageGroup25.ItemLinks.Add(this.btnRibbonUserSettings);
            this.ribbonPageGroup25.Name = "ribbonPageGroup25";
            this.ribbonPageGroup25.Text = "Administration";
            this.ribbonPageGroup26.ItemLinks.Add(this.btnRibbonTimeZoneMapSelector);
            this.ribbonPageGroup26.Name = "ribbonPageGroup26";
            this.ribbonPageGroup26.Text = "Time Zones";
            this.ribbonPageGroup21.ItemLinks.Add(this.btnRibbonBinaryFileVisualise);
            this.ribbonPageGroup21.ItemLinks.Add(this.btnRibbonVisualiseBluetoothTrip);
            this.ribbonPageGroup21.ItemLinks.Add(this.btnRibbonBinaryFile2Csv);
            this.ribbonPageGroup21.ItemLinks.Add(this.btnRibbonBinaryFileImport);
            this.ribbonPageGroup21.ItemLinks.Add(this.btnRibbonTripToBinaryFile);
            this.ribbonPageGroup21.Name = "ribbonPageGroup21";
            this.ribbonPageGroup21.Text = "Binary Data";
            this.pgSupportTools.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup18,
            this.ribbonPageGroup23,
            this.ribbonPageGroup10,
            this.ribbonPageGroup20,
            this.ribbonPageGroup7});
            this.pgSupportTools.Name = "pgSupportTools";
            this.pgSupportTools.Text = "Support Tools";
            this.pgSupportTools.Visible = false;
            this.ribbonPageGroup18.ItemLinks.Add(this.btnRibbonProgramDevice);
            this.ribbonPageGroup18.ItemLinks.Add(this.btnRibbonDeviceDump);
            this.ribbonPageGroup18.ItemLinks.Add(this.btnRibbonDeviceLogInterval);
            this.ribbonPageGroup18.ItemLinks.Add(this.btnRibbonConnectComPort);
            this.ribbonPageGroup18.ItemLinks.Add(this.btnRibbonSoftResetDevice);
            this.ribbonPageGroup18.ItemLinks.Add(this.btnRibbonFactoryResetDevice);
            this.ribbonPageGroup18.Name = "ribbonPageGroup18";
            this.ribbonPageGroup18.Text = "Device";
            this.ribbonPageGroup23.ItemLinks.Add(this.btnRibbonOpenInstallationLocation);
            this.ribbonPageGroup23.Name = "ribbonPageGroup23";
            this.ribbonPageGroup23.Text = "Installation";
            this.ribbonPageGroup10.ItemLinks.Add(this.btnRibbonPerformHourlyTasks);
            this.ribbonPageGroup10.Name = "ribbonPageGroup10";
            this.ribbonPageGroup10.Text = "Tasks";
            this.ribbonPageGroup20.ItemLinks.Add(this.btnRibbonEnableRemoteControl);
            this.ribbonPageGroup20.Name = "ribbonPageGroup20";
            this.ribbonPageGroup20.Text = "Remote";
            this.ribbonPageGroup7.ItemLinks.Add(this.btnRibbonSentient);
            this.ribbonPageGroup7.ItemLinks.Add(this.btnRibbonToggleDebugMode);
            this.ribbonPageGroup7.Name = "ribbonPageGroup7";
            this.ribbonPageGroup7.Text = "Debug";
            this.repositoryItemProgressBar3.ShowTitle = true;
            this.ribbonStatusBar.ItemLinks.Add(this.lblSelectedVehicle);
            this.ribbonStatusBar.ItemLinks.Add(this.lblCurrentOdometer);
            this.ribbonStatusBar.ItemLinks.Add(this.lblTimeZone);
            this.ribbonStatusBar.ItemLinks.Add(this.prgDeviceUsage);
            this.ribbonStatusBar.ItemLinks.Add(this.lblAgpsStatus);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
        }

        private void InitializeComponentPart8()
        {
            // Part 8: trip grid, background, context menus and drop-down panels.
            this.pnlTripsContainer.Controls.Add(this.smartGrid1);
            this.pnlTripsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTripsContainer.Name = "pnlTripsContainer";
            this.pnlTripsContainer.TabIndex = 2;
            this.pnlTripsContainer.Text = "Trips - No Month Selected";
            this.smartGrid1.AllowGroupPanel = false;
            this.smartGrid1.AllowMultiSelect = true;
            this.smartGrid1.ContextMenuStrip = this.contextMenuStrip1;
            this.smartGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.smartGrid1.Name = "smartGrid1";
            this.smartGrid1.ShowGroupPanel = false;
            this.smartGrid1.TabIndex = 0;
            this.smartGrid1.ObjectsSelected += new DraveTor.Windows.Forms.ObjectsSelectedHandler(this.smartGrid1_ObjectsSelected);
            this.smartGrid1.ObjectSelected += new DraveTor.Windows.Forms.ObjectSelectedHandler(this.smartGrid1_ObjectSelected);
            this.pnlBackground.Controls.Add(this.lblBackgroundInfoText);
            this.pnlBackground.Controls.Add(this.picBackgroundLogo);
            this.pnlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.TabIndex = 3;
            this.lblBackgroundInfoText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblBackgroundInfoText.Name = "lblBackgroundInfoText";
            this.lblBackgroundInfoText.Padding = new System.Windows.Forms.Padding(20);
            this.lblBackgroundInfoText.Visible = false;
            this.picBackgroundLogo.Name = "picBackgroundLogo";
            this.picBackgroundLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBackgroundLogo.Visible = false;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setAsAutomarkRuleToolStripMenuItem,
            this.businessToolStripMenuItem,
            this.privateToolStripMenuItem,
            this.otherToolStripMenuItem,
            this.toolStripMenuItem1,
            this.addTripToolStripMenuItem,
            this.toolStripMenuItem2,
            this.personaliseStartLocationToolStripMenuItem,
            this.personaliseEndLocationToolStripMenuItem,
            this.toolStripMenuItem3,
            this.editPersonalLocationNameToolStripMenuItem,
            this.applyPersonalLocationNamesToolStripMenuItem,
            this.applyAutomaticRulesToolStripMenuItem,
            this.applyAutomaticNameToolStripMenuItem,
            this.toolStripMenuItem5,
            this.exportToKMLToolStripMenuItem,
            this.toolStripMenuItem4,
            this.combineToolStripMenuItem,
            this.splitToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.setAsAutomarkRuleToolStripMenuItem.Name = "setAsAutomarkRuleToolStripMenuItem";
            this.setAsAutomarkRuleToolStripMenuItem.Text = "Set as Automark™ Rule...";
            this.setAsAutomarkRuleToolStripMenuItem.Click += new System.EventHandler(this.setAsAutomarkRuleToolStripMenuItem_Click);
            this.businessToolStripMenuItem.Name = "businessToolStripMenuItem";
            this.businessToolStripMenuItem.Text = "Business";
            this.businessToolStripMenuItem.Click += new System.EventHandler(this.businessToolStripMenuItem_Click);
            this.privateToolStripMenuItem.Name = "privateToolStripMenuItem";
            this.privateToolStripMenuItem.Text = "Private";
            this.privateToolStripMenuItem.Click += new System.EventHandler(this.privateToolStripMenuItem_Click);
            this.otherToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.editToolStripMenuItem});
            this.otherToolStripMenuItem.Name = "otherToolStripMenuItem";
            this.otherToolStripMenuItem.Text = "Other";
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Text = "New...";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Text = "Edit...";
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.addTripToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.beforeTheSelectedTripToolStripMenuItem,
            this.beforeToolStripMenuItem});
            this.addTripToolStripMenuItem.Name = "addTripToolStripMenuItem";
            this.addTripToolStripMenuItem.Text = "Add Trip";
            this.beforeTheSelectedTripToolStripMenuItem.Name = "beforeTheSelectedTripToolStripMenuItem";
            this.beforeTheSelectedTripToolStripMenuItem.Text = "Before the Selected Trip";
            this.beforeTheSelectedTripToolStripMenuItem.Click += new System.EventHandler(this.manualTripBeforeToolStripMenuItem_Click);
            this.beforeToolStripMenuItem.Name = "beforeToolStripMenuItem";
            this.beforeToolStripMenuItem.Text = "After the Selected Trip";
            this.beforeToolStripMenuItem.Click += new System.EventHandler(this.afterTripToolStripMenuItem_Click);
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.personaliseStartLocationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newTagToolStripMenuItem});
            this.personaliseStartLocationToolStripMenuItem.Name = "personaliseStartLocationToolStripMenuItem";
            this.personaliseStartLocationToolStripMenuItem.Text = "Rename Start Location";
            this.newTagToolStripMenuItem.Name = "newTagToolStripMenuItem";
            this.newTagToolStripMenuItem.Text = "New...";
            this.newTagToolStripMenuItem.Click += new System.EventHandler(this.newTagToolStripMenuItem_Click);
            this.personaliseEndLocationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newTagToolStripMenuItem1});
            this.personaliseEndLocationToolStripMenuItem.Name = "personaliseEndLocationToolStripMenuItem";
            this.personaliseEndLocationToolStripMenuItem.Text = "Rename End Location";
            this.newTagToolStripMenuItem1.Name = "newTagToolStripMenuItem1";
            this.newTagToolStripMenuItem1.Text = "New...";
            this.newTagToolStripMenuItem1.Click += new System.EventHandler(this.newTagToolStripMenuItem_Click);
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.editPersonalLocationNameToolStripMenuItem.Name = "editPersonalLocationNameToolStripMenuItem";
            this.editPersonalLocationNameToolStripMenuItem.Text = "Edit Personal Location Names...";
            this.editPersonalLocationNameToolStripMenuItem.Click += new System.EventHandler(this.editPersonalLocationNameToolStripMenuItem_Click);
            this.applyPersonalLocationNamesToolStripMenuItem.Name = "applyPersonalLocationNamesToolStripMenuItem";
            this.applyPersonalLocationNamesToolStripMenuItem.Text = "Apply Personal Location Names";
            this.applyPersonalLocationNamesToolStripMenuItem.Click += new System.EventHandler(this.applyPersonalLocationNamesToolStripMenuItem_Click);
            this.applyAutomaticRulesToolStripMenuItem.Name = "applyAutomaticRulesToolStripMenuItem";
            this.applyAutomaticRulesToolStripMenuItem.Text = "Apply Automark™ Rules";
            this.applyAutomaticRulesToolStripMenuItem.Click += new System.EventHandler(this.applyAutomaticRulesToolStripMenuItem_Click);
            this.applyAutomaticNameToolStripMenuItem.Name = "applyAutomaticNameToolStripMenuItem";
            this.applyAutomaticNameToolStripMenuItem.Text = "Apply Automatic Names";
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.exportToKMLToolStripMenuItem.Name = "exportToKMLToolStripMenuItem";
            this.exportToKMLToolStripMenuItem.Text = "Export to KML...";
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.combineToolStripMenuItem.Name = "combineToolStripMenuItem";
            this.combineToolStripMenuItem.Text = "Combine";
            this.combineToolStripMenuItem.Click += (sender, e) => this.SharedCombineTrips();
            this.splitToolStripMenuItem.Name = "splitToolStripMenuItem";
            this.splitToolStripMenuItem.Text = "Split";
            this.splitToolStripMenuItem.Click += (sender, e) => this.SharedSplitTrips();
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += (sender, e) => this.SharedDeleteSelectedTrips();
            // Mono registers a menu shortcut only when it is set before the item is added.
            this.adminToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.A;
            this.supportToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.S;
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.adminToolStripMenuItem,
            this.supportToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.adminToolStripMenuItem.Name = "adminToolStripMenuItem";
            this.adminToolStripMenuItem.Text = "Admin";
            this.adminToolStripMenuItem.Visible = false;
            this.adminToolStripMenuItem.Click += new System.EventHandler(this.adminToolStripMenuItem_Click);
            this.supportToolStripMenuItem.Name = "supportToolStripMenuItem";
            this.supportToolStripMenuItem.Text = "Support";
            this.supportToolStripMenuItem.Visible = false;
            this.supportToolStripMenuItem.Click += new System.EventHandler(this.supportToolStripMenuItem_Click);
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Ribbon = this.ribbon;
            this.pnlDateSelectorPopupContainer.Controls.Add(this.groupControl2);
            this.pnlDateSelectorPopupContainer.Name = "pnlDateSelectorPopupContainer";
            this.pnlDateSelectorPopupContainer.Size = new System.Drawing.Size(260, 400);
            this.groupControl2.Controls.Add(this.dateSelectorNavBar);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Text = "Select Month";
            this.dateSelectorNavBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateSelectorNavBar.Name = "dateSelectorNavBar";
            this.pnlStores.Controls.Add(this.navBarControl1);
            this.pnlStores.Name = "pnlStores";
            this.pnlStores.Size = new System.Drawing.Size(260, 200);
            this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navStores});
            this.navBarControl1.Name = "navBarControl1";
            this.navStores.Caption = "Stores";
            this.navStores.Expanded = true;
            this.pnlOnlineVideos.Controls.Add(this.navBarControl2);
            this.pnlOnlineVideos.Name = "pnlOnlineVideos";
            this.pnlOnlineVideos.Size = new System.Drawing.Size(260, 200);
            this.navBarControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl2.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navOnlineVideos});
            this.navBarControl2.Name = "navBarControl2";
            this.navOnlineVideos.Caption = "Online Video Resources";
            this.navOnlineVideos.Expanded = true;
        }

        private void InitializeComponentPart9()
        {
            // Part 9: the form itself; ends the layout and init begun in part 1.
            this.ClientSize = new System.Drawing.Size(966, 640);
            this.ContextMenuStrip = this.contextMenuStrip2;
            this.Controls.Add(this.backstageViewControl1);
            this.Controls.Add(this.pnlTripsContainer);
            this.Controls.Add(this.pnlBackground);
            this.Controls.Add(this.pnlDateSelectorPopupContainer);
            this.Controls.Add(this.pnlStores);
            this.Controls.Add(this.pnlOnlineVideos);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Name = "form_Main";
            this.Ribbon = this.ribbon;
            this.Text = "Little LogBook Global";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backstageViewControl1)).EndInit();
            this.backstageViewControl1.ResumeLayout(false);
            this.backstageViewClientControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDateSelectorPopupContainer)).EndInit();
            this.pnlDateSelectorPopupContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateSelectorNavBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStores)).EndInit();
            this.pnlStores.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOnlineVideos)).EndInit();
            this.pnlOnlineVideos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tripBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTripsContainer)).EndInit();
            this.pnlTripsContainer.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBackgroundLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.BarButtonItem btnRibbonAutoMarkRuleExport;
        private DevExpress.XtraBars.BarButtonItem btnRibbonSoftResetDevice;
        private DevExpress.XtraBars.BarButtonItem btnRibbonFactoryResetDevice;
        private DevExpress.XtraBars.BarButtonItem btnRibbonExit;
    }
}
