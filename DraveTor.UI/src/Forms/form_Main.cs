/*
 * Holds the fields, controls and lazily built properties of the application's main ribbon window,
 * as one part of the partial class form_Main, which derives from ApplicationForm. The fields fall
 * into three groups: timers, busy flags and cached run-time data; two Win32 window-message
 * constants; and the DevExpress ribbon, backstage, status-bar, popup and navigation controls,
 * alongside WinForms context menus, a grid, a binding source and panels. The public properties
 * expose the trip list, the trip types, the public IP address, a map location and the background
 * info text. Trips, TripTypes and BackgroundInfoTextTemplate test their backing field for null on
 * every read and build the value only then, so later reads reuse the same object. Resetting one of
 * those backing fields to null makes the next read rebuild it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;

using DraveTor.BusinessObjects;

using GMap.NET;

namespace DraveTor.UI.Forms
{
    public partial class form_Main : ApplicationForm
    {
        /// <summary>
        /// DevExpress splash-screen manager kept in a field so one instance can be reached from
        /// more than one method; it is null until assigned.
        /// </summary>
        private SplashScreenManager _waitScreenManager;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread unless its
        /// SynchronizingObject is set, so a handler that touches controls of this form has to
        /// marshal back to the UI thread, for example with Invoke.
        /// </summary>
        private System.Timers.Timer _taskTimer;
        /// <summary>
        /// Tick counter, initialised to zero; as an int it can count up to 2,147,483,647 before an
        /// unchecked increment wraps it to a negative value.
        /// </summary>
        private int _taskTimerTickCount = 0;

        /// <summary>
        /// Shutdown and update-check state flags; both start false, as C# defaults bool fields to
        /// false.
        /// </summary>
        private bool _isShuttingDown;
        private bool _isCheckingForUpdates;

        /// <summary>
        /// Backing fields for Trips and TripTypes, which create them on first read; code in this
        /// class that reads the fields directly, rather than through the properties, can still find
        /// them null.
        /// </summary>
        private List<Trip> _trips;
        private List<TripType> _tripTypes;

        /// <summary>
        /// Text templates: _backgroundInfoTextTemplate is filled lazily by
        /// BackgroundInfoTextTemplate below, while the other four have no accessor here and stay
        /// null until assigned.
        /// </summary>
        private string _backgroundInfoTextTemplate;
        private string _oldGenerationDeviceNoticeTemplate;
        private string _securitySetupNoteTemplate;
        private string _termsAndConditionsTemplate;
        private string _tipsTemplate;

        /// <summary>
        /// Download and reminders busy flags; both start false.
        /// </summary>
        private bool _downloadBusy;
        private bool _remindersBusy;

        /// <summary>
        /// Backing field for PublicIpAddress, held as a plain string with no parsing, and null
        /// until the setter runs.
        /// </summary>
        private string _publicIpAddress;

        /// <summary>
        /// Loading flag, false by default.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// Reference to a form_DeviceProgram window; null until a method assigns it.
        /// </summary>
        private form_DeviceProgram _activeDeviceProgramScreen;

        /// <summary>
        /// Task busy flag, false by default; it is separate from _taskTimerTickCount, which counts
        /// ticks rather than marking work in progress.
        /// </summary>
        private bool _isTasksBusy;

        /// <summary>
        /// Standard Win32 message codes: WM_DESTROY (0x0002) is sent when a window is being
        /// destroyed, and WM_DEVICECHANGE (0x0219) when the hardware configuration changes, such as
        /// a USB or serial device being attached or removed. As public const values they are copied
        /// into any assembly that compiles against them, so changing them here does not update such
        /// callers until those are rebuilt.
        /// </summary>
        public const int WM_DESTROY = 2;
        public const int WM_DEVICECHANGE = 0x0219;

        /// <summary>
        /// BackgroundWorker raises RunWorkerCompleted on the synchronisation context captured when
        /// RunWorkerAsync is called, so starting it from the UI thread lets its completion handler
        /// touch controls directly.
        /// </summary>
        private BackgroundWorker splashScreenCloseTrigger;

        /// <summary>
        /// Cloud backup and restore state flags; both start false.
        /// </summary>
        private bool _isCloudBackupFacilityBackingUp;
        private bool _isCloudBackupFacilityRestoring;
        /// <summary>
        /// Holds a device dump file name as a string; null until assigned.
        /// </summary>
        private string _previousDeviceDumpFilename;

        /// <summary>
        /// Two more System.Timers.Timer instances; like _taskTimer, their Elapsed events arrive off
        /// the UI thread unless SynchronizingObject is set.
        /// </summary>
        private System.Timers.Timer _timerAdministratorTools;
        private System.Timers.Timer _timerSupportTools;
        /// <summary>
        /// Nullable decimal: null means no COM port number is held, so callers must test HasValue
        /// before reading Value, which throws InvalidOperationException when the value is null.
        /// </summary>
        private decimal? lastComPortNumber;

        /// <summary>
        /// WinForms designer container for non-visual components; this field and every control
        /// field from here on are reference fields that stay null until assigned at run time.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Ribbon pages, groups and bar items each have their own field; buttons with the same role
        /// on several pages, such as the select-vehicle, close-vehicle, device and cloud buttons,
        /// are separate instances, so setting Enabled or Visible on one leaves the others
        /// unchanged.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpTrips;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup pgDeviceLog;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.BarStaticItem lblSelectedVehicle;
        private DevExpress.XtraBars.BarStaticItem lblAgpsStatus;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDeviceDownload;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDeviceClear;
        private DevExpress.XtraBars.BarButtonItem btnRibbonCombineTrips;
        private DevExpress.XtraBars.BarButtonItem btnRibbonSplitTrips;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDeleteTrip;
        private DevExpress.XtraBars.BarLinkContainerItem btnRibbonTripsSelectVehicle;
        private DevExpress.XtraBars.BarButtonItem btnRibbonSyncOdometer;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpReports;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup pgTripReports;
        private DevExpress.XtraBars.BarButtonItem btnRibbonReportCustom;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup pgAutoMarkRules;
        private DevExpress.XtraBars.BarButtonItem btnRibbonPersonalLocationNameEdit;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup pgGeoNames;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDatabaseBackup;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDatabaseRestore;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage4;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup pgTrips;
        private DevExpress.XtraBars.BarButtonItem btnRibbonHelpManual;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup9;
        private DevExpress.XtraBars.BarButtonItem btnRibbonHelpWebsite;
        private DevExpress.XtraBars.Ribbon.BackstageViewControl backstageViewControl1;
        /// <summary>
        /// WinForms BindingSource; controls bound to it follow its DataSource and Current position,
        /// and when the source is a plain List&lt;T&gt; it does not notice items added to or
        /// removed from that list until ResetBindings is called.
        /// </summary>
        private System.Windows.Forms.BindingSource tripBindingSource;
        private DevExpress.XtraNavBar.NavBarControl dateSelectorNavBar;
        private DraveTor.Windows.Forms.SmartGrid smartGrid1;
        private DevExpress.XtraBars.BarButtonItem btnRibbonViewTrip;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnBackstageDeviceDownload;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnBackstageDeviceClear;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator2;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageSeperatorCloud;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnBackstageHelp;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnBackstageWebsite;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnBackstageExit;
        /// <summary>
        /// Title-bar buttons are further separate bar items, independent of the ribbon and
        /// backstage buttons with similar names.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem btnTitleDeviceDownload;
        private DevExpress.XtraBars.BarButtonItem btnTitleDeviceClear;
        private DevExpress.XtraBars.BarButtonItem btnTitleHelp;
        private DevExpress.XtraBars.BarButtonItem btnTitleWebsite;
        private DevExpress.XtraEditors.GroupControl pnlTripsContainer;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraBars.BarButtonItem btnRibbonTripsSelectMonthDate;
        /// <summary>
        /// DevExpress PopupControlContainer; like pnlStores and pnlOnlineVideos it stays hidden
        /// until it is shown as a drop-down or through its ShowPopup method.
        /// </summary>
        private DevExpress.XtraBars.PopupControlContainer pnlDateSelectorPopupContainer;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
        private DevExpress.XtraNavBar.NavBarItem navBarItem1;
        private DevExpress.XtraNavBar.NavBarItem navBarItem8;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup2;
        private DevExpress.XtraNavBar.NavBarItem navBarItem2;
        private DevExpress.XtraNavBar.NavBarItem navBarItem7;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup3;
        private DevExpress.XtraNavBar.NavBarItem navBarItem3;
        private DevExpress.XtraNavBar.NavBarItem navBarItem6;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup4;
        private DevExpress.XtraNavBar.NavBarItem navBarItem4;
        private DevExpress.XtraNavBar.NavBarItem navBarItem5;
        private DevExpress.XtraBars.BarButtonItem btnRibbonClearDatabasePassword;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup11;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpPreferences;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup12;
        private DevExpress.XtraBars.BarButtonItem btnRibbonReportPeriod;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProvider;
        private DevExpress.XtraBars.BarButtonItem btnRibbonChangePassword;
        private DevExpress.XtraBars.BarButtonItem btnRibbonReportFolderDefaultLocation;
        private DevExpress.XtraBars.BarButtonItem btnRibbonStopInterval;
        private DevExpress.XtraBars.BarButtonItem btnRibbonReminderServiceInterval;
        private DevExpress.XtraBars.BarButtonItem btnRibbonCostCaptureMileage;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDatabaseAutoBackupLocation;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup13;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage6;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup14;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup pgCostCapture;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup pgDeviceRegistration;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDeviceRegister;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDeviceDeregister;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDeviceRegisterReplacement;
        private DevExpress.XtraBars.BarButtonItem btnRibbonTripsCloseVehicle;
        private DevExpress.XtraBars.BarButtonItem btnRibbonAutoMarkRuleEdit;
        private DevExpress.XtraBars.BarButtonItem btnRibbonVehicleImport;
        private DevExpress.XtraBars.BarButtonItem btnRibbonVehicleExport;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDatabaseAutobackupSchedule;
        private DevExpress.XtraBars.BarButtonItem btnRibbonReportFolderAlternativeLocation;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup10;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup19;
        private DevExpress.XtraBars.Ribbon.RibbonPage pgAdministratorTools;
        private DevExpress.XtraBars.BarButtonItem btnRibbonHelpCheckForUpdates;
        private DevExpress.XtraBars.BarButtonItem btnRibbonHelpAbout;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup22;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage7;
        private DevExpress.XtraBars.BarButtonItem btnRibbonCostCaptureVehicle;
        /// <summary>
        /// Two kinds of context menu exist side by side: WinForms ContextMenuStrip menus with
        /// ToolStripMenuItem entries, and a DevExpress PopupMenu with the btnContext bar items
        /// further down; they are independent objects, so an entry enabled or hidden in one does
        /// not change its namesake in the other.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem businessToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem privateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otherToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem addTripToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beforeTheSelectedTripToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beforeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem personaliseStartLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem personaliseEndLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setAsAutomarkRuleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editPersonalLocationNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToKMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem combineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem splitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup pgOdometer;
        private DevExpress.XtraBars.BarButtonItem btnRibbonSecurityQuestion;
        private DevExpress.XtraBars.BarButtonItem btnRibbonRecoveryEmail;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup24;
        private DevExpress.XtraBars.BarButtonItem btnRibbonReminderLicenceRenewal;
        private DevExpress.XtraBars.BarButtonItem btnRibbonReminderCustom;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraBars.Ribbon.BackstageViewClientControl backstageViewClientControl1;
        private DevExpress.XtraBars.Ribbon.BackstageViewTabItem btnBackstageSelectVehicle;
        private DevExpress.XtraBars.BarButtonItem btnRibbonProxySettings;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem44;
        private DevExpress.XtraBars.BarButtonItem barButtonItem45;
        private DevExpress.XtraBars.BarButtonItem barButtonItem46;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem47;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem48;
        private DevExpress.XtraBars.BarButtonItem btnRibbonAgps;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar2;
        /// <summary>
        /// BarEditItem that shows its EditValue through a RepositoryItemProgressBar; the repository
        /// item holds the editor settings, such as Minimum and Maximum, while the bar item carries
        /// the value itself.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem prgDeviceUsage;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar3;
        private System.Windows.Forms.PictureBox picBackgroundLogo;
        private DevExpress.XtraBars.BarLinkContainerItem btnRibbonAddManualTrip;
        private DevExpress.XtraBars.BarLinkContainerItem btnRibbonReportSummary;
        private DevExpress.XtraBars.BarLinkContainerItem btnRibbonReportDetailed;
        private DevExpress.XtraBars.BarButtonItem btnRibbonRememberMe;
        private DevExpress.XtraBars.BarButtonItem btnRibbonAutoMarkRuleImport;
        private DevExpress.XtraBars.BarButtonItem btnRibbonAutoMarkRuleAdd;
        private DevExpress.XtraBars.BarButtonItem btnRibbonPersonalLocationNameExport;
        private DevExpress.XtraBars.BarButtonItem btnRibbonPersonalLocationNameImport;
        private DevExpress.XtraBars.BarButtonItem btnRibbonOpenDefaultReportLocation;
        private DevExpress.XtraBars.BarButtonItem btnRibbonOpenAlternativeReportLocation;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private System.Windows.Forms.ToolStripMenuItem newTagToolStripMenuItem1;
        private DraveTor.UI.Controls.VehicleSelector vehicleSelector1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private DevExpress.XtraBars.BarButtonItem btnContextTripTypeBusiness;
        private DevExpress.XtraBars.BarButtonItem btnContextTripTypePrivate;
        private DevExpress.XtraBars.BarButtonItem btnContextTripTypeOther;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private DevExpress.XtraBars.BarLinkContainerItem btnContextAddTrip;
        private DevExpress.XtraBars.BarButtonItem btnContextAddTripBefore;
        private DevExpress.XtraBars.BarButtonItem btnContextAddTripAfter;
        private DevExpress.XtraBars.BarStaticItem barStaticItem4;
        private DevExpress.XtraBars.BarButtonItem btnContextEditTripLocationNames;
        private DevExpress.XtraBars.BarStaticItem barStaticItem5;
        private DevExpress.XtraBars.BarButtonItem btnContextExportKml;
        private DevExpress.XtraBars.BarButtonItem btnContextCombineTrips;
        private DevExpress.XtraBars.BarButtonItem btnContextSplitTrip;
        private DevExpress.XtraBars.BarButtonItem btnContextDeleteTrip;
        private DevExpress.XtraBars.BarStaticItem barStaticItem6;
        private DevExpress.XtraBars.BarLinkContainerItem btnContextRenameStartLocation;
        private DevExpress.XtraBars.BarButtonItem btnContextStartLocationNew;
        private DevExpress.XtraBars.BarStaticItem barStaticItem7;
        private DevExpress.XtraBars.BarLinkContainerItem btnContextRenameEndLocation;
        private DevExpress.XtraBars.BarButtonItem btnContextEndLocationNew;
        private DevExpress.XtraBars.BarStaticItem barStaticItem8;
        private DevExpress.XtraBars.BarStaticItem barStaticItem9;
        private DevExpress.XtraBars.BarButtonItem btnRemindersList;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarButtonItem btnRibbonAutoCheckForUpdates;
        private DevExpress.XtraBars.BarButtonItem btnRibbonReportsCloseVehicle;
        private DevExpress.XtraBars.BarLinkContainerItem btnRibbonReportsSelectVehicle;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
        private DevExpress.XtraBars.BarLinkContainerItem btnRibbonVehicleSelectVehicle;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup15;
        private DevExpress.XtraBars.BarButtonItem btnRibbonVehicleCloseVehicle;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDeviceCloseVehicle;
        private DevExpress.XtraBars.BarLinkContainerItem btnRibbonDeviceSelectVehicle;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup16;
        private DevExpress.XtraBars.BarButtonItem btnTripsDeviceDownload;
        private DevExpress.XtraBars.BarButtonItem btnRibbonTripsDeviceClear;
        private DevExpress.XtraBars.BarButtonItem btnRibbonTripsAgps;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup pgTripsDeviceLog;
        private DevExpress.XtraBars.BarButtonItem btnRibbonTripsPersonalLocationNameEdit;
        private DevExpress.XtraBars.BarButtonItem btnRibbonTripsAutoMarkRuleEdit;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup pgTripsGeoNames;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup pgTripsAutoMarkRules;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMaximumDatabaseBackups;
        private DevExpress.XtraBars.BarButtonItem btnRibbonBinaryFile2Csv;
        private DevExpress.XtraBars.BarButtonItem btnRibbonBinaryFileImport;
        private DevExpress.XtraBars.BarButtonItem btnRibbonReportsCostCaptureMileage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup pgReportsCostCapture;
        private DevExpress.XtraBars.BarButtonItem btnRibbonReportsReportPeriod;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup17;
        private System.Windows.Forms.ToolStripMenuItem applyAutomaticNameToolStripMenuItem;
        private DevExpress.XtraBars.BarButtonItem btnRibbonVehicleDetails;
        private DevExpress.XtraBars.BarButtonItem btnRibbonSynchroniseDevice;
        private DevExpress.XtraBars.BarButtonItem btnRibbonShrinkDatabase;
        /// <summary>
        /// BarManager with its four BarDockControl fields, one for each edge of the form, where any
        /// bars it manages are docked.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem adminToolStripMenuItem;
        private DevExpress.XtraBars.BarButtonItem btnRibbonVehiclePasswords;
        private DevExpress.XtraBars.Ribbon.RibbonPage pgSupportTools;
        private System.Windows.Forms.ToolStripMenuItem supportToolStripMenuItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup18;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup23;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup25;
        private DevExpress.XtraBars.BarButtonItem btnRibbonTripsPersonalLocationNameImport;
        private DevExpress.XtraBars.BarButtonItem btnRibbonTripsAdmin;
        private DevExpress.XtraBars.BarButtonItem btnRibbonOpenInstallationLocation;
        private DevExpress.XtraBars.BarButtonItem btnRibbonPersonalLocationNamesAdmin;
        private DevExpress.XtraBars.BarButtonItem btnRibbonSelectPersonalLocationName;
        private DevExpress.XtraBars.BarButtonItem btnRibbonVehicleCostReport;
        private DevExpress.XtraBars.BarButtonItem btnRibbonProgramDevice;
        private System.Windows.Forms.ToolStripMenuItem applyPersonalLocationNamesToolStripMenuItem;
        private DevExpress.XtraBars.BarButtonItem btnRibbonClearSelectedDatabasePassword;
        private DevExpress.XtraBars.BarButtonItem btnRibbonReportsCostCaptureVehicle;
        private DevExpress.XtraBars.BarButtonItem btnRibbonTripsSelectDateRange;
        private DevExpress.XtraBars.BarButtonItem btnRibbonTripToBinaryFile;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDeviceDump;
        private DevExpress.XtraBars.BarButtonItem btnRibbonUserSettings;
        private DevExpress.XtraBars.BarButtonItem btnRibbonImportTripsFromAnotherDatabase;
        private DevExpress.XtraBars.BarButtonItem btnRibbonTripsAutoMarkRuleImport;
        private DevExpress.XtraBars.BarButtonItem btnRibbonLocalisationSettings;
        private DevExpress.XtraBars.BarButtonItem btnTitleShare;
        private DevExpress.XtraBars.BarButtonItem btnTitleLike;
        private System.Windows.Forms.Panel pnlBackground;
        private DevExpress.XtraEditors.LabelControl lblBackgroundInfoText;
        private System.Windows.Forms.ToolStripMenuItem applyAutomaticRulesToolStripMenuItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgCloud;
        private DevExpress.XtraBars.BarButtonItem btnRibbonCloudBackup;
        private DevExpress.XtraBars.BarButtonItem btnRibbonCloudRestore;
        private DevExpress.XtraBars.BarStaticItem lblCurrentOdometer;
        private DevExpress.XtraBars.BarButtonItem btnRibbonOpenDatabaseInExplorer;
        private DevExpress.XtraBars.BarButtonItem btnRibbonHowToGuide;
        private DevExpress.XtraBars.BarButtonItem btnRibbonCloudWebsite;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDeviceCloudBackup;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDeviceCloudRestore;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDeviceCloudWebsite;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgDeviceCloud;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnBackstageCloudBackup;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnBackstageCloudRestore;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnBackstageCloudWebsite;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator4;
        private DevExpress.XtraBars.BarButtonItem btnRibbonVehicleCloudBackup;
        private DevExpress.XtraBars.BarButtonItem btnRibbonVehicleCloudRestore;
        private DevExpress.XtraBars.BarButtonItem btnRibbonVehicleCloudWebsite;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgVehicleCloud;
        private DevExpress.XtraBars.BarButtonItem btnRibbonTripsCloudBackup;
        private DevExpress.XtraBars.BarButtonItem btnRibbonTripsCloudRestore;
        private DevExpress.XtraBars.BarButtonItem btnRibbonTripsCloudWebsite;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgTripsCloud;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPreferencesCloud;
        private DevExpress.XtraBars.BarButtonItem btnRibbonPreferencesCloudBackup;
        private DevExpress.XtraBars.BarButtonItem btnRibbonPreferencesCloudRestore;
        private DevExpress.XtraBars.BarButtonItem btnRibbonPreferencesCloudWebsite;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDevicePasswordReset;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDiagnostics;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgApplicationTools;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDeviceImportV1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgV1Import;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDeviceReset;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.BarButtonItem btnRibbonPreferenceCurrency;
        private DevExpress.XtraBars.BarButtonItem btnRibbonRepairDatabase;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup20;
        private DevExpress.XtraBars.BarButtonItem btnRibbonFormattingOptions;
        private DevExpress.XtraBars.BarButtonItem btnRibbonShowVersions;
        private DevExpress.XtraBars.BarButtonItem btnRibbonPreferenceDistance;
        private DevExpress.XtraBars.BarButtonItem btnRibbonPreferenceTimeZone;
        private DevExpress.XtraBars.BarButtonItem btnRibbonPreferenceQuantity;
        private DevExpress.XtraBars.BarButtonItem btnRibbonTripsIncludeTimeZone;
        private DevExpress.XtraBars.BarStaticItem lblTimeZone;
        private DevExpress.XtraBars.BarButtonItem btnRibbonInstallationId;
        private DevExpress.XtraBars.BarButtonItem btnRibbonEnableRemoteControl;
        private DevExpress.XtraBars.BarButtonItem btnRibbonSentient;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        private DevExpress.XtraBars.BarButtonItem btnRibbonToggleDebugMode;
        private DevExpress.XtraBars.BarButtonItem btnRibbonPreferencesIncludeTimeZone;
        private DevExpress.XtraBars.BarButtonItem btnRibbonTimeZoneMapSelector;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup26;
        private DevExpress.XtraBars.BarButtonItem btnRibbonReseller;
        private DevExpress.XtraBars.BarButtonItem btnRibbonBuyDevice;
        private DevExpress.XtraBars.BarButtonItem btnRibbonSuggestionBox;
        private DevExpress.XtraBars.PopupControlContainer pnlStores;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraNavBar.NavBarGroup navStores;
        private DevExpress.XtraBars.BarButtonItem btnRibbonRequestSupport;
        private DevExpress.XtraBars.BarButtonItem btnRibbonPerformHourlyTasks;
        private DevExpress.XtraBars.BarButtonItem btnRibbonVideoLinks;
        private DevExpress.XtraBars.PopupControlContainer pnlOnlineVideos;
        private DevExpress.XtraNavBar.NavBarControl navBarControl2;
        private DevExpress.XtraNavBar.NavBarGroup navOnlineVideos;
        private DevExpress.XtraBars.BarButtonItem btnRibbonTestInternetGuide;
        private DevExpress.XtraBars.BarButtonItem btnRibbonBinaryFileVisualise;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDeviceLogInterval;
        private DevExpress.XtraBars.BarButtonItem btnRibbonConnectComPort;
        private DevExpress.XtraBars.BarLinkContainerItem btnRibbonReportDetailedLandscape;
        private DevExpress.XtraBars.BarButtonItem btnRibbonVisualiseBluetoothTrip;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup21;

        /// <summary>
        /// Never returns null: the first read creates an empty list and later reads return that
        /// same instance, so callers that add or remove trips change the form's own list, not a
        /// copy. Example: calling Trips.Add(t) once on a fresh form makes the next Trips.Count read
        /// return 1.
        /// </summary>
        public List<Trip> Trips
        {
            get
            {
                // The list is created only while the field is null, so a list already assigned to
                // _trips is kept and not replaced.
                if (_trips == null) { _trips = new List<Trip>(); }
                return _trips;
            }
        }

        /// <summary>
        /// Plain pass-through to _publicIpAddress with no trimming or format check; reads return
        /// null until a value is set, and setting null clears it.
        /// </summary>
        public string PublicIpAddress
        {
            get { return _publicIpAddress; }
            set { _publicIpAddress = value; }
        }

        /// <summary>
        /// Pass-through to _geoLocation with no range check on latitude or longitude; the getter
        /// returns whatever was last set.
        /// </summary>
        public PointLatLng GeoLocation
        {
            get { return _geoLocation; }
            set { _geoLocation = value; }
        }

        /// <summary>
        /// Loads all trip types through TripType.GetAll() on first read and caches the result, so
        /// types added afterwards are not seen until _tripTypes is reset to null; if GetAll returns
        /// null, every read calls it again.
        /// </summary>
        public List<TripType> TripTypes
        {
            get
            {
                if (_tripTypes == null) { _tripTypes = TripType.GetAll(); }
                return _tripTypes;
            }
        }

        /// <summary>
        /// Builds the background text once: it reads backgroundTextInfoTemplate.txt from the data
        /// folder, or uses an empty string when that file is absent, runs
        /// RegionalData.PopulateFields on it with Program.RegionData, and caches the populated
        /// result.
        /// </summary>
        public string BackgroundInfoTextTemplate
        {
            get
            {
                // Null is the only trigger for loading, so an empty string, whether from a missing
                // file or from the setter, is cached and not reloaded.
                if (_backgroundInfoTextTemplate == null)
                {
                    // Plain concatenation inserts no separator, so DataHandler.DataFolder has to
                    // end with one: a folder of C:\Data\ gives
                    // C:\Data\backgroundTextInfoTemplate.txt, while C:\Data gives
                    // C:\DatabackgroundTextInfoTemplate.txt.
                    String backgroundTextInfoTemplateFile = DataHandler.DataFolder + "backgroundTextInfoTemplate.txt";
                    // File.Exists returns false rather than throwing for a missing file or a path
                    // it cannot check, but File.ReadAllText can still throw, for example if the
                    // file is locked or removed between the two calls; the getter does not catch
                    // that, so the exception reaches its caller.
                    if (File.Exists(backgroundTextInfoTemplateFile))
                    { _backgroundInfoTextTemplate = File.ReadAllText(backgroundTextInfoTemplateFile); }
                    else
                    { _backgroundInfoTextTemplate = ""; }

                    // PopulateFields runs even when the file was missing, and its result replaces
                    // the raw text, so later reads never see the unfilled template; a later change
                    // to Program.RegionData does not alter the cached text unless the field is
                    // reset to null.
                    _backgroundInfoTextTemplate = RegionalData.PopulateFields(_backgroundInfoTextTemplate, Program.RegionData);
                }
                return _backgroundInfoTextTemplate;
            }
            // Stores the value exactly as given, without calling PopulateFields; assigning null
            // makes the next read reload and repopulate the file.
            set
            {
                _backgroundInfoTextTemplate = value;
            }
        }

    }
}
