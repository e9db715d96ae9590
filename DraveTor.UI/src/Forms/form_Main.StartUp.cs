/*
 * Runs the main window's startup, background online work, USB device discovery and shutdown, and
 * lazily loads text templates from the data folder. OnLoad binds the trip grid and forces a first
 * device scan while Program.IsStartup is still set. OnShown may launch the cloud backup executable
 * and starts a worker that fetches location and system messages, runs shared tasks and starts a
 * one-second task timer, while the worker itself checks for updates. Device-change notifications
 * and USB events queue DiscoverDevice on the thread pool, and Program.DeviceDetecting keeps scans
 * from overlapping. A registered window message carries cloud backup status codes that set the
 * backup flags and refresh the screen, and closing asks the user to confirm trip data before an
 * optional automatic backup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

using DevExpress.XtraBars;
using DraveTor.BusinessObjects;
using DraveTor.Device;
using DraveTor.Geometrics;
using DraveTor.UI.Classes;
using DraveTor.UI.Resources.DraveTorIcons;
using DraveTor.Utilities;
using DraveTor.Windows.Forms;
using NLog;

namespace DraveTor.UI.Forms
{
    public partial class form_Main : ApplicationForm
    {
        #region Properties

        #region Public Properties

        /// <summary>
        /// Loaded on first read and then cached: the file's text, or an empty string if the file is
        /// missing, has its fields filled from Program.RegionData. Setting null makes the next read
        /// load and fill the file again. Setting any other value replaces the cache as given, with
        /// no field filling.
        /// </summary>
        public string OldGenerationDeviceNoticeTemplate
        {
            get
            {
                if (_oldGenerationDeviceNoticeTemplate == null)
                {
                    string filePath = DataHandler.DataFolder + "oldGenerationDeviceNotificationTemplate.txt";

                    if (System.IO.File.Exists(filePath))
                    {
                        _oldGenerationDeviceNoticeTemplate = System.IO.File.ReadAllText(filePath);
                    }
                    else
                    {
                        _oldGenerationDeviceNoticeTemplate = "";
                    }

                    // Fields are filled once, with the region data current at first access, so a
                    // later regional reset does not reach the cached text.
                    _oldGenerationDeviceNoticeTemplate = RegionalData.PopulateFields(_oldGenerationDeviceNoticeTemplate, Program.RegionData);
                }

                return _oldGenerationDeviceNoticeTemplate;
            }
            set
            {
                _oldGenerationDeviceNoticeTemplate = value;
            }
        }

        /// <summary>
        /// Same load-once pattern as OldGenerationDeviceNoticeTemplate, read from
        /// securitySetupNoteTemplate.txt in the data folder.
        /// </summary>
        public string SecuritySetupNoteTemplate
        {
            get
            {
                if (_securitySetupNoteTemplate == null)
                {
                    string filePath = DataHandler.DataFolder + "securitySetupNoteTemplate.txt";

                    if (System.IO.File.Exists(filePath))
                    {
                        _securitySetupNoteTemplate = System.IO.File.ReadAllText(filePath);
                    }
                    else
                    {
                        _securitySetupNoteTemplate = "";
                    }

                    _securitySetupNoteTemplate = RegionalData.PopulateFields(_securitySetupNoteTemplate, Program.RegionData);
                }

                return _securitySetupNoteTemplate;
            }
            set
            {
                _securitySetupNoteTemplate = value;
            }
        }

        /// <summary>
        /// Same load-once pattern, read from termsAndConditionsTemplate.txt; a missing file gives
        /// an empty string before fields are filled.
        /// </summary>
        public string TermsAndConditionsTemplate
        {
            get
            {
                if (_termsAndConditionsTemplate == null)
                {
                    string fileName = DataHandler.DataFolder + "termsAndConditionsTemplate.txt";

                    if (File.Exists(fileName))
                    {
                        _termsAndConditionsTemplate = File.ReadAllText(fileName);
                    }
                    else
                    {
                        _termsAndConditionsTemplate = "";
                    }

                    _termsAndConditionsTemplate = RegionalData.PopulateFields(_termsAndConditionsTemplate, Program.RegionData);
                }

                return _termsAndConditionsTemplate;
            }
            set
            {
                _termsAndConditionsTemplate = value;
            }
        }

        /// <summary>
        /// Same load-once pattern, read from tips.txt in the data folder; assigning null forces a
        /// fresh read on the next get.
        /// </summary>
        public string TipsTemplate
        {
            get
            {
                if (_tipsTemplate == null)
                {
                    string fileName = DataHandler.DataFolder + "tips.txt";

                    if (File.Exists(fileName))
                    {
                        _tipsTemplate = File.ReadAllText(fileName);
                    }
                    else
                    {
                        _tipsTemplate = "";
                    }

                    _tipsTemplate = RegionalData.PopulateFields(_tipsTemplate, Program.RegionData);
                }

                return _tipsTemplate;
            }
            set
            {
                _tipsTemplate = value;
            }
        }

        #endregion Public Properties

        #region Private Properties

        private DateTime[] _lastDateRange = new DateTime[] { };

        /// <summary>
        /// determined geological location on earth
        /// </summary>
        private GMap.NET.PointLatLng _geoLocation = GMap.NET.PointLatLng.Empty;

        private int _lastDeviceId = -1;

        #endregion Private Properties

        #endregion Properties

        /// <summary>
        /// Program.MainForm is assigned right after InitializeComponent, so the rest of the program
        /// can reach this form before it loads.
        /// </summary>
        public form_Main()
        {
            _logger.Debug("Main screen starting");

            this.InitializeComponent();

            Program.MainForm = this;

            // The wait-form manager keeps the wait screen open for an extra 2000 ms after a close
            // is requested.
            _waitScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(form_WaitForm), false, true, false)
            {
                ClosingDelay = 2000
            };

            this.Text += " - v" + Application.ProductVersion;

            // Only the width is fixed at 200 pixels; the designer's height is kept.
            prgDeviceUsage.Size = new Size(200, prgDeviceUsage.Size.Height);
        }

        #region Methods

        #region Private Methods

        #region Event Handlers

        #region Form Event Handers

        /// <summary>
        /// Runs on a BackgroundWorker thread. Online start-up work is queued to the thread pool, so
        /// the update check below runs alongside it rather than after it. RunWorkerCompleted
        /// therefore fires once the update check returns, whether or not the queued work has
        /// finished.
        /// </summary>
        private void startUpWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _logger.Debug("Online worker started");

            ThreadPool.QueueUserWorkItem((x) =>
            {
                // Location lookup comes first and runs even when offline; it makes its own
                // connection check.
                DetermineComputerGeoLocation();

                if (Program.IsConnectedToInternet())
                {
                    _logger.Debug("Is connect to internet, phoning home");

                    PhoneHome.SendData();

                    _logger.Debug("Phoning home complete");

                    // Created only when online. A failure to create it is logged and does not stop
                    // the steps that follow.
                    string updateCacheFolder = DataHandler.DataFolder + "UpdateCache\\";

                    _logger.Debug("Update cache folder: '{0}'", updateCacheFolder);

                    // Ensure an update cache folder exists
                    try
                    {
                        if (!Directory.Exists(updateCacheFolder))
                        {
                            _logger.Debug("Creating update cache folder: '{0}'", updateCacheFolder);

                            Directory.CreateDirectory(updateCacheFolder);
                        }
                    }
                    catch (Exception ex2)
                    {
                        _logger.Error(ex2);
                    }
                }

                // These three steps run whether or not the machine is online. The task timer
                // starts only after the first SharedPerformTasks call has returned.
                CheckSystemMessages();
                SharedPerformTasks();
                StartTaskTimer();
            });

            if (Program.ApplicationSettings.CheckForUpdatesOnStartup)
            {
                _logger.Debug("Check for updates on startup is ON, checking for updates");

                // The argument passed here is false.
                SharedCheckForUpdates(false);

                _logger.Debug("Check for updates complete");
            }
        }

        /// <summary>
        /// Shows each downloaded system message unless a stored VersionControl record for its key
        /// reports IsDeleted and has the same version. Dialogs are marshalled to the UI thread, and
        /// any exception ends the whole loop with a log entry.
        /// </summary>
        private void CheckSystemMessages()
        {
            try
            {
                SystemMessages messages = GetSystemMessages();

                DraveTor.BusinessObjects.Message[] items = null;

                if (messages != null && messages.Message != null)
                {
                    // Entries whose VersionKey contains "MESSAGETEMPLATE", in any letter case, are
                    // dropped and never shown.
                    items = messages.Message.Where(item => item.VersionKey.IndexOf("MESSAGETEMPLATE", StringComparison.InvariantCultureIgnoreCase) == -1).ToArray();
                }

                if (items != null && items.Length > 0)
                {
                    _logger.Debug("System message list count: {0}", items.Length);

                    // Dismissal records are read once before the loop, so records saved during
                    // this pass are not in the list.
                    List<VersionControl> dismissedMessages = VersionControl.GetAll();

                    for (int i = 0; i < items.Length; i++)
                    {
                        DraveTor.BusinessObjects.Message systemMessage = items[i];

                        VersionControl message = dismissedMessages.Where(item => item.VersionKey == systemMessage.VersionKey).FirstOrDefault();

                        // Shown when no record exists, when the record is not deleted, or when its
                        // version differs. A newer version of a dismissed message therefore
                        // appears again.
                        if (message == null || !message.IsDeleted || message.Version != systemMessage.Version)
                        {
                            // Starts as Cancel, so a dismissal is recorded only if the dialog
                            // returns OK.
                            DialogResult result = DialogResult.Cancel;
                            // Region fields are filled in both title and body before either dialog
                            // type is chosen.
                            string title = RegionalData.PopulateFields(systemMessage.Title, Program.RegionData);
                            string body = RegionalData.PopulateFields(systemMessage.Body, Program.RegionData);

                            if (systemMessage.MessageType == MessageType.Html)
                            {
                                Util.InvokeIfNecessary(this, () =>
                                {
                                    _logger.Debug("Showing system message: '{0}'", systemMessage.VersionKey);

                                    form_MessageHtml messageForm = new form_MessageHtml(title, body, systemMessage.CanDismiss);

                                    // Maximised takes priority. A fixed size is applied only when
                                    // both width and height are positive; otherwise the form keeps
                                    // its default size.
                                    if (systemMessage.IsMaximised)
                                    {
                                        messageForm.WindowState = FormWindowState.Maximized;
                                    }
                                    else if (systemMessage.ScreenWidth > 0 && systemMessage.ScreenHeight > 0)
                                    {
                                        messageForm.Size = new Size(systemMessage.ScreenWidth, systemMessage.ScreenHeight);
                                    }

                                    result = messageForm.ShowDialog();
                                });
                            }
                            else
                            {
                                // Bodies with no carriage return have each "\n" replaced by
                                // Environment.NewLine, so "a\nb" becomes "a\r\nb" on Windows.
                                // Bodies that already contain '\r' are left unchanged.
                                if (body.IndexOf('\r') == -1)
                                {
                                    body = body.Replace("\n", Environment.NewLine);
                                }

                                Util.InvokeIfNecessary(this, () =>
                                {
                                    _logger.Debug("Showing system message: '{0}'", systemMessage.VersionKey);

                                    form_SystemNotice messageForm = new form_SystemNotice(title, body, systemMessage.CanDismiss);

                                    result = messageForm.ShowDialog();
                                });
                            }

                            // On OK, a record is created if none existed. It takes the message's
                            // version and is saved, and then Delete is called on it. The show test
                            // above looks at IsDeleted and Version on this record.
                            if (result == DialogResult.OK)
                            {
                                if (message == null)
                                {
                                    // The last argument is the body length, or 0 when the body is
                                    // null.
                                    message = new VersionControl(systemMessage.VersionKey, systemMessage.Version, DateTime.Now, systemMessage.Body != null ? systemMessage.Body.Length : 0);
                                }
                                message.Version = systemMessage.Version;
                                message.Save();

                                message.Delete();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error checking system messages");
            }
        }

        /// <summary>
        /// Never returns null. When offline, or when the download or XML parse fails, it returns a
        /// new empty SystemMessages whose Message array callers must still null-check.
        /// </summary>
        public static SystemMessages GetSystemMessages()
        {
            SystemMessages resultingObject = null;
            string payload = null;

            try
            {
                if (Program.IsConnectedToInternet())
                {
                    string url = Program.UpdateUrl + "SystemMessages.xml";

                    _logger.Debug("Getting system messages from URL: '{0}'", url);

                    // A null payload means GetHttpFileContent caught an error; the empty result is
                    // then returned.
                    payload = GetHttpFileContent(url);

                    if (payload == null)
                    {
                        _logger.Debug("System messages downloaded but result was null");
                    }
                    else
                    {
                        XmlSerializer response = new XmlSerializer(typeof(SystemMessages));

                        using (System.IO.StringReader rdr = new System.IO.StringReader(payload))
                        {
                            resultingObject = response.Deserialize(rdr) as SystemMessages;

                            _logger.Debug("Returned message count: {0}", resultingObject?.Message?.Length);
                        }
                    }
                }
            }
            catch (System.Xml.XmlException xmlException)
            {
                // The raw payload is logged so a malformed document can be inspected.
                _logger.Error(xmlException, "XML error getting system messages - returning empty messages.  Here is what was returned in the data: '" + payload + "'");
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error getting system messages - returning empty messages");
            }

            return resultingObject ?? new SystemMessages();
        }

        /// <summary>
        /// One static lock shared by all instances, so HTTP downloads through GetHttpFileContent
        /// run one at a time.
        /// </summary>
        private static readonly object _getHttpFileContentLockObject = new object();

        /// <summary>
        /// Makes a GET with caching disabled and a 5-second timeout (1000 * 5 ms) and returns the
        /// whole body as text. Any exception is logged and gives null, so callers test for null
        /// rather than catch.
        /// </summary>
        private static string GetHttpFileContent(string FileName)
        {
            lock (_getHttpFileContentLockObject)
            {
                string resultingResponse = null;

                try
                {
                    _logger.Debug("Downloading file: '{0}'", FileName);

                    System.Net.WebRequest req = System.Net.WebRequest.Create(FileName);

                    req.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);

                    req.Method = "GET";
                    req.Timeout = 1000 * 5;

                    using (System.Net.WebResponse resp = req.GetResponse())
                    {
                        using (System.IO.Stream respStream = resp.GetResponseStream())
                        {
                            using (System.IO.StreamReader srdr = new System.IO.StreamReader(respStream))
                            {
                                resultingResponse = srdr.ReadToEnd();

                                _logger.Debug("Finished downloading file: '{0}'", FileName);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Error downloading file: '" + FileName + "', returning empty string");
                }

                return resultingResponse;
            }
        }

        /// <summary>
        /// _isLoading stays true until the splash-close worker clears it. Program.IsStartup is
        /// cleared in finally, so device events are ignored until this method ends, even if it
        /// fails.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            _isLoading = true;

            base.OnLoad(e);

            _logger.Debug("Main screen OnLoad");

            // Regional data is reset before the grid is bound and before any template property
            // could be read.
            Program.ResetRegionalData();

            _logger.Debug("Binding trip data grid");

            // Bind the trip display form
            TripManager.BindSmartGrid(smartGrid1, Program.UserSettings?.IncludeTimeZone == true, false);

            // Subscribed before device discovery, so geometry initialisation during the steps
            // below still refreshes the odometer and grid columns.
            Geometry.Initialised += geometry_Initialised;

            LoadCloudStorageServices();

            RefreshStoreSelector();
            RefreshOnlineResources();

            // Determine whether or not the v1 import menu should be shown
            string v1FolderName = DiscoverV1InstallationFolder();

            // The import group and button are shown only when the discovered path is non-empty and
            // the folder exists; otherwise their designer visibility is left unchanged.
            if (!string.IsNullOrEmpty(v1FolderName) && Directory.Exists(v1FolderName))
            {
                _logger.Debug("V1 installation folder exists: '{0}'", v1FolderName);

                rpgV1Import.Visible = true;
                btnRibbonVehicleImportV1.Visibility = BarItemVisibility.Always;
            }

            try
            {
                // Forced because Program.IsStartup is still true here; without forceDiscovery,
                // DiscoverDevice would return at once.
                DiscoverDevice(forceDiscovery: true);

                // With no device, a lone vehicle is selected automatically and the screen is
                // refreshed here. With a device, selection is left to the device path.
                if (Program.Device == null)
                {
                    LoadVehicles(AutoSelectIfOnlyOneVehicle: true);

                    Proximity.Refresh();

                    SetScreen();
                }
                else
                {
                    LoadVehicles(AutoSelectIfOnlyOneVehicle: false);
                }
            }
            catch (Exception ex)
            {
                // Both screens are hidden first so the error dialog is not hidden behind them.
                HideWaitScreen();
                HideSplashScreen();

                _logger.Error(ex);

                WinUtil.ShowErrorMessage(this, ex, "Screen Load Error...");
            }
            finally
            {
                Program.IsStartup = false;

                _logger.Debug("OnLoad Complete");
            }
        }

        /// <summary>
        /// Re-renders values that depend on geometry: the odometer for the current device, the trip
        /// grid columns (with the time-zone setting) and the time-zone display.
        /// </summary>
        private void geometry_Initialised(EventArgs e)
        {
            _logger.Debug("Geometry initialised");

            RefreshOdometer(Program.Device);

            // The grid is checked because this event can arrive from outside the form's own load
            // sequence.
            if (smartGrid1 != null)
            {
                TripManager.RefreshColumns(smartGrid1, Program.UserSettings?.IncludeTimeZone == true, false);
            }

            RefreshTimeZoneDisplay();
        }

        /// <summary>
        /// Called on every visibility change, so each change starts a new splash-close worker.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            this.HideSplashScreen();
        }

        /// <summary>
        /// The field is replaced by a new worker on each call. The splash is hidden off the UI
        /// thread, and the worker then marshals Activate back.
        /// </summary>
        private void HideSplashScreen()
        {
            splashScreenCloseTrigger = new BackgroundWorker();
            splashScreenCloseTrigger.DoWork += splashScreenCloseTrigger_DoWork;
            splashScreenCloseTrigger.RunWorkerAsync();
        }

        /// <summary>
        /// HideWaitScreen runs in finally, so the wait screen closes on every path, including after
        /// the error dialog in catch.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            try
            {
                _logger.Debug("form_Main OnShown called");

                this.Activate();

                // Both the enabled and the visible flags must be true before the backup executable
                // is looked for.
                if (Program.RemoteConfig.CloudStorageConfiguration.ButtonsEnabled &&
                    Program.RemoteConfig.CloudStorageConfiguration.ButtonsVisible)
                {
                    _logger.Debug("Cloud buttons visible");
                    try
                    {
                        // The executable is started only if the file exists in the data folder. A
                        // missing file is just logged.
                        string executable = DataHandler.DataFolder + "DraveTor.Cloud.AWS.exe";

                        if (System.IO.File.Exists(executable))
                        {
                            _logger.Debug("Starting '{0}'", executable);

                            Process.Start(executable);
                        }
                        else
                        {
                            _logger.Debug("Cloud backup facility does not exist '{0}'", executable);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);

                        HideWaitScreen();

                        // A launch failure is shown with no owner window, and startup continues.
                        WinUtil.ShowErrorMessage(null, ex, "Error Starting Backup Facility...");
                    }
                }

                // Reading Handle creates the window handle if it does not exist yet. The startup
                // worker is wired here, so online work begins only after the form is first shown.
                if (this.Handle != IntPtr.Zero)
                {
                    this.Visible = true;

                    var worker = new BackgroundWorker();

                    worker.RunWorkerCompleted += startUpWorker_RunWorkerCompleted;
                    worker.DoWork += startUpWorker_DoWork;

                    _logger.Debug("Starting startup worker async");

                    worker.RunWorkerAsync();
                }

                _logger.Debug("form_Main OnShown complete");
            }
            catch (Exception ex)
            {
                HideWaitScreen();

                WinUtil.ShowErrorMessage(this, ex, "Error in OnShown event");

                _logger.Error(ex);
            }
            finally
            {
                HideWaitScreen();
            }
        }

        /// <summary>
        /// Clears Program.IsStartup again when the startup worker finishes; OnLoad's finally has
        /// already cleared it once.
        /// </summary>
        private void startUpWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Program.IsStartup = false;
        }

        /// <summary>
        /// Discovery runs on the thread pool so the UI thread is not blocked. It is not forced, so
        /// DiscoverDevice ignores it during startup or while a scan is already running.
        /// </summary>
        protected override void OnUsbDeviceInserted()
        {
            base.OnUsbDeviceInserted();

            ThreadPool.QueueUserWorkItem((x) =>
            {
                this.DiscoverDevice();
            });
        }

        protected override void OnUsbDeviceRemoved()
        {
            base.OnUsbDeviceRemoved();

            // Removal is acted on only when a stick is currently present and no startup or scan is
            // in progress. Otherwise there is nothing to disconnect.
            if (Program.IsStartup ||
                Program.DeviceDetecting ||
                !Program.Stick.IsPresent)
            {
                _logger.Debug("UsbDeviceRemoved returning.");

                return;
            }

            ThreadPool.QueueUserWorkItem((x) =>
            {
                this.DiscoverDevice();
            });
        }

        /// <summary>
        /// The timer is created once and reused. Later calls only restart it, with a 1000 ms
        /// interval.
        /// </summary>
        private void StartTaskTimer()
        {
            if (_taskTimer == null)
            {
                _taskTimer = new System.Timers.Timer();
                _taskTimer.Elapsed += taskTimer_Tick;
                _taskTimer.Interval = 1000;
            }

            _taskTimer.Start();
        }

        /// <summary>
        /// The timer is stopped at the start of each tick and restarted at the end, so a slow
        /// SharedPerformTasks never overlaps another tick. Elapsed runs on a thread-pool thread.
        /// </summary>
        private void taskTimer_Tick(object sender, EventArgs e)
        {
            _taskTimer.Stop();

            if (_isShuttingDown)
            {
                return;
            }

            _taskTimerTickCount++;

            // The timer fires every 1000 ms, so 1,800 ticks are 30 minutes.
            if (_taskTimerTickCount > 1800)
            {
                _taskTimerTickCount = 0;

                SharedPerformTasks();
            }

            // Checked again because shutdown may have begun during SharedPerformTasks; once it
            // has, the timer is not restarted.
            if (!_isShuttingDown)
            {
                _taskTimer.Start();
            }
        }

        /// <summary>
        /// Runs on the splash-close worker thread. Activate is marshalled to the UI thread, and
        /// errors are logged only.
        /// </summary>
        private void splashScreenCloseTrigger_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Program.HideSplashScreen();

                _isLoading = false;

                Util.InvokeIfNecessary(this, () =>
                {
                    this.Activate();
                });
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            try
            {
                // A no-prompt close skips the confirmation entirely and always marks shutdown.
                if (Program.MustCloseWithoutPrompt)
                {
                    _logger.Debug("form_Main OnFormClosing called with NOPROMPT");

                    _isShuttingDown = true;
                }
                else
                {
                    _logger.Debug("form_Main OnFormClosing called");

                    // The question is asked for CloseReason.None, or for a user close while trips
                    // are loaded. Any other reason, such as ApplicationExitCall from a restart,
                    // closes without asking.
                    if (e.CloseReason == CloseReason.None || (e.CloseReason == CloseReason.UserClosing && Trips.Count > 0))
                    {
                        // Get the user to confirm that everything about the trips are okay
                        if (WinUtil.ShowQuestionMessage(this, "Please confirm that you are satisfied that the trip data is correct?", "Confirm Data Integrity...") != DialogResult.Yes)
                        {
                            // Any answer other than Yes keeps the form open.
                            e.Cancel = true;
                        }
                    }

                    if (!e.Cancel)
                    {
                        // Set only when the close goes ahead; it stops the task timer from
                        // restarting.
                        _isShuttingDown = true;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);

                if (!Program.MustCloseWithoutPrompt)
                {
                    WinUtil.ShowErrorMessage(this, ex, "Error in form closing event");
                }
            }

            base.OnFormClosing(e);

            // Mono's Application.Exit (Program.Shutdown, Application.Restart) closes the form without FormClosed. It also
            // reaches a window that was closed and disposed before but that Mono put back in Application.OpenForms.
            if (!e.Cancel && e.CloseReason == CloseReason.ApplicationExitCall && Type.GetType("Mono.Runtime") != null && !IsDisposed)
            {
                // Calling OnFormClosed directly means the automatic backup below also runs on that
                // exit path.
                OnFormClosed(new FormClosedEventArgs(e.CloseReason));
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            try
            {
                // The automatic backup runs when the window closes, with false passed to
                // SharedBackupDatabase. Errors are shown only when a prompt is allowed.
                if (Program.ApplicationSettings.BackupAuto)
                {
                    _logger.Debug("BackupAuto is ON - calling backup database");

                    SharedBackupDatabase(false);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);

                if (!Program.MustCloseWithoutPrompt)
                {
                    WinUtil.ShowErrorMessage(this, ex, "Error in form closed event");
                }
            }

            base.OnFormClosed(e);
        }

        #endregion Form Event Handers

        #endregion Event Handlers

        /// <summary>
        /// Both paths set Program.DeviceDetecting while they run, and finally always clears it.
        /// When not forced, the method returns without scanning during startup or while another
        /// scan is running.
        /// </summary>
        private void DiscoverDevice(bool forceDiscovery = false)
        {
            try
            {
                if (!forceDiscovery && (Program.IsStartup || Program.DeviceDetecting))
                {
                    _logger.Debug("DiscoverDevice returning.");

                    return;
                }

                Program.DeviceDetecting = true;

                // With a stick already connected, this is a presence probe rather than a scan. If
                // reading user data throws, the stick is treated as unplugged.
                if (Program.Stick?.IsPresent == true)
                {
                    // if in the middle of downloading, give it a few seconds to complete
                    try
                    {
                        // Waits for a download in progress, in steps of 100 ms, pumping window
                        // messages between sleeps. There is no time limit.
                        while (_downloadBusy)
                        {
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(100);
                        }

                        Program.Stick.UserDataGet();
                    }
                    catch (Exception ex)
                    {
                        _logger.Debug(ex, "Device removed on {0}", Program.Stick.PortName);
                        try
                        {
                            // Disconnect and the removal event run in a catch that swallows every
                            // error, so a failed clean-up does not stop the flag reset below.
                            Program.Stick.Disconnect();

                            // process any pending GUI messages
                            Application.DoEvents();
                            // now good to do the PCUnPlugged event
                            OnDeviceRemoved(new DeviceDetectedEventArgs(null, false, null, 0));
                        }
                        catch { }

                        Program.DeviceDetecting = false;
                    }

                    return;
                }
                else
                {
                    _logger.Debug("DiscoverDevice() called with IsStartup={0}, DeviceHoldDetection={1}.", Program.IsStartup, Program.DeviceHoldDetection);

                    // Duplicate port names are removed before matching, so each port is probed at
                    // most once per scan.
                    string[] portNames = System.IO.Ports.SerialPort.GetPortNames().Distinct().ToArray();

                    if (portNames.Length == 0)
                    {
                        _logger.Debug("SerialPort.GetPortNames yielded 0 registered ports");
                    }
                    else
                    {
                        _logger.Debug("SerialPort.GetPortNames result: {0}", string.Join("; ", portNames));
                    }

                    // Use a query to get the list of registered COM ports
                    var comPorts = UsbHelper.GetRegisteredComPorts();

                    // Check the VPID of our attached device
                    foreach (string portName in portNames)
                    {
                        // Port names are matched case-insensitively against the registered list;
                        // ports with no registered entry are skipped.
                        var comPort = comPorts.FirstOrDefault((item) => { return item.Name.Equals(portName, StringComparison.OrdinalIgnoreCase); });

                        if (comPort != null)
                        {
                            _logger.Debug("Port: {0} - Description: {1}, Name: {2}, Vpid: {3}", portName, comPort.Description, comPort.Name, comPort.Vpid);

                            // Only ports whose Vpid passes the vendor check get a detection
                            // attempt.
                            if (GT730New.IsVendorStringSupported(comPort.Vpid))
                            {
                                _logger.Debug("Device Id (Vendor is supported) - {0}.  Calling DetectDevice().", comPort.Vpid);

                                Program.Stick.DetectDevice(portName);

                                if (Program.Stick.IsPresent)
                                {
                                    _logger.Debug("Stick is present on port '{0}'", portName);

                                    // The scan stops at the first port where the stick reports
                                    // present; later ports are not probed.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error in DiscoverDevice()");
            }
            finally
            {
                Program.DeviceDetecting = false;

                _logger.Debug("DiscoverDevice Complete");
            }
        }

        /// <summary>
        /// The base handler runs first. Device-change notifications queue a non-forced
        /// DiscoverDevice off the UI thread and are ignored during startup or a running scan.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message msg)
        {
            base.WndProc(ref msg);

            if (msg.Msg == WM_DEVICECHANGE)
            {
                if (Program.IsStartup || Program.DeviceDetecting)
                {
                    _logger.Debug("Wndproc raised due to WM_DEVICECHANGE.  IsStartup={0}, DeviceDetecting={1} and DeviceHoldDetection={2}, returning.", Program.IsStartup, Program.DeviceDetecting, Program.DeviceHoldDetection);

                    return;
                }

                ThreadPool.QueueUserWorkItem((x) =>
                {
                    DiscoverDevice();
                });
            }
            else if (msg.Msg == Program.WM_LLB_MSG)
            {
                this.BringToFront();
                this.Activate();

                // Shows a warning only; the form is not closed here.
                if (msg.WParam.Equals(new IntPtr(52685)))
                {
                    WinUtil.ShowWarningMessage(this, "Another application requires this application to be closed", "Little LogBook Global...");
                }
                else if (msg.WParam.Equals(new IntPtr(52695)))
                {
                    _logger.Debug("Detected cloud backup facility started");

                    _isCloudBackupFacilityRestoring = false;
                    _isCloudBackupFacilityBackingUp = false;

                    SetScreen();
                }
                else if (msg.WParam.Equals(new IntPtr(52705)))
                {
                    _logger.Debug("Detected cloud backup facility logged in");

                    if (!Program.ApplicationSettings.IsCloudAccountRegistered)
                    {
                        _logger.Debug("Setting IsCloudAccountRegistered to true");

                        Program.ApplicationSettings.IsCloudAccountRegistered = true;
                        Program.ApplicationSettings.Save();
                    }

                    SetScreen();
                }
                else if (msg.WParam.Equals(new IntPtr(52706)))
                {
                    _logger.Debug("Detected cloud backup facility logged out");

                    SetScreen();
                }
                else if (msg.WParam.Equals(new IntPtr(52696)))
                {
                    _logger.Debug("Detected cloud backup facility stopped");

                    _isCloudBackupFacilityRestoring = false;
                    _isCloudBackupFacilityBackingUp = false;

                    SetScreen();
                }
                else if (msg.WParam.Equals(new IntPtr(52692)))
                {
                    _logger.Debug("Detected cloud restore complete");

                    _isCloudBackupFacilityRestoring = false;
                    _isCloudBackupFacilityBackingUp = false;

                    SetScreen();

                    string archiveFileName = DataHandler.DataFolder + "llbarchive_restore.zip";

                    if (File.Exists(archiveFileName))
                    {
                        if (WinUtil.ShowQuestionMessage(this, "A database was restored, would you like to restart this application now?", "Database Restore...") == DialogResult.Yes)
                        {
                            // Restart closes the form with CloseReason.ApplicationExitCall, so
                            // OnFormClosing does not ask the trip confirmation question.
                            Application.Restart();
                        }
                        else
                        {
                            WinUtil.ShowWarningMessage(this, "It is OK to ignore the database restore for now.  You will be prompted again the next time this application is started." + Environment.NewLine + Environment.NewLine + "Any changes that you make now will not be available in the newly restored database.", "Database Restore...");
                        }
                    }
                }
                else if (msg.WParam.Equals(new IntPtr(52694)))
                {
                    _logger.Debug("Detected cloud restore failed");

                    _isCloudBackupFacilityRestoring = false;
                    _isCloudBackupFacilityBackingUp = false;

                    SetScreen();
                }
                else if (msg.WParam.Equals(new IntPtr(52693)))
                {
                    _logger.Debug("Detected cloud restore started");

                    _isCloudBackupFacilityRestoring = true;
                    _isCloudBackupFacilityBackingUp = false;

                    SetScreen();
                }
                else if (msg.WParam.Equals(new IntPtr(52688)))
                {
                    _logger.Debug("Detected cloud backup failed");

                    _isCloudBackupFacilityRestoring = false;
                    _isCloudBackupFacilityBackingUp = false;

                    SetScreen();
                }
                else if (msg.WParam.Equals(new IntPtr(52687)))
                {
                    _logger.Debug("Detected cloud backup complete");

                    _isCloudBackupFacilityRestoring = false;
                    _isCloudBackupFacilityBackingUp = false;

                    SetScreen();
                }
                else if (msg.WParam.Equals(new IntPtr(52689)))
                {
                    _logger.Debug("Detected cloud backup started");

                    _isCloudBackupFacilityRestoring = false;
                    _isCloudBackupFacilityBackingUp = true;

                    SetScreen();
                }
            }
        }

        /// <summary>
        /// Approximates the computer's location on planet earth, this could be more accurately determined, but will use the free services available
        /// </summary>
        public void DetermineComputerGeoLocation()
        {
            // Any exception, including one from the connectivity check, is logged and the method
            // returns without changing state.
            try
            {
                _logger.Debug("Determining computer geology");

                if (Program.IsConnectedToInternet())
                {
                    _logger.Debug("Is connected to the internet is true");

                    // Returns early only when both a public IP and a non-empty GeoLocation are
                    // already known. If either is missing, both lookups run again.
                    if (!string.IsNullOrEmpty(PublicIpAddress))
                    {
                        // Leave if the location is already known
                        if (!GMap.NET.PointLatLng.Empty.Equals(GeoLocation))
                        {
                            return;
                        }
                    }

                    using (System.Net.WebClient client = new System.Net.WebClient())
                    {
                        client.Headers["User-Agent"] = "Mozilla/4.0 (Compatible; Windows NT 5.1; MSIE 6.0) (compatible; MSIE 6.0; Windows NT 5.1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";

                        try
                        {
                            _logger.Debug("Getting public IP address...");

                            // A failed IP lookup is logged and the geo lookup is still tried;
                            // PublicIpAddress then keeps its earlier value.
                            PublicIpAddress = (client.DownloadString("https://dravetor.co.za/whatsMyIp.aspx") ?? "").Trim();

                            _logger.Debug("PublicIpAddress is '{0}'", PublicIpAddress);
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }

                        double latitude = 0;
                        double longitude = 0;
                        string geoLocationUrl = "https://dravetor.co.za/whatsMyGeoLocation.aspx";

                        // GeoLocation can fail in some instances, so allow for it and if it fails, carry on using an empty coord...
                        try
                        {
                            _logger.Debug("Getting Geo location...");

                            string geoPayload = client.DownloadString(geoLocationUrl);

                            _logger.Debug("Geo location payload is '{0}'", geoPayload);

                            // The payload is split on commas, and each part containing "latitude"
                            // or "longitude" is split on ':' and its second piece is parsed with
                            // invariant culture. For "latitude:-33.9,longitude:18.4" the values
                            // are -33.9 and 18.4, and GeoLocation is set.
                            if (geoPayload.IndexOf("latitude") > -1)
                            {
                                foreach (string part in geoPayload.Split(new char[] { ',' }))
                                {
                                    if (part.IndexOf("latitude") > -1)
                                    {
                                        string[] pair = part.Split(new char[] { ':' });

                                        if (pair.Length > 1)
                                        {
                                            // A piece that does not parse throws into the catch
                                            // below, leaving GeoLocation unchanged.
                                            latitude = double.Parse(pair[1], CultureInfo.InvariantCulture);
                                        }
                                    }

                                    if (part.IndexOf("longitude") > -1)
                                    {
                                        string[] pair = part.Split(new char[] { ':' });

                                        if (pair.Length > 1)
                                        {
                                            longitude = double.Parse(pair[1], CultureInfo.InvariantCulture);
                                        }
                                    }

                                    // GeoLocation is set only once both values are non-zero, so a
                                    // payload giving 0 for either one leaves it Empty.
                                    if (latitude != 0 && longitude != 0)
                                    {
                                        GeoLocation = new GMap.NET.PointLatLng(latitude, longitude);

                                        break;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }

                        // Logs the parsed values even when they stayed at 0 and GeoLocation was
                        // not set.
                        _logger.Debug("Geo location - latitude={0}; longitude={1}", latitude, longitude);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        #endregion Private Methods

        #endregion Methods
    }
}
