/*
 * Runs a small modal progress window that checks web-hosted XML lists for application updates and
 * individual file updates, and downloads and unpacks whatever is needed. OnShown checks
 * connectivity and starts a BackgroundWorker. DoWork either fetches a caller-supplied list of
 * files or compares Updates.xml with the product version. Unless an application update or ad-hoc
 * download took place, it then reconciles FileUpdates.xml entries against stored VersionControl
 * records. DoWork leaves a status string that RunWorkerCompleted turns into a message, an optional
 * launch of the separate updater executable, and the dialog result. The worker, the WebClient
 * callbacks and the completion handler coordinate through the _webClientComplete and
 * _webClientError flags.
 */
#region Using Directives.

using System;
using System.IO;
using System.Net;
using System.Linq;
using System.Xml;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using DraveTor.Utilities;
using DraveTor.BusinessObjects;
using DraveTor.Windows.Forms;

using ICSharpCode.SharpZipLib.Zip;
using System.Net.Cache;

#endregion

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Update Start Form Class.
    /// </summary>
    public class form_Updater : DevExpress.XtraEditors.XtraForm
    {
        #region Instance Variables.

        #region Constants.

        /// <summary>
        /// Format placeholders are the current step and the step count; the worker fills them as 1
        /// of 2 and then 2 of 2.
        /// </summary>
        private const string MESSAGE_TEMPLATE = "Checking for updates - Step {0} of {1}...";

        #endregion

        /// <summary>
        /// When false, the no-connection, up-to-date, ad-hoc-done and check-failed messages are
        /// suppressed. The update-ready question and error dialogs are still shown.
        /// </summary>
        private bool _notifyUser;
        /// <summary>
        /// A non-empty array switches the worker to downloading exactly these names instead of
        /// consulting Updates.xml.
        /// </summary>
        private string[] _filenames;
        /// <summary>
        /// Cleared before each download; set by the download completion handler after extraction,
        /// and by DoWork as its final statement. The UpdateReady branch of the completion handler
        /// waits on it.
        /// </summary>
        private bool _webClientComplete;
        /// <summary>
        /// Set by the download completion handler or ExtractUpdate when a step fails; the
        /// UpdateReady branch then returns without prompting. Nothing in this class clears it.
        /// </summary>
        private bool _webClientError;

        private static readonly NLog.ILogger _logger = NLog.LogManager.GetCurrentClassLogger();

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private System.Windows.Forms.ProgressBar progressBar1;

        /// <summary>
        /// Created with the form; its handlers are attached only in OnShown, so the worker starts
        /// once the window is visible.
        /// </summary>
        private BackgroundWorker _backgroundWorker = new BackgroundWorker();
        private DevExpress.XtraEditors.LabelControl lblSequence;

        #endregion

        #region Constructor(s).

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="NotifyUser">Should the user be informed?</param>
        public form_Updater(bool NotifyUser)
        {
            // _filenames stays null here, so the worker performs the normal version check.
            _notifyUser = NotifyUser;

            InitializeComponent();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="NotifyUser">Should the user be informed?</param>
        /// <param name="Filenames">File names to download.</param>
        public form_Updater(bool NotifyUser, string[] Filenames)
        {
            _notifyUser = NotifyUser;
            // A null or empty array gives the same behaviour as the single-argument constructor,
            // because DoWork tests for both.
            _filenames = Filenames;

            InitializeComponent();
        }

        #endregion

        #region Instance Method(s).

        /// <summary>
        /// See base class.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // The connectivity test happens before any worker wiring, so an offline start never
            // touches the network code.
            if (!Program.IsConnectedToInternet())
            {
                _logger.Debug("Not connected to internet");
                if (_notifyUser)
                {
                    WinUtil.ShowErrorMessage(this, "No internet connection available.", "Application Update Check...");
                }
                // Setting Cancel before Close tells the caller that no update was applied.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else
            {
                // Pumping pending messages lets the form finish painting before the worker begins
                // updating its labels.
                System.Windows.Forms.Application.DoEvents();
                _logger.Debug("Starting up the worker process");
                _backgroundWorker.WorkerReportsProgress = true;
                _backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
                _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
                _backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
                // DoWork runs on a pool thread; RunWorkerCompleted is raised back on the UI
                // thread, because the worker is started from it.
                _backgroundWorker.RunWorkerAsync();
            }
            // Runs in both branches, which in the offline case is after Close has already been
            // called.
            base.OnShown(e);
        }

        /// <summary>
        /// Background worker progress changed event handler.
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ///
            /// Currently not used.
            /// 
        }

        /// <summary>
        /// Background worker completed event handler.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The finally block closes the form on every path, including early returns and
            // exceptions.
            try
            {
                #region Set All Properties.

                ///
                /// Ensure a default result is returned by ensuring the result
                /// data is set to DialogResult.Cancel.
                /// 
                DialogResult = DialogResult.Cancel;

                ///
                /// Let the World know what happened...
                /// 
                _logger.Debug(string.Format("Worker process completed with result '{0}', and notifyUser {1}",
                    e.Result, _notifyUser));
                #endregion

                #region Handle Any Errors, If Any!

                // On error or cancellation the Cancel result set above is left in place, and the
                // exception is only logged.
                if ((e.Cancelled == true) || (e.Error != null))
                {
                    if (e.Cancelled) _logger.Debug(", but the process was cancelled.");
                    if (e.Error != null) _logger.Error(e.Error);
                    ///
                    /// Done, no further processing needed!
                    /// 
                    return;
                }
                #endregion

                // DoWork assigns one of the strings handled below, or "NoUpdate" when the user
                // declines the download. "NoUpdate" matches no case, so the result stays Cancel.
                string result = (string)e.Result;
                switch (result)
                {
                    #region Update Found.

                    case "UpdateReady":
                        {
                            // The loop polls every 3 seconds while pumping messages. It ends once
                            // the completion flag or the error flag is set; DoWork sets the
                            // completion flag as its last step.
                            while (!_webClientComplete && !_webClientError)
                            {
                                System.Windows.Forms.Application.DoEvents();
                                System.Threading.Thread.Sleep(3000);
                            }
                            // Any recorded download or extraction failure abandons installation.
                            // The user is not asked, and the result stays Cancel.
                            if (_webClientError) return;
                            
                            DialogResult dlgResult = WinUtil.ShowQuestionMessage(this,
                                "The software update is ready to install. The application will restart shortly." +
                                System.Environment.NewLine + "Would you like to proceed now?",
                                "Update Installation...");

                            if (dlgResult == DialogResult.Yes)
                            {
                                // An updater executable unpacked from a downloaded zip into
                                // UpdateCache replaces the one in DataFolder before launch, and
                                // the cached copy is removed. Without one, the existing updater is
                                // started.
                                if(File.Exists(DataHandler.DataFolder +
                                    "UpdateCache\\DraveTor.Updater.exe"))
                                {
                                    File.Copy(DataHandler.DataFolder +
                                        "UpdateCache\\DraveTor.Updater.exe",
                                        DataHandler.DataFolder +
                                        "DraveTor.Updater.exe", true);
                                    File.Delete(DataHandler.DataFolder +
                                        "UpdateCache\\DraveTor.Updater.exe");
                                }
                                // Process.Start does not take backslashes as separators under Mono.
                                string dataFolder = DataHandler.DataFolder.Replace('\\', Path.DirectorySeparatorChar);
                                // The executable path is built from the separator-normalised
                                // folder, so the same concatenation works on both platforms.
                                ProcessStartInfo info = new ProcessStartInfo(
                                    dataFolder +
                                    "DraveTor.Updater.exe");
                                string appStartupPath = Application.StartupPath;
                                // The application's own arguments are kept and the path switch is
                                // appended. For example, "-x" with startup path "/opt/app" becomes
                                // -x /ApplicationPath:"/opt/app/".
                                string arguments = (Program.Arguments ?? "").Trim();
                                if (arguments.Length > 0) arguments += " ";
                                // Under Mono an unbalanced quote (a closing \" taken as a literal) stops the updater from starting.
                                if (!appStartupPath.EndsWith(Path.DirectorySeparatorChar.ToString())) appStartupPath += Path.DirectorySeparatorChar;
                                arguments += "/ApplicationPath:\"" + appStartupPath + "\"";
                                info.Arguments = arguments;
                                // UseShellExecute false starts the executable directly, so the
                                // arguments and working directory set here apply to it.
                                info.UseShellExecute = false;
                                info.WorkingDirectory = dataFolder;
                                System.Diagnostics.Process.Start(info);
                                // OK is assigned only after Process.Start returns, so the caller
                                // sees OK only when the updater was launched.
                                DialogResult = DialogResult.OK;
                            }
                            break;
                        }

                    #endregion

                    #region No Update Found.

                    // The bar is filled on the UI thread before the message, so the window looks
                    // finished while the dialog is open.
                    case "UpToDate":
                        {
                            if (_notifyUser)
                            {
                                Util.InvokeIfNecessary(this, delegate
                                {
                                    this.progressBar1.Value = this.progressBar1.Maximum;
                                });
                                WinUtil.ShowInformationMessage(this, "No new updates available.",
                                    "Application Update Check...");
                            }
                            break;
                        }

                    #endregion

                    #region Files Downloaded Ready For Extraction.

                    // Reached for every ad-hoc run, whether or not individual downloads reported
                    // errors through the completion handler.
                    case "AdHocFilesDownloaded":
                        {
                            if (_notifyUser)
                            {
                                Util.InvokeIfNecessary(this, delegate
                                {
                                    this.progressBar1.Value = this.progressBar1.Maximum;
                                });
                                WinUtil.ShowInformationMessage(this, "Files downloaded.",
                                    "Application Update Check...");
                            }
                            break;
                        }

                    #endregion

                    #region Upgrade Check Failed.

                    // Produced when Updates.xml could not be fetched or parsed, or carried no
                    // latest version.
                    case "CheckFail":
                        {
                            if (_notifyUser)
                            {
                                WinUtil.ShowErrorMessage(this, "Failed to check for update. " +
                                    "Please check your internet connection.",
                                    "Application Update Check...");
                            }
                            break;
                        }

                        #endregion
                }

            }
            catch (Exception ex)
            {
                // Exceptions from copying or launching are reported here. DialogResult stays
                // Cancel, since OK is set only after a successful start.
                WinUtil.ShowErrorMessage(this, ex, "Error Completing Update...");
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Main background worker.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _logger.Debug("Starting backgound worker process");

            // Label changes are marshalled through InvokeIfNecessary because this method runs on
            // the worker thread.
            Util.InvokeIfNecessary(this, delegate
            {
                this.lblSequence.Text = string.Format(MESSAGE_TEMPLATE, 1, 2);
                this.lblStatus.Text = "Checking for software updates...";
                this.Refresh();
            });

            // Ad-hoc mode: download the names given to the constructor, without any version
            // comparison.
            if ((_filenames != null) && (_filenames.Length > 0))
            {
                //
                // Here if we're downloading ad-hoc files.
                //
                WebClient webClient = new WebClient();
                // NoCacheNoStore makes every download bypass any local HTTP cache and not store
                // the response.
                webClient.CachePolicy = new RequestCachePolicy(
                    RequestCacheLevel.NoCacheNoStore);
                // The completion handler receives the file name through UserState and unpacks the
                // zip immediately.
                webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
                webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
                // Updates holds downloaded archives; UpdateCache receives their extracted
                // contents. Both are joined to DataFolder by plain concatenation.
                if (!Directory.Exists(DataHandler.DataFolder + "Updates"))
                {
                    Directory.CreateDirectory(DataHandler.DataFolder + "Updates");
                }

                if (!Directory.Exists(DataHandler.DataFolder + "UpdateCache"))
                {
                    Directory.CreateDirectory(DataHandler.DataFolder + "UpdateCache");
                }

                ///
                /// Download updates.
                /// 
                for (int ctr = 0; ctr < _filenames.Length; ctr++)
                {
                    string filename = _filenames[ctr];
                    // A file already in Updates, for example one left by an earlier run, is not
                    // downloaded again; it is unpacked directly, and ExtractUpdate then deletes
                    // it.
                    if (!File.Exists(DataHandler.DataFolder + "Updates\\" +
                        filename))
                    {
                        Util.InvokeIfNecessary(this, delegate
                        {
                            this.lblStatus.Text = string.Format(
                                "Downloading file {0} of {1}...",
                                ctr + 1, _filenames.Length);
                        });
                        // Cleared so that a waiter observes this particular download finishing.
                        _webClientComplete = false;
                        // The third argument is the UserState, which comes back in the completion
                        // event as the file name to extract.
                        webClient.DownloadFileAsync(
                            new Uri(Program.UpdateUrl + filename),
                             DataHandler.DataFolder + "Updates\\" + filename,
                             filename);
                        // A WebClient accepts only one pending operation, so spinning on IsBusy
                        // makes the downloads run strictly one after another.
                        while (webClient.IsBusy) { /* Loop until completed! */ }
                    }
                    else
                    {
                        ExtractUpdate(filename);
                    }
                }
                e.Result = "AdHocFilesDownloaded";
            }
            else
            {
                ///
                /// Lookup if a new update is available.
                /// 
                DraveTor.BusinessObjects.Updates updates = GetUpdates();

                ///
                /// If update check failed, show error and quit process.
                /// 
                if ((updates == null) || string.IsNullOrEmpty(updates.LatestVersion))
                {
                    e.Result = "CheckFail";
                }
                ///
                /// If the latest version is the same as the current installed version,
                /// tell the user and get outta here, we're too tired to check any more.
                /// 
                else if (updates.LatestVersion == Application.ProductVersion)
                {
                    e.Result = "UpToDate";
                }
                else
                {
                    ///
                    /// Parse the updates, and look for the relevant updates after
                    /// the current reported appliction production version.
                    /// 
                    int startingPoint = 0;
                    // startingPoint ends one past the last entry not newer than the installed
                    // version, so the list is expected in ascending order. With 1.0, 1.1, 1.2 and
                    // app version 1.1, it becomes 2, leaving only 1.2 to fetch. A malformed
                    // version string throws and surfaces as the worker's Error.
                    for (int ctr = 0; ctr < updates.Update.Length; ctr++)
                    {
                        System.Version updateVersion = new System.Version(updates.Update[ctr].Version);
                        System.Version appVersion = new System.Version(Application.ProductVersion);
                        if (updateVersion <= appVersion)
                        {
                            startingPoint = ctr + 1;
                        }
                    }
                    // Equal to the length means every listed update is at or below the installed
                    // version.
                    if (startingPoint >= updates.Update.Length)
                    {
                        e.Result = "UpToDate";
                    }
                    ///
                    /// Otherwise if the new update is available, build a list of 
                    /// updates that haven't yet been downloaded and prompt the
                    /// user to download.
                    ///
                    else
                    {
                        DialogResult download = DialogResult.None;
                        // The details dialog is shown on the UI thread and its result is captured;
                        // any answer other than Yes yields "NoUpdate".
                        Util.InvokeIfNecessary(this, delegate { using (var frm = new form_UpdaterDownloadDetails(updates)) download = frm.ShowDialog(); });
                        if (download == DialogResult.Yes)
                        {
                            WebClient webClient = new WebClient();
                            webClient.CachePolicy = new RequestCachePolicy(
                                RequestCacheLevel.NoCacheNoStore);
                            webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
                            webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
                            if (!Directory.Exists(DataHandler.DataFolder + "Updates"))
                            {
                                Directory.CreateDirectory(DataHandler.DataFolder + "Updates");
                            }

                            if (!Directory.Exists(DataHandler.DataFolder + "UpdateCache"))
                            {
                                Directory.CreateDirectory(DataHandler.DataFolder + "UpdateCache");
                            }

                            // With 5 entries and startingPoint 2, totalUpdates is 3 and the label
                            // runs from "1 of 3" to "3 of 3".
                            int totalUpdates = updates.Update.Length - startingPoint;
                            int updateCount = 0;
                            for (int id = startingPoint; id < updates.Update.Length; id++)
                            {
                                // Incremented before the existence check, so files already present
                                // still use up their number in the sequence.
                                updateCount++;
                                string filename = updates.Update[id].Filename;
                                // As in ad-hoc mode, an archive already in Updates is unpacked
                                // instead of being fetched again.
                                if (!File.Exists(DataHandler.DataFolder + "Updates\\" +
                                    filename))
                                {
                                    Util.InvokeIfNecessary(this, delegate
                                    {
                                        lblStatus.Text = string.Format("Downloading file {0} of {1} ...",
                                            updateCount, totalUpdates);
                                    });
                                    _webClientComplete = false;
                                    webClient.DownloadFileAsync(
                                        new Uri(Program.UpdateUrl + filename),
                                         DataHandler.DataFolder + "Updates\\" + filename,
                                         filename);
                                    while (webClient.IsBusy) { /* Loop until completed! */ }
                                }
                                else
                                {
                                    ExtractUpdate(filename);
                                }
                            }
                            // Set after the loop even if some downloads failed; the completion
                            // handler checks _webClientError before offering installation.
                            e.Result = "UpdateReady";
                        }
                        else
                        {
                            e.Result = "NoUpdate";
                        }
                    }
                }
            }

            ///
            /// Unless an application update is ready or ad-hoc files were
            /// downloaded, check for individual file updates.
            /// 
            if (!"UpdateReady".Equals(string.Concat(e.Result), StringComparison.InvariantCultureIgnoreCase) &&
                !"AdHocFilesDownloaded".Equals(string.Concat(e.Result), StringComparison.InvariantCultureIgnoreCase))
            {
                ///
                /// Get a list of all version control items already extracted.
                /// 
                List<VersionControl> versionControl = VersionControl.GetAll();

                // Moves the step label to the second phase.
                Util.InvokeIfNecessary(this, delegate
                {
                    this.lblSequence.Text = string.Format(MESSAGE_TEMPLATE, 2, 2);
                    this.lblStatus.Text = "Checking for file updates...";
                    this.Refresh();
                });

                DraveTor.BusinessObjects.FileUpdates fileUpdates = GetFileUpdates();
                if ((fileUpdates != null) && (fileUpdates.FileUpdate != null) &&
                    (fileUpdates.FileUpdate.Length > 0))
                {
                    // This client has a progress handler but no completion handler, so files
                    // fetched here are never passed to ExtractUpdate. Unpacking is governed only
                    // by MustExtract.
                    WebClient webClient = new WebClient();
                    webClient.CachePolicy = new RequestCachePolicy(
                        RequestCacheLevel.NoCacheNoStore);
                    webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);

                    for (int ctr = 0; ctr < fileUpdates.FileUpdate.Length; ctr++)
                    {
                        DraveTor.BusinessObjects.FileUpdate fileUpdate = fileUpdates.FileUpdate[ctr];
                        if (fileUpdate.Disabled) continue;

                        // Normalises the folder so the concatenation below is valid. For example,
                        // "Config" becomes "Config\", giving DataFolder + "Config\" + filename; an
                        // empty TargetFolder places the file directly in DataFolder.
                        if (!string.IsNullOrEmpty(fileUpdate.TargetFolder) &&
                            !fileUpdate.TargetFolder.EndsWith("\\"))
                        {
                            fileUpdate.TargetFolder += "\\";
                        }
                        string filePath = DataHandler.DataFolder + fileUpdate.TargetFolder +
                            fileUpdate.Filename;

                        ///
                        /// Files flagged for removal are simply deleted.
                        /// 
                        if (fileUpdate.MustRemove)
                        {
                            // Entries flagged for removal delete the target if present and skip
                            // the version comparison entirely.
                            if (File.Exists(filePath))
                            {
                                File.Delete(filePath);
                            }
                            continue;
                        }

                        // Records are matched by VersionKey; if several share a key, the first one
                        // found is used.
                        VersionControl versionItem = versionControl.Where(
                            item => item.VersionKey == fileUpdate.VersionKey).FirstOrDefault();
                        // A download happens when there is no record, when the version or the
                        // length differs, or when the file is missing on disk. For example, a
                        // record showing the same version but a length of 1200 against a listed
                        // 1300 still triggers a fetch.
                        if ((versionItem == null) || (versionItem.Version != fileUpdate.Version) ||
                            (versionItem.FileLength != fileUpdate.FileLength) || !File.Exists(filePath))
                        {
                            try
                            {
                                if ("CLOUDSERVICE".Equals(fileUpdate.VersionKey, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    ///
                                    /// Ask the backup application to close before replacing it.
                                    /// 
                                    while (Program.IsCloudBackupApplicationRunning())
                                    {
                                        Util.InvokeIfNecessary(this, delegate
                                        {
                                            this.lblSequence.Text = "Closing Little LogBook Global Backup application...";
                                            this.lblStatus.Text = "Checking for file updates...";
                                            this.Refresh();
                                        });
                                        Program.PostMessage(new IntPtr(0xFFFF), Program.WM_LLB_MSG,
                                            new IntPtr(0xCDE0), new IntPtr(0xEFEF));
                                        System.Threading.Thread.Sleep(5000);
                                    }
                                    Util.InvokeIfNecessary(this, delegate
                                    {
                                        this.lblSequence.Text = "Little LogBook Global Backup application was closed.";
                                        this.lblStatus.Text = "Checking for file updates...";
                                        this.Refresh();
                                    });
                                    // Only the top level of DataFolder is searched, and every
                                    // executable matching the pattern is deleted before the new
                                    // one arrives.
                                    foreach (string oldFile in Directory.GetFiles(DataHandler.DataFolder,
                                        "DraveTor.Cloud.*.exe"))
                                    {
                                        File.Delete(oldFile);
                                    }
                                }

                                // The old target is removed first, so a failed download leaves the
                                // file missing, and the next run's existence check downloads it
                                // again.
                                if (File.Exists(filePath))
                                {
                                    File.Delete(filePath);
                                }

                                Util.InvokeIfNecessary(this, delegate
                                {
                                    this.lblSequence.Text = "Downloading file...";
                                    this.lblStatus.Text = "Checking for file updates...";
                                    this.Refresh();
                                });
                                _webClientComplete = false;
                                webClient.DownloadFileAsync(
                                    new Uri(Program.UpdateUrl + fileUpdate.Filename), filePath);
                                // The same IsBusy spin as above serialises this download before
                                // the file is inspected.
                                while (webClient.IsBusy) { /* Loop until completed! */ }

                                FileInfo fileInfo = new FileInfo(filePath);
                                // Record and cache updates happen only when a file actually exists
                                // after the download.
                                if (fileInfo.Exists)
                                {
                                    if (fileUpdate.MustExtract)
                                    {
                                        // Entries with MustExtract are unpacked into
                                        // ApplicationDataFolder, not UpdateCache, with no file
                                        // filter, so every entry in the archive is written.
                                        new FastZip().ExtractZip(filePath, Program.ApplicationDataFolder, null);
                                    }

                                    // A key seen for the first time gets a new record created
                                    // under that key.
                                    if (versionItem == null)
                                    {
                                        versionItem = new VersionControl();
                                        versionItem.VersionKey = fileUpdate.VersionKey;
                                    }
                                    versionItem.Version = fileUpdate.Version;
                                    versionItem.DateTimeDownloaded = DateTime.UtcNow;
                                    versionItem.FileLength = fileUpdate.FileLength;
                                    versionItem.Save();
                                    versionItem.Delete();

                                    ///
                                    /// Reset any cached content that depends on the downloaded file.
                                    /// 
                                    if ("REGIONDATA".Equals(fileUpdate.VersionKey, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        RegionalData.ResetRegionalData();
                                    }
                                    else if ("REMOTECONFIG".Equals(fileUpdate.VersionKey, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        Program.RemoteConfig = null;
                                    }
                                    else if ("BACKGROUNDTEXT".Equals(fileUpdate.VersionKey, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        Program.MainForm.BackgroundInfoTextTemplate = null;
                                    }
                                    else if ("OLDGENDEVICENOTICE".Equals(fileUpdate.VersionKey, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        Program.MainForm.OldGenerationDeviceNoticeTemplate = null;
                                    }
                                    else if ("SECURITYSETUPNOTE".Equals(fileUpdate.VersionKey, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        Program.MainForm.SecuritySetupNoteTemplate = null;
                                    }
                                    else if ("TERMSANDCONDITIONS".Equals(fileUpdate.VersionKey, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        Program.MainForm.TermsAndConditionsTemplate = null;
                                    }
                                    else if ("TIPS".Equals(fileUpdate.VersionKey, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        Program.MainForm.TipsTemplate = null;
                                    }
                                    else if ("CLOUDSERVICE".Equals(fileUpdate.VersionKey, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        Program.RemoteConfig = null;
                                        // The downloaded executable is started and given up to
                                        // 5000 ms to reach an idle input state before the loop
                                        // continues.
                                        Process.Start(filePath).WaitForInputIdle(5000);
                                    }
                                    else if ("SUPPORTDESKCONFIG".Equals(fileUpdate.VersionKey, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        Program.SupportDeskConfig = null;
                                    }
                                    else if ("ONLINERESOURCES".Equals(fileUpdate.VersionKey, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        Program.OnlineResourcesConfig = null;
                                        // Online resources are refreshed immediately, in addition
                                        // to being cleared.
                                        Program.MainForm.RefreshOnlineResources();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure on one entry is shown, and the loop carries on with
                                // the next entry.
                                MessageBox.Show("Error: " + ex.Message);
                            }
                        }
                    }
                }
            }
            // Marks the whole worker run as finished for the UpdateReady wait in the completion
            // handler.
            _webClientComplete = true;
        }

        /// <summary>
        /// Web Client download progress changed event handler.
        /// </summary>
        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            ///
            /// Update and refresh screen's progress bar.
            /// 
            this.Invoke(new MethodInvoker(delegate
            {
                // ProgressPercentage runs from 0 to 100, matching the bar's default range. Invoke
                // blocks the calling thread until the UI thread has applied the value.
                progressBar1.Value = e.ProgressPercentage;
            }));
       }

        /// <summary>
        /// Web Client download file completion event handler.
        /// </summary>
        private void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                ///
                /// Check for errors.
                /// 
                if (e.Error != null) throw e.Error;
                // UserState carries the file name given to DownloadFileAsync; downloads started
                // without one are not routed here.
                ExtractUpdate((string)e.UserState);
                _webClientComplete = true;
            }
            catch (Exception ex)
            {
                ///
                /// Show message with details.
                /// 
                WinUtil.ShowErrorMessage(this, ex, "Error Downloading Update...");
                // Blocks the install prompt in the completion handler's UpdateReady branch.
                _webClientError = true;
            }
        }

        /// <summary>
        /// Installs file.
        /// </summary>
        /// <param name="filename">File name to be installed.</param>
        private void ExtractUpdate(string filename)
        {
            // Only an exact, case-sensitive ".zip" extension is unpacked; any other file stays in
            // Updates untouched.
            if (Path.GetExtension(filename).Equals(".zip"))
            {
                // For example, "patch.zip" resolves to DataFolder + "Updates\patch.zip", the same
                // location the downloads write to.
                string filePath = string.Format("{0}{1}{2}",
                    DataHandler.DataFolder, "Updates\\", filename);

                FastZip extractZip = new FastZip();
                // Empty folders in the archive are recreated; archived attributes and timestamps
                // are not applied, so extracted files get fresh ones.
                extractZip.CreateEmptyDirectories = true;
                extractZip.RestoreAttributesOnExtract = false;
                extractZip.RestoreDateTimeOnExtract = false;
                #region First, Extract the content of the zip file.

                try
                {
                    // Existing files in UpdateCache are always overwritten, and there are no file
                    // or directory filters.
                    extractZip.ExtractZip(filePath, 
                        DataHandler.DataFolder + "UpdateCache\\",
                        FastZip.Overwrite.Always, null,
                        null, null, false);
                }
                catch (Exception ex)
                {
                    WinUtil.ShowErrorMessage(this, ex, "Error Extracting Downloaded File...");
                    _webClientError = true;
                }
                #endregion

                #region Then, Delete the downloaded file, it has now been extracted.

                // Deletion is attempted even when extraction failed; each failure shows its own
                // message and sets the error flag.
                try
                {
                    File.Delete(DataHandler.DataFolder + "Updates\\" + filename);
                }
                catch (Exception ex)
                {
                    WinUtil.ShowErrorMessage(this, ex, "Error Deleting Downloaded File...");
                    _webClientError = true;
                }
                #endregion
            }
        }

        /// <summary>
        /// Retrieve updates list from website.
        /// </summary>
        public static DraveTor.BusinessObjects.Updates GetUpdates()
        {
            // Plain concatenation, so UpdateUrl must already end with a separator for the URL to
            // resolve.
            string source = Program.UpdateUrl + "Updates.xml";
            try
            {
                // An empty result, which is what GetHttpFile returns on any failure, skips parsing
                // and reaches the fallback below.
                string rawText = GetHttpFile(source);
                if (!string.IsNullOrEmpty(rawText))
                {
                    System.Xml.Serialization.XmlSerializer serializer = new
                        System.Xml.Serialization.XmlSerializer(
                        typeof(DraveTor.BusinessObjects.Updates));
                    using (StringReader rdr = new StringReader(rawText))
                    {
                        // DTDs are ignored and no resolver is set, so the reader fetches no
                        // external resources while parsing.
                        using (XmlReader xmlReader = XmlReader.Create(rdr, new XmlReaderSettings
                            { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                        {
                            // The "as" cast yields null for an unexpected root type; DoWork treats
                            // null as a failed check.
                            return serializer.Deserialize(xmlReader) as
                                DraveTor.BusinessObjects.Updates;
                        }
                    }
                }
            }
            catch { }
            // Any fetch or parse failure ends here with a newly constructed object instead of
            // null.
            return new DraveTor.BusinessObjects.Updates();
        }

        /// <summary>
        /// Retrieve updates list from website.
        /// </summary>
        public static DraveTor.BusinessObjects.FileUpdates GetFileUpdates()
        {
            // Same fetch-and-deserialize steps as GetUpdates, applied to the file-update list.
            string source = Program.UpdateUrl + "FileUpdates.xml";
            try
            {
                string rawText = GetHttpFile(source);
                if (!string.IsNullOrEmpty(rawText))
                {
                    System.Xml.Serialization.XmlSerializer serializer = new
                        System.Xml.Serialization.XmlSerializer(
                        typeof(DraveTor.BusinessObjects.FileUpdates));
                    using (StringReader rdr = new StringReader(rawText))
                    {
                        using (XmlReader xmlReader = XmlReader.Create(rdr, new XmlReaderSettings
                            { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                        {
                            return serializer.Deserialize(xmlReader) as
                                DraveTor.BusinessObjects.FileUpdates;
                        }
                    }
                }
            }
            catch { }
            // DoWork skips the file phase when this object's FileUpdate array is null or empty.
            return new DraveTor.BusinessObjects.FileUpdates();
        }

        /// <summary>
        /// Gets http file.
        /// </summary>
        private static string GetHttpFile(string FileName)
        {
            try
            {
                WebRequest webRequest = WebRequest.Create(FileName);
                webRequest.CachePolicy = new RequestCachePolicy(
                    RequestCacheLevel.NoCacheNoStore);
                // Timeout is in milliseconds, so GetResponse waits at most 5 seconds.
                webRequest.Timeout = 5000;
                using (WebResponse response = webRequest.GetResponse())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        //
                        // Return contents.
                        //
                        return new StreamReader(stream).ReadToEnd();
                    }
                }
            }
            catch
            {
                // Every failure, including timeouts and HTTP errors, collapses to an empty string
                // for the callers to test.
                return string.Empty;
            }
        }
        #endregion

        #region Component Designer generated code.

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the worker and WebClients are not
            // added to it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Forms generated code.

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblSequence = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Appearance.Options.UseTextOptions = true;
            this.lblStatus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblStatus.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.Location = new System.Drawing.Point(3, 31);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(295, 36);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Checking for updates...";
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(3, 67);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(295, 21);
            this.progressBar1.TabIndex = 1;
            // 
            // lblSequence
            // 
            this.lblSequence.Appearance.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold);
            this.lblSequence.Appearance.Options.UseFont = true;
            this.lblSequence.Appearance.Options.UseTextOptions = true;
            this.lblSequence.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblSequence.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblSequence.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblSequence.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSequence.Location = new System.Drawing.Point(3, 3);
            this.lblSequence.Name = "lblSequence";
            this.lblSequence.Size = new System.Drawing.Size(295, 28);
            this.lblSequence.TabIndex = 0;
            this.lblSequence.Text = "Checking for updates - Step 1 of 2...";
            //
            // form_Updater
            //
            this.ClientSize = new System.Drawing.Size(301, 91);
            this.ControlBox = false;
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblSequence);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_Updater";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Little LogBook Global Update";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
