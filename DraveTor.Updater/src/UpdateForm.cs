/*
 * Waits until the main UI program has exited, then moves files from the UpdateCache folder beside
 * the updater into the application folder, and restarts the program. The Load handler resolves the
 * paths, opens a log under Logs and starts a BackgroundWorker. DoWork polls for running instances,
 * then copies and deletes each cached file, but hands off to setup.exe if it finds one. It reports
 * messages that the UI thread logs and shows. The completion handler logs any error and relaunches
 * DraveTor.UI.exe unless setup.exe was started, then closes the log and the form.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;

namespace DraveTor.Updater
{
   
    public partial class UpdateForm : Form
    {
        private BackgroundWorker _updateWorker = new BackgroundWorker();
        private string _applicationPath;
        private string _startUpPath;
        private static FileStream logStream;
        private static StreamWriter Log;
        /// <summary>
        /// Set on the worker thread when setup.exe is launched, and read by the completion handler
        /// to skip relaunching the application.
        /// </summary>
        private bool _exitNow;

        public UpdateForm(string ApplicationPath)
        {
            _applicationPath = ApplicationPath;
            InitializeComponent();
        }

        private void UpdateForm_Load(object sender, EventArgs e)
        {
            _startUpPath = Application.StartupPath;
            if(!_startUpPath.EndsWith("\\")) { _startUpPath += "\\"; }
            // With no path given, the update targets the updater's own folder.
            if(_applicationPath == null) { _applicationPath = _startUpPath; }
            string logFolder = _startUpPath + "Logs\\";
            if(!Directory.Exists(logFolder)) { Directory.CreateDirectory(logFolder); }
            logStream = File.Open(_startUpPath + "Logs\\Updater.log", FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite);
            Log = new StreamWriter(logStream);
            Log.WriteLine("Update Starting");
            // Every later path is built by plain concatenation, so the trailing backslash must be
            // present.
            if(!_applicationPath.EndsWith("\\")) { _applicationPath += "\\"; }
            Log.WriteLine("UpdateCache Path: {0}", _startUpPath + "UpdateCache\\");
            Log.WriteLine("Application Path: {0}", _applicationPath);
            Log.WriteLine("Log Path: {0}", logFolder);
            progressBar1.Minimum = 0;
            progressBar1.Maximum = 100;
            _updateWorker.WorkerReportsProgress = true;
            _updateWorker.DoWork += updateWorker_DoWork;
            _updateWorker.ProgressChanged += updateWorker_ProgressChanged;
            _updateWorker.RunWorkerCompleted += updateWorker_RunWorkerCompleted;
            _updateWorker.RunWorkerAsync();
        }

        private void updateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _updateWorker.ReportProgress(0, "Waiting for Little LogBook Global to exit...");
            Process[] globalProcesses = RunningPrograms();
            // Polls once per second with no timeout, so the update waits for as long as any
            // matching process remains.
            while(globalProcesses.Length > 0)
            {
                Thread.Sleep(1000);
                globalProcesses = RunningPrograms();
            }
            _updateWorker.ReportProgress(0, "Finding update files...");
            string updateFolder = _startUpPath + "UpdateCache\\";
            if(Directory.Exists(updateFolder))
            {
                string thisFilename = Path.GetFileName(Application.ExecutablePath).ToLower();
                // Drops any cached file whose full path contains the updater's own executable
                // name, compared case-insensitively, so the running updater is never overwritten.
                string[] updateFiles = Directory.GetFiles(updateFolder).Where(f => !f.ToLower().Contains(thisFilename)).ToArray();
                int fileCount = 1;
                int updateFileCount = updateFiles.Length;
                string file = "";
                foreach(string f in updateFiles)
                {
                    file = Path.GetFileName(f);
                    // Progress is reported before the file is handled, using integer division.
                    // With 4 files the reports are 25, 50, 75 and 100. An empty folder never
                    // enters the loop, so there is no division by zero.
                    _updateWorker.ReportProgress(fileCount * 100 / updateFileCount, string.Format("Updating file {0} of {1}: {2}", fileCount, updateFileCount, file));
                    fileCount++;
                    // Installer packages count toward progress but are neither copied nor deleted.
                    if(file.EndsWith(".msi")) { continue; }
                    // An exact, case-sensitive name match starts the setup program, waits at most
                    // three seconds, and abandons the remaining files. Files copied before it stay
                    // in place.
                    if(file.Equals("setup.exe"))
                    {
                        ProcessStartInfo setupRunner = new ProcessStartInfo(f);
                        setupRunner.WorkingDirectory = updateFolder;
                        setupRunner.UseShellExecute = true;
                        Log.WriteLine(string.Format("Executing setup.exe: {0}", f));
                        Process.Start(setupRunner).WaitForExit(3000);
                        _exitNow = true;
                        break;
                    }
                    Log.WriteLine(string.Format("COPY: SRC[{0}] DST[{1}]", f, _applicationPath + file));
                    // The source is deleted only after a successful copy, so a failing file stays
                    // cached. Its exception ends DoWork and arrives as e.Error.
                    File.Copy(f, _applicationPath + file, true);
                    File.Delete(f);
                }
                _updateWorker.ReportProgress(100, "Update complete.");
            }
            else
            {
                _updateWorker.ReportProgress(100, "No updates found.");
            }
        }

        /// <summary>
        /// Under Mono the program runs in a process named mono-sgen, which maps the DraveTor.UI.exe
        /// of the application path (Linux).
        /// </summary>
        private Process[] RunningPrograms()
        {
            // Under Mono the process is a mono-sgen host. Each line of /proc/<pid>/maps ends with
            // the mapped file's path after a space, so this searches for " <full exe path>\n".
            // Where /proc cannot be read, the catch treats the process as not matching.
            string program = " " + Path.GetFullPath(_applicationPath.Replace('\\', Path.DirectorySeparatorChar) + "DraveTor.UI.exe") + "\n";
            return Process.GetProcessesByName("DraveTor.UI").Concat(Process.GetProcessesByName("mono-sgen").Where(p =>
            {
                try { return File.ReadAllText("/proc/" + p.Id + "/maps").Contains(program); }
                catch { return false; }
            })).ToArray();
        }

        private void updateWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // BackgroundWorker raises this on the UI thread, so the controls can be updated
            // directly.
            Log.WriteLine((string)e.UserState);
            label1.Text = (string)e.UserState;
            progressBar1.Value = e.ProgressPercentage;
        }

        private void updateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if(e.Error != null)
            {
                Log.WriteLine("ERROR: Update failed: " + e.Error);
            }
            if(!_exitNow)
            {
                if(e.Error == null)
                {
                    Log.WriteLine("Update complete.");
                }
                // The relaunch is attempted even after a failed update, as long as the executable
                // exists.
                if(File.Exists(_applicationPath + "DraveTor.UI.exe"))
                {
                    // Process.Start does not take backslashes as separators under Mono.
                    string applicationPath = _applicationPath.Replace('\\', Path.DirectorySeparatorChar);
                    Process.Start(new ProcessStartInfo(applicationPath + "DraveTor.UI.exe")
                    {
                        WorkingDirectory = applicationPath,
                        Arguments = Program.Arguments,
                        UseShellExecute = false
                    });
                }
                else
                {
                    Log.WriteLine("ERROR: " + _applicationPath + "DraveTor.UI.exe does not exist.");
                }
            }
            // Closing the writer flushes the buffered log text before the underlying stream is
            // closed.
            Log.Close();
            logStream.Close();
            Close();
        }
    }
}
