using System.Windows.Forms;
using System.Linq;
using DraveTor.BusinessObjects;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using DevExpress.XtraBars;
using DraveTor.UI.Resources;
using System.Management;

using Utilities = DraveTor.Utilities;
using DraveTor.Utilities;
using DevExpress.XtraEditors;
using System.Web;
using DevExpress.XtraBars.Helpers;
using NLog;
using DraveTor.UI.Controls;
using DraveTor.UI.Forms.DesktopAlerts;
using PreviousObjects = DraveTor.PreviousObjects;
using DraveTor.UI.Forms.ApplicationWizards;
using DraveTor.Windows.Forms;
using DraveTor.Utilities.CloudEarth;
using DraveTor.Sentient;
using DraveTor.Geometrics.WindowsMapForPoint;
using DraveTor.Windows.Forms.DateRanges;
using DevExpress.XtraEditors.Controls;

namespace DraveTor.UI.Forms
{
    public partial class form_Main : ApplicationForm
    {
        #region private void InitializeComponent() {
        /// <summary>
        /// Creates every control before configuring any, then suspends layout and init while the
        /// InitializeComponentPart2 to Part9 calls continue setup in order. The ribbon's MaxItemId
        /// must stay above every item Id.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(form_Main));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem2 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem3 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.backstageViewControl1 = new DevExpress.XtraBars.Ribbon.BackstageViewControl();
            this.backstageViewClientControl1 = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.vehicleSelector1 = new DraveTor.UI.Controls.VehicleSelector();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.btnBackstageDeviceDownload = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.btnBackstageDeviceClear = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.backstageViewItemSeparator2 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.btnBackstageSelectVehicle = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.backstageSeperatorCloud = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.btnBackstageCloudBackup = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.btnBackstageCloudRestore = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.btnBackstageCloudWebsite = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.backstageViewItemSeparator4 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.btnBackstageHelp = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.btnBackstageWebsite = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.btnBackstageExit = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.lblSelectedVehicle = new DevExpress.XtraBars.BarStaticItem();
            this.lblAgpsStatus = new DevExpress.XtraBars.BarStaticItem();
            this.btnRibbonDeviceDownload = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDeviceClear = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonCombineTrips = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonSplitTrips = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDeleteTrip = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonTripsSelectVehicle = new DevExpress.XtraBars.BarLinkContainerItem();
            this.btnRibbonSyncOdometer = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonReportCustom = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonPersonalLocationNameEdit = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonPersonalLocationNameImport = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDatabaseBackup = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDatabaseRestore = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonHelpManual = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonHelpWebsite = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonViewTrip = new DevExpress.XtraBars.BarButtonItem();
            this.btnTitleDeviceDownload = new DevExpress.XtraBars.BarButtonItem();
            this.btnTitleDeviceClear = new DevExpress.XtraBars.BarButtonItem();
            this.btnTitleHelp = new DevExpress.XtraBars.BarButtonItem();
            this.btnTitleWebsite = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonTripsSelectMonthDate = new DevExpress.XtraBars.BarButtonItem();
            this.pnlDateSelectorPopupContainer = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.dateSelectorNavBar = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItem1 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem8 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroup2 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItem2 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem7 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroup3 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItem3 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem6 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroup4 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItem4 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem5 = new DevExpress.XtraNavBar.NavBarItem();
            this.btnRibbonClearDatabasePassword = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonReportPeriod = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonMapProvider = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonChangePassword = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonReportFolderDefaultLocation = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonStopInterval = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonReminderServiceInterval = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonCostCaptureMileage = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDatabaseAutoBackupLocation = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDeviceRegister = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDeviceDeregister = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDeviceRegisterReplacement = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonTripsCloseVehicle = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonAutoMarkRuleEdit = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonVehicleImport = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonVehicleExport = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDatabaseAutobackupSchedule = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonReportFolderAlternativeLocation = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonHelpCheckForUpdates = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonHelpAbout = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonCostCaptureVehicle = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonSecurityQuestion = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonRecoveryEmail = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonReminderLicenceRenewal = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonReminderCustom = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonAutoMarkRuleImport = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonProxySettings = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem44 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem45 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem46 = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem47 = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem48 = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonAgps = new DevExpress.XtraBars.BarButtonItem();
            this.prgDeviceUsage = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar3 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.btnRibbonAddManualTrip = new DevExpress.XtraBars.BarLinkContainerItem();
            this.btnRibbonReportSummary = new DevExpress.XtraBars.BarLinkContainerItem();
            this.btnRibbonReportDetailed = new DevExpress.XtraBars.BarLinkContainerItem();
            this.btnRibbonRememberMe = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonOpenDefaultReportLocation = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonOpenAlternativeReportLocation = new DevExpress.XtraBars.BarButtonItem();
            this.btnContextTripTypeBusiness = new DevExpress.XtraBars.BarButtonItem();
            this.btnContextTripTypePrivate = new DevExpress.XtraBars.BarButtonItem();
            this.btnContextTripTypeOther = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.btnContextAddTrip = new DevExpress.XtraBars.BarLinkContainerItem();
            this.btnContextAddTripBefore = new DevExpress.XtraBars.BarButtonItem();
            this.btnContextAddTripAfter = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem4 = new DevExpress.XtraBars.BarStaticItem();
            this.btnContextEditTripLocationNames = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem5 = new DevExpress.XtraBars.BarStaticItem();
            this.btnContextExportKml = new DevExpress.XtraBars.BarButtonItem();
            this.btnContextCombineTrips = new DevExpress.XtraBars.BarButtonItem();
            this.btnContextSplitTrip = new DevExpress.XtraBars.BarButtonItem();
            this.btnContextDeleteTrip = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem6 = new DevExpress.XtraBars.BarStaticItem();
            this.btnContextRenameStartLocation = new DevExpress.XtraBars.BarLinkContainerItem();
            this.btnContextStartLocationNew = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem7 = new DevExpress.XtraBars.BarStaticItem();
            this.btnContextRenameEndLocation = new DevExpress.XtraBars.BarLinkContainerItem();
            this.btnContextEndLocationNew = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem8 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem9 = new DevExpress.XtraBars.BarStaticItem();
            this.btnRemindersList = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonAutoCheckForUpdates = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonReportsCloseVehicle = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonReportsSelectVehicle = new DevExpress.XtraBars.BarLinkContainerItem();
            this.btnRibbonVehicleSelectVehicle = new DevExpress.XtraBars.BarLinkContainerItem();
            this.btnRibbonVehicleCloseVehicle = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDeviceCloseVehicle = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDeviceSelectVehicle = new DevExpress.XtraBars.BarLinkContainerItem();
            this.btnTripsDeviceDownload = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonTripsDeviceClear = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonTripsAgps = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonTripsPersonalLocationNameEdit = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonTripsAutoMarkRuleEdit = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonMaximumDatabaseBackups = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonBinaryFile2Csv = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonBinaryFileImport = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonReportsCostCaptureMileage = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonReportsReportPeriod = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonVehicleDetails = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonSynchroniseDevice = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonShrinkDatabase = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonVehiclePasswords = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonTripsPersonalLocationNameImport = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonTripsAdmin = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonOpenInstallationLocation = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonPersonalLocationNamesAdmin = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonSelectPersonalLocationName = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonVehicleCostReport = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonProgramDevice = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonClearSelectedDatabasePassword = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonReportsCostCaptureVehicle = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonTripsSelectDateRange = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonTripToBinaryFile = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDeviceDump = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonUserSettings = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonImportTripsFromAnotherDatabase = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonTripsAutoMarkRuleImport = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonLocalisationSettings = new DevExpress.XtraBars.BarButtonItem();
            this.btnTitleShare = new DevExpress.XtraBars.BarButtonItem();
            this.btnTitleLike = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonCloudBackup = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonCloudRestore = new DevExpress.XtraBars.BarButtonItem();
            this.lblCurrentOdometer = new DevExpress.XtraBars.BarStaticItem();
            this.btnRibbonOpenDatabaseInExplorer = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonHowToGuide = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonCloudWebsite = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDeviceCloudBackup = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDeviceCloudRestore = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDeviceCloudWebsite = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonVehicleCloudBackup = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonVehicleCloudRestore = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonVehicleCloudWebsite = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonTripsCloudBackup = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonTripsCloudRestore = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonTripsCloudWebsite = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonPreferencesCloudBackup = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonPreferencesCloudRestore = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonPreferencesCloudWebsite = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDevicePasswordReset = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDiagnostics = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDeviceImportV1 = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDeviceReset = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonPreferenceCurrency = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonRepairDatabase = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonFormattingOptions = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonShowVersions = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonPreferenceDistance = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonPreferenceTimeZone = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonPreferenceQuantity = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonTripsIncludeTimeZone = new DevExpress.XtraBars.BarButtonItem();
            this.lblTimeZone = new DevExpress.XtraBars.BarStaticItem();
            this.btnRibbonInstallationId = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonEnableRemoteControl = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonSentient = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonToggleDebugMode = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonPreferencesIncludeTimeZone = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonTimeZoneMapSelector = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonReseller = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonBuyDevice = new DevExpress.XtraBars.BarButtonItem();
            this.pnlStores = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.navStores = new DevExpress.XtraNavBar.NavBarGroup();
            this.btnRibbonSuggestionBox = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonRequestSupport = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonPerformHourlyTasks = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonVideoLinks = new DevExpress.XtraBars.BarButtonItem();
            this.pnlOnlineVideos = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.navBarControl2 = new DevExpress.XtraNavBar.NavBarControl();
            this.navOnlineVideos = new DevExpress.XtraNavBar.NavBarGroup();
            this.btnRibbonTestInternetGuide = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonBinaryFileVisualise = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDeviceLogInterval = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonConnectComPort = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonReportDetailedLandscape = new DevExpress.XtraBars.BarLinkContainerItem();
            this.btnRibbonVisualiseBluetoothTrip = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.pgDeviceLog = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgV1Import = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pgDeviceRegistration = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgDeviceCloud = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup16 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage7 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.pgCostCapture = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pgOdometer = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup24 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pgGeoNames = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pgAutoMarkRules = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup15 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgVehicleCloud = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpTrips = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.pgTripsDeviceLog = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pgTrips = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pgTripsGeoNames = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pgTripsAutoMarkRules = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgTripsCloud = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpReports = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.pgTripReports = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup17 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup13 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pgReportsCostCapture = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpPreferences = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup12 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgPreferencesCloud = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage6 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup14 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgApplicationTools = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgCloud = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage4 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup9 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup19 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup22 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pgAdministratorTools = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup11 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup25 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup26 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup21 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pgSupportTools = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup18 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup23 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup10 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup20 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemProgressBar2 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.smartGrid1 = new DraveTor.Windows.Forms.SmartGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.setAsAutomarkRuleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.businessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.privateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.addTripToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beforeTheSelectedTripToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beforeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.personaliseStartLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.personaliseEndLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newTagToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.editPersonalLocationNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.applyPersonalLocationNamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.applyAutomaticRulesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.applyAutomaticNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToKMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.combineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tripBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pnlTripsContainer = new DevExpress.XtraEditors.GroupControl();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.adminToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.picBackgroundLogo = new System.Windows.Forms.PictureBox();
            this.btnRibbonAutoMarkRuleAdd = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonPersonalLocationNameExport = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.pnlBackground = new System.Windows.Forms.Panel();
            this.lblBackgroundInfoText = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backstageViewControl1)).BeginInit();
            this.backstageViewControl1.SuspendLayout();
            this.backstageViewClientControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDateSelectorPopupContainer)).BeginInit();
            this.pnlDateSelectorPopupContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateSelectorNavBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStores)).BeginInit();
            this.pnlStores.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOnlineVideos)).BeginInit();
            this.pnlOnlineVideos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tripBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTripsContainer)).BeginInit();
            this.pnlTripsContainer.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBackgroundLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.pnlBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonDropDownControl = this.backstageViewControl1;
            this.ribbon.ApplicationIcon = global::DraveTor.UI.Properties.Resources.application_large;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.lblSelectedVehicle,
            this.lblAgpsStatus,
            this.btnRibbonDeviceDownload,
            this.btnRibbonDeviceClear,
            this.btnRibbonCombineTrips,
            this.btnRibbonSplitTrips,
            this.btnRibbonDeleteTrip,
            this.btnRibbonTripsSelectVehicle,
            this.btnRibbonSyncOdometer,
            this.btnRibbonReportCustom,
            this.btnRibbonPersonalLocationNameEdit,
            this.btnRibbonPersonalLocationNameImport,
            this.btnRibbonDatabaseBackup,
            this.btnRibbonDatabaseRestore,
            this.btnRibbonHelpManual,
            this.btnRibbonHelpWebsite,
            this.btnRibbonViewTrip,
            this.btnTitleDeviceDownload,
            this.btnTitleDeviceClear,
            this.btnTitleHelp,
            this.btnTitleWebsite,
            this.btnRibbonTripsSelectMonthDate,
            this.btnRibbonClearDatabasePassword,
            this.btnRibbonReportPeriod,
            this.btnRibbonMapProvider,
            this.btnRibbonChangePassword,
            this.btnRibbonReportFolderDefaultLocation,
            this.btnRibbonStopInterval,
            this.btnRibbonReminderServiceInterval,
            this.btnRibbonCostCaptureMileage,
            this.btnRibbonDatabaseAutoBackupLocation,
            this.btnRibbonDeviceRegister,
            this.btnRibbonDeviceDeregister,
            this.btnRibbonDeviceRegisterReplacement,
            this.btnRibbonTripsCloseVehicle,
            this.btnRibbonAutoMarkRuleEdit,
            this.btnRibbonVehicleImport,
            this.btnRibbonVehicleExport,
            this.btnRibbonDatabaseAutobackupSchedule,
            this.btnRibbonReportFolderAlternativeLocation,
            this.btnRibbonHelpCheckForUpdates,
            this.btnRibbonHelpAbout,
            this.btnRibbonCostCaptureVehicle,
            this.btnRibbonSecurityQuestion,
            this.btnRibbonRecoveryEmail,
            this.btnRibbonReminderLicenceRenewal,
            this.btnRibbonReminderCustom,
            this.btnRibbonAutoMarkRuleImport,
            this.btnRibbonProxySettings,
            this.barButtonItem44,
            this.barButtonItem45,
            this.barButtonItem46,
            this.barStaticItem1,
            this.barButtonItem47,
            this.barStaticItem2,
            this.barButtonItem48,
            this.btnRibbonAgps,
            this.prgDeviceUsage,
            this.btnRibbonAddManualTrip,
            this.btnRibbonReportSummary,
            this.btnRibbonReportDetailed,
            this.btnRibbonRememberMe,
            this.btnRibbonOpenDefaultReportLocation,
            this.btnRibbonOpenAlternativeReportLocation,
            this.btnContextTripTypeBusiness,
            this.btnContextTripTypePrivate,
            this.btnContextTripTypeOther,
            this.barStaticItem3,
            this.btnContextAddTrip,
            this.btnContextAddTripBefore,
            this.btnContextAddTripAfter,
            this.barStaticItem4,
            this.btnContextEditTripLocationNames,
            this.barStaticItem5,
            this.btnContextExportKml,
            this.btnContextCombineTrips,
            this.btnContextSplitTrip,
            this.btnContextDeleteTrip,
            this.barStaticItem6,
            this.btnContextRenameStartLocation,
            this.btnContextRenameEndLocation,
            this.btnContextStartLocationNew,
            this.barStaticItem7,
            this.btnContextEndLocationNew,
            this.barStaticItem8,
            this.barStaticItem9,
            this.btnRemindersList,
            this.btnRibbonAutoCheckForUpdates,
            this.btnRibbonReportsCloseVehicle,
            this.btnRibbonReportsSelectVehicle,
            this.btnRibbonVehicleSelectVehicle,
            this.btnRibbonVehicleCloseVehicle,
            this.btnRibbonDeviceCloseVehicle,
            this.btnRibbonDeviceSelectVehicle,
            this.btnTripsDeviceDownload,
            this.btnRibbonTripsDeviceClear,
            this.btnRibbonTripsAgps,
            this.btnRibbonTripsPersonalLocationNameEdit,
            this.btnRibbonTripsAutoMarkRuleEdit,
            this.btnRibbonMaximumDatabaseBackups,
            this.btnRibbonBinaryFile2Csv,
            this.btnRibbonBinaryFileImport,
            this.btnRibbonReportsCostCaptureMileage,
            this.btnRibbonReportsReportPeriod,
            this.btnRibbonVehicleDetails,
            this.btnRibbonSynchroniseDevice,
            this.btnRibbonShrinkDatabase,
            this.barButtonItem2,
            this.btnRibbonVehiclePasswords,
            this.btnRibbonTripsPersonalLocationNameImport,
            this.btnRibbonTripsAdmin,
            this.btnRibbonOpenInstallationLocation,
            this.btnRibbonPersonalLocationNamesAdmin,
            this.btnRibbonSelectPersonalLocationName,
            this.btnRibbonVehicleCostReport,
            this.btnRibbonProgramDevice,
            this.btnRibbonClearSelectedDatabasePassword,
            this.btnRibbonReportsCostCaptureVehicle,
            this.btnRibbonTripsSelectDateRange,
            this.btnRibbonTripToBinaryFile,
            this.btnRibbonDeviceDump,
            this.btnRibbonUserSettings,
            this.btnRibbonImportTripsFromAnotherDatabase,
            this.btnRibbonTripsAutoMarkRuleImport,
            this.btnRibbonLocalisationSettings,
            this.btnTitleShare,
            this.btnTitleLike,
            this.btnRibbonCloudBackup,
            this.btnRibbonCloudRestore,
            this.lblCurrentOdometer,
            this.btnRibbonOpenDatabaseInExplorer,
            this.btnRibbonHowToGuide,
            this.btnRibbonCloudWebsite,
            this.btnRibbonDeviceCloudBackup,
            this.btnRibbonDeviceCloudRestore,
            this.btnRibbonDeviceCloudWebsite,
            this.btnRibbonVehicleCloudBackup,
            this.btnRibbonVehicleCloudRestore,
            this.btnRibbonVehicleCloudWebsite,
            this.btnRibbonTripsCloudBackup,
            this.btnRibbonTripsCloudRestore,
            this.btnRibbonTripsCloudWebsite,
            this.btnRibbonPreferencesCloudBackup,
            this.btnRibbonPreferencesCloudRestore,
            this.btnRibbonPreferencesCloudWebsite,
            this.btnRibbonDevicePasswordReset,
            this.btnRibbonDiagnostics,
            this.btnRibbonDeviceImportV1,
            this.btnRibbonDeviceReset,
            this.btnRibbonPreferenceCurrency,
            this.btnRibbonRepairDatabase,
            this.btnRibbonFormattingOptions,
            this.btnRibbonShowVersions,
            this.btnRibbonPreferenceDistance,
            this.btnRibbonPreferenceTimeZone,
            this.btnRibbonPreferenceQuantity,
            this.btnRibbonTripsIncludeTimeZone,
            this.lblTimeZone,
            this.btnRibbonInstallationId,
            this.btnRibbonEnableRemoteControl,
            this.btnRibbonSentient,
            this.btnRibbonToggleDebugMode,
            this.btnRibbonPreferencesIncludeTimeZone,
            this.btnRibbonTimeZoneMapSelector,
            this.btnRibbonReseller,
            this.btnRibbonBuyDevice,
            this.btnRibbonSuggestionBox,
            this.btnRibbonRequestSupport,
            this.btnRibbonPerformHourlyTasks,
            this.btnRibbonVideoLinks,
            this.btnRibbonTestInternetGuide,
            this.btnRibbonBinaryFileVisualise,
            this.btnRibbonDeviceLogInterval,
            this.btnRibbonConnectComPort,
            this.btnRibbonReportDetailedLandscape,
            this.btnRibbonVisualiseBluetoothTrip});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ribbon.MaxItemId = 252;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage2,
            this.ribbonPage7,
            this.rpTrips,
            this.rpReports,
            this.rpPreferences,
            this.ribbonPage6,
            this.ribbonPage4,
            this.pgAdministratorTools,
            this.pgSupportTools});
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitleDeviceDownload);
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitleDeviceClear);
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitleHelp);
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitleWebsite);
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitleShare);
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitleLike);
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1,
            this.repositoryItemProgressBar2,
            this.repositoryItemProgressBar3});
            this.ribbon.Size = new System.Drawing.Size(966, 144);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            // 
            // backstageViewControl1
            // 
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl1);
            this.backstageViewControl1.Images = this.imageCollection1;
            this.backstageViewControl1.Items.Add(this.btnBackstageDeviceDownload);
            this.backstageViewControl1.Items.Add(this.btnBackstageDeviceClear);
            this.backstageViewControl1.Items.Add(this.backstageViewItemSeparator2);
            this.backstageViewControl1.Items.Add(this.btnBackstageSelectVehicle);
            this.backstageViewControl1.Items.Add(this.backstageSeperatorCloud);
            this.backstageViewControl1.Items.Add(this.btnBackstageCloudBackup);
            this.backstageViewControl1.Items.Add(this.btnBackstageCloudRestore);
            this.backstageViewControl1.Items.Add(this.btnBackstageCloudWebsite);
            this.backstageViewControl1.Items.Add(this.backstageViewItemSeparator4);
            this.backstageViewControl1.Items.Add(this.btnBackstageHelp);
            this.backstageViewControl1.Items.Add(this.btnBackstageWebsite);
            this.backstageViewControl1.Items.Add(this.backstageViewItemSeparator1);
            this.backstageViewControl1.Items.Add(this.btnBackstageExit);
            this.backstageViewControl1.Location = new System.Drawing.Point(294, 0);
            this.backstageViewControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.backstageViewControl1.Name = "backstageViewControl1";
            this.backstageViewControl1.OwnerControl = this.ribbon;
            this.backstageViewControl1.SelectedTab = this.btnBackstageSelectVehicle;
            this.backstageViewControl1.SelectedTabIndex = 3;
            this.backstageViewControl1.Size = new System.Drawing.Size(548, 462);
            this.backstageViewControl1.TabIndex = 17;
            // 
            // backstageViewClientControl1
            // 
            this.backstageViewClientControl1.Controls.Add(this.vehicleSelector1);
            this.backstageViewClientControl1.Location = new System.Drawing.Point(182, 2);
            this.backstageViewClientControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.backstageViewClientControl1.Name = "backstageViewClientControl1";
            this.backstageViewClientControl1.Size = new System.Drawing.Size(366, 460);
            this.backstageViewClientControl1.TabIndex = 1;
            // 
            // vehicleSelector1
            // 
            this.vehicleSelector1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vehicleSelector1.Location = new System.Drawing.Point(0, 0);
            this.vehicleSelector1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.vehicleSelector1.Name = "vehicleSelector1";
            this.vehicleSelector1.Size = new System.Drawing.Size(366, 460);
            this.vehicleSelector1.TabIndex = 0;
            this.vehicleSelector1.VehicleSelected += new DraveTor.UI.Controls.VehicleSelectedHandler(this.vehicleSelector1_VehicleSelected);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "Asset 1@600x.png");
            this.imageCollection1.Images.SetKeyName(1, "Asset 8@600x.png");
            this.imageCollection1.Images.SetKeyName(2, "Asset 9@600x.png");
            // 
            // btnBackstageDeviceDownload
            // 
            this.btnBackstageDeviceDownload.Caption = "Device Download";
            this.btnBackstageDeviceDownload.Enabled = false;
            this.btnBackstageDeviceDownload.Glyph = global::DraveTor.UI.Properties.Resources.download_32x32;
            this.btnBackstageDeviceDownload.Name = "btnBackstageDeviceDownload";
            this.btnBackstageDeviceDownload.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnBackstageDeviceDownload_ItemClick);
            // 
            // btnBackstageDeviceClear
            // 
            this.btnBackstageDeviceClear.Caption = "Clear Device";
            this.btnBackstageDeviceClear.Enabled = false;
            this.btnBackstageDeviceClear.Glyph = global::DraveTor.UI.Properties.Resources.clear_32x32;
            this.btnBackstageDeviceClear.Name = "btnBackstageDeviceClear";
            this.btnBackstageDeviceClear.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnBackstageConfigureDevice_ItemClick);
            // 
            // backstageViewItemSeparator2
            // 
            this.backstageViewItemSeparator2.Name = "backstageViewItemSeparator2";
            // 
            // btnBackstageSelectVehicle
            // 
            this.btnBackstageSelectVehicle.Caption = "Select Vehicle";
            this.btnBackstageSelectVehicle.ContentControl = this.backstageViewClientControl1;
            this.btnBackstageSelectVehicle.Enabled = false;
            this.btnBackstageSelectVehicle.Glyph = global::DraveTor.UI.Properties.Resources._2V_cars_and_arrow;
            this.btnBackstageSelectVehicle.Name = "btnBackstageSelectVehicle";
            this.btnBackstageSelectVehicle.Selected = true;
            // 
            // backstageSeperatorCloud
            // 
            this.backstageSeperatorCloud.Name = "backstageSeperatorCloud";
            // 
            // btnBackstageCloudBackup
            // 
            this.btnBackstageCloudBackup.Appearance.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold);
            this.btnBackstageCloudBackup.Appearance.Options.UseFont = true;
            this.btnBackstageCloudBackup.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold);
            this.btnBackstageCloudBackup.AppearanceDisabled.Options.UseFont = true;
            this.btnBackstageCloudBackup.AppearanceHover.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold);
            this.btnBackstageCloudBackup.AppearanceHover.Options.UseFont = true;
            this.btnBackstageCloudBackup.AppearancePressed.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold);
            this.btnBackstageCloudBackup.AppearancePressed.Options.UseFont = true;
            this.btnBackstageCloudBackup.Caption = "Offsite Backup";
            this.btnBackstageCloudBackup.Glyph = global::DraveTor.UI.Properties.Resources.cloudUpload_32x32;
            this.btnBackstageCloudBackup.Name = "btnBackstageCloudBackup";
            this.btnBackstageCloudBackup.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnBackstageCloudBackup_ItemClick);
            // 
            // btnBackstageCloudRestore
            // 
            this.btnBackstageCloudRestore.Appearance.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold);
            this.btnBackstageCloudRestore.Appearance.Options.UseFont = true;
            this.btnBackstageCloudRestore.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold);
            this.btnBackstageCloudRestore.AppearanceDisabled.Options.UseFont = true;
            this.btnBackstageCloudRestore.AppearanceHover.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold);
            this.btnBackstageCloudRestore.AppearanceHover.Options.UseFont = true;
            this.btnBackstageCloudRestore.AppearancePressed.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold);
            this.btnBackstageCloudRestore.AppearancePressed.Options.UseFont = true;
            this.btnBackstageCloudRestore.Caption = "Offsite Restore";
            this.btnBackstageCloudRestore.Glyph = global::DraveTor.UI.Properties.Resources.cloudDownload_32x32;
            this.btnBackstageCloudRestore.Name = "btnBackstageCloudRestore";
            this.btnBackstageCloudRestore.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnBackstageCloudRestore_ItemClick);
            // 
            // btnBackstageCloudWebsite
            // 
            this.btnBackstageCloudWebsite.Appearance.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold);
            this.btnBackstageCloudWebsite.Appearance.Options.UseFont = true;
            this.btnBackstageCloudWebsite.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold);
            this.btnBackstageCloudWebsite.AppearanceDisabled.Options.UseFont = true;
            this.btnBackstageCloudWebsite.AppearanceHover.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold);
            this.btnBackstageCloudWebsite.AppearanceHover.Options.UseFont = true;
            this.btnBackstageCloudWebsite.AppearancePressed.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold);
            this.btnBackstageCloudWebsite.AppearancePressed.Options.UseFont = true;
            this.btnBackstageCloudWebsite.Caption = "Browse";
            this.btnBackstageCloudWebsite.Glyph = global::DraveTor.UI.Properties.Resources.cloudSearch_32x32;
            this.btnBackstageCloudWebsite.Name = "btnBackstageCloudWebsite";
            this.btnBackstageCloudWebsite.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnBackstageCloudWebsite_ItemClick);
            // 
            // backstageViewItemSeparator4
            // 
            this.backstageViewItemSeparator4.Name = "backstageViewItemSeparator4";
            // 
            // btnBackstageHelp
            // 
            this.btnBackstageHelp.Caption = "Help";
            this.btnBackstageHelp.Glyph = global::DraveTor.UI.Properties.Resources.orangebook_question_large;
            this.btnBackstageHelp.Name = "btnBackstageHelp";
            this.btnBackstageHelp.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnBackstageHelp_ItemClick);
            // 
            // btnBackstageWebsite
            // 
            this.btnBackstageWebsite.Caption = "Little LogBook Website";
            this.btnBackstageWebsite.Glyph = ((System.Drawing.Image)(resources.GetObject("btnBackstageWebsite.Glyph")));
            this.btnBackstageWebsite.Name = "btnBackstageWebsite";
            this.btnBackstageWebsite.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnBackstageWebsite_ItemClick);
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // btnBackstageExit
            // 
            this.btnBackstageExit.Caption = "Exit";
            this.btnBackstageExit.Glyph = ((System.Drawing.Image)(resources.GetObject("btnBackstageExit.Glyph")));
            this.btnBackstageExit.Name = "btnBackstageExit";
            this.btnBackstageExit.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnBackstageExit_ItemClick);
            // 
            // lblSelectedVehicle
            // 
            this.lblSelectedVehicle.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.lblSelectedVehicle.Caption = "lblSelectedVehicle";
            this.lblSelectedVehicle.Id = 1;
            this.lblSelectedVehicle.Name = "lblSelectedVehicle";
            this.lblSelectedVehicle.TextAlignment = System.Drawing.StringAlignment.Near;
            this.lblSelectedVehicle.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // lblAgpsStatus
            // 
            this.lblAgpsStatus.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.lblAgpsStatus.Caption = "lblAgpsStatus";
            this.lblAgpsStatus.Id = 4;
            this.lblAgpsStatus.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.business;
            this.lblAgpsStatus.Name = "lblAgpsStatus";
            this.lblAgpsStatus.TextAlignment = System.Drawing.StringAlignment.Near;
            this.lblAgpsStatus.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // btnRibbonDeviceDownload
            // 
            this.btnRibbonDeviceDownload.Caption = "Download";
            this.btnRibbonDeviceDownload.Id = 5;
            this.btnRibbonDeviceDownload.ImageOptions.Image = global::DraveTor.UI.Properties.Resources.download_16x16;
            this.btnRibbonDeviceDownload.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.download_32x32;
            this.btnRibbonDeviceDownload.Name = "btnRibbonDeviceDownload";
            toolTipTitleItem1.Appearance.Image = global::DraveTor.UI.Properties.Resources.info_16x163;
            toolTipTitleItem1.Appearance.Options.UseImage = true;
            toolTipTitleItem1.Image = global::DraveTor.UI.Properties.Resources.info_16x163;
            toolTipTitleItem1.Text = "Download Trip Data";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Download from the device to your computer.";
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "Ensure the device is plugged into the computer. Press the download icon and all " +
    "data will be transferred to the computer for your editing and review.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.btnRibbonDeviceDownload.SuperTip = superToolTip1;
            this.btnRibbonDeviceDownload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDeviceDownload_ItemClick);
            // 
            // btnRibbonDeviceClear
            // 
            this.btnRibbonDeviceClear.Caption = "Clear";
            this.btnRibbonDeviceClear.Id = 6;
            this.btnRibbonDeviceClear.ImageOptions.Image = global::DraveTor.UI.Properties.Resources.clear_16x16;
            this.btnRibbonDeviceClear.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.clear_32x32;
            this.btnRibbonDeviceClear.Name = "btnRibbonDeviceClear";
            toolTipTitleItem3.Appearance.Image = global::DraveTor.UI.Properties.Resources.info_16x16;
            toolTipTitleItem3.Appearance.Options.UseImage = true;
            toolTipTitleItem3.Image = global::DraveTor.UI.Properties.Resources.info_16x16;
            toolTipTitleItem3.Text = "Clear Device";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Clear recorded data from the device after download.";
            toolTipTitleItem4.LeftIndent = 6;
            toolTipTitleItem4.Text = "Your device can record up to 210 Hours of driving data, ensure the device is clea" +
    "red regularly. Once the device is full it stops recording.";
            superToolTip2.Items.Add(toolTipTitleItem3);
            superToolTip2.Items.Add(toolTipItem2);
            superToolTip2.Items.Add(toolTipSeparatorItem2);
            superToolTip2.Items.Add(toolTipTitleItem4);
            this.btnRibbonDeviceClear.SuperTip = superToolTip2;
            this.btnRibbonDeviceClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDeviceClear_ItemClick);
            // 
            // btnRibbonCombineTrips
            // 
            this.btnRibbonCombineTrips.Caption = "Combine";
            this.btnRibbonCombineTrips.Id = 7;
            this.btnRibbonCombineTrips.ImageOptions.Image = global::DraveTor.UI.Properties.Resources.merge_16x16;
            this.btnRibbonCombineTrips.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.merge_32x32;
            this.btnRibbonCombineTrips.Name = "btnRibbonCombineTrips";
            toolTipTitleItem5.Appearance.Image = global::DraveTor.UI.Properties.Resources.info_16x16;
            toolTipTitleItem5.Appearance.Options.UseImage = true;
            toolTipTitleItem5.Image = global::DraveTor.UI.Properties.Resources.info_16x16;
            toolTipTitleItem5.Text = "Combine Trips";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Combine sequential trips";
            toolTipTitleItem6.LeftIndent = 6;
            toolTipTitleItem6.Text = "Combine the selected trips to reflect combined mileage, but not the detail of th" +
    "e individual trips.";
            superToolTip3.Items.Add(toolTipTitleItem5);
            superToolTip3.Items.Add(toolTipItem3);
            superToolTip3.Items.Add(toolTipSeparatorItem3);
            superToolTip3.Items.Add(toolTipTitleItem6);
            this.btnRibbonCombineTrips.SuperTip = superToolTip3;
            this.btnRibbonCombineTrips.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonCombineTrips_ItemClick);
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
            InitializeComponentPart6();
            InitializeComponentPart7();
            InitializeComponentPart8();
            InitializeComponentPart9();
        }
        #endregion
    }
}
