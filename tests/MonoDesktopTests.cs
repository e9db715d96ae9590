using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DraveTor.BusinessObjects;
using DraveTor.UI.Forms;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.CSharp;
using Microsoft.Win32;
using Xunit;

namespace DraveTor.Tests
{
    using Device = DraveTor.BusinessObjects.Device;

    /// <summary>
    /// Where Mono differs from Windows: the stick plugged in and pulled out while the program runs,
    /// paths split at '\', web links and the updater's wait for the program.
    /// </summary>
    public class MonoDesktopTests : IDisposable
    {
        private static readonly Type Program = typeof(form_Main).Assembly.GetType("DraveTor.UI.Program");
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        private readonly List<string> _messages = new List<string>();

        public MonoDesktopTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            if (DataHandler.DataFolder == _folder)
            {
                Program.GetProperty("ApplicationSettings", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                DataHandler.Disconnect();
            }
            Directory.Delete(_folder, true);
        }

        /// <summary>A blank database in the temp folder, as the program's start makes it.</summary>
        private void NewDatabase()
        {
            TestSupport.NewDataFolder(_folder);
        }

        /// <summary>
        /// Runs form_Main's ribbon handler Name, closing (and recording the title of) every dialog it raises; a file
        /// dialog is given the file name SaveAs.
        /// </summary>
        private void Click(form_Main Main, string Name, string SaveAs = null)
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList().ForEach(form =>
                {
                    _messages.Add(form.Text);
                    if (form.Text == "Save As")
                    {
                        form.Controls.OfType<ComboBox>().Single(box => box.Text.StartsWith("Select ")).Text = SaveAs;
                        form.Controls.OfType<Button>().Single(button => button.Text == "Save").PerformClick();
                    }
                    else
                    {
                        form.Close();
                    }
                });
                timer.Start();
                typeof(form_Main).GetMethod(Name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { null, null });
            }
        }

        private static bool WaitFor(Func<bool> Condition, int Seconds)
        {
            for (DateTime end = DateTime.UtcNow.AddSeconds(Seconds); !Condition(); Thread.Sleep(200))
            {
                if (DateTime.UtcNow > end)
                {
                    return false;
                }
            }
            return true;
        }

        [Fact]
        public void StickPulledOutAndAnotherPluggedInAreNoticedWhileTheProgramRuns()
        {
            string dataFolder = ProgramStartTests.DataFolder;
            string aside = dataFolder.TrimEnd('/') + " " + Guid.NewGuid();
            bool existed = Directory.Exists(dataFolder) && Directory.EnumerateFileSystemEntries(dataFolder).Any();
            if (existed)
            {
                Directory.Move(dataFolder, aside);
            }
            string track = _folder + "track.csv";
            File.WriteAllLines(track, new[] { "2024-03-01T08:00:00Z, -33.9, 18.4, 50", "2024-03-01T08:01:00Z, -33.91, 18.41, 50" });
            var sticks = new List<Process>();
            Process program = null;
            IntPtr display = ProgramStartTests.XOpenDisplay(null);
            try
            {
                sticks.Add(ProgramStartTests.Mono(AppDomain.CurrentDomain.BaseDirectory, "GT730.exe \"" + track + "\"", true));
                Assert.Contains(" on /dev/ttyUSB", sticks[0].StandardOutput.ReadLine());
                HashSet<IntPtr> others = ProgramStartTests.TestWindows();
                program = ProgramStartTests.Mono(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "DraveTor.UI", "Debug"), "DraveTor.UI.exe", false);
                Assert.Contains("Register New Device", CloseDialogs(display, program, others));

                // pulled out, and once that is noticed another stick plugged in
                sticks[0].StandardInput.Close();
                Assert.True(sticks[0].WaitForExit(10000));
                Thread.Sleep(5000);
                File.WriteAllLines(track, new[] { "2024-04-01T08:00:00Z, -26.2, 28.0, 60" });
                sticks.Add(ProgramStartTests.Mono(AppDomain.CurrentDomain.BaseDirectory, "GT730.exe \"" + track + "\"", true));
                Assert.Contains(" on /dev/ttyUSB", sticks[1].StandardOutput.ReadLine());
                Assert.Contains("Register New Device", CloseDialogs(display, program, others));
                Dictionary<IntPtr, ProgramStartTests.Shown> left = ProgramStartTests.ShownWindows(display);
                Assert.Equal(new[] { true }, left.Keys.Except(others).Select(window => ProgramStartTests.IsMain(left[window])));
            }
            finally
            {
                ProgramStartTests.XCloseDisplay(display);
                if (program != null && !program.HasExited)
                {
                    program.Kill();
                }
                foreach (Process stick in sticks.Where(item => !item.HasExited))
                {
                    stick.StandardInput.Close();
                    if (!stick.WaitForExit(10000))
                    {
                        stick.Kill();
                    }
                }
                if (Directory.Exists(dataFolder))
                {
                    Directory.Delete(dataFolder, true);
                }
                if (existed)
                {
                    Directory.Move(aside, dataFolder);
                }
                else
                {
                    Directory.CreateDirectory(dataFolder); // as the program's data folder property left it
                }
            }
        }

        /// <summary>
        /// Closes every window of the program but the main window and the wait screen once it has been shown for three
        /// seconds (read by a user), until at least one was closed and the main window is shown alone (or two minutes have
        /// passed). Returns the titles closed.
        /// </summary>
        private static List<string> CloseDialogs(IntPtr Display, Process Program, HashSet<IntPtr> Others)
        {
            var closed = new HashSet<IntPtr>();
            var seen = new Dictionary<IntPtr, DateTime>();
            var titles = new List<string>();
            for (DateTime end = DateTime.UtcNow.AddMinutes(2); !Program.HasExited && DateTime.UtcNow < end; Thread.Sleep(500))
            {
                Dictionary<IntPtr, ProgramStartTests.Shown> shown = ProgramStartTests.ShownWindows(Display);
                foreach (IntPtr window in Others)
                {
                    shown.Remove(window);
                }
                if (shown.Values.Any(ProgramStartTests.IsSplash))
                {
                    continue;
                }
                List<IntPtr> dialogs = shown.Keys.Where(window => !ProgramStartTests.IsMain(shown[window])).ToList();
                if (dialogs.Count == 0 && titles.Count > 0 && shown.Values.Any(ProgramStartTests.IsMain))
                {
                    break;
                }
                dialogs.ForEach(window => seen[window] = seen.ContainsKey(window) ? seen[window] : DateTime.UtcNow);
                foreach (IntPtr window in dialogs.Except(closed).Where(window => shown[window].Title != "Please Wait" && DateTime.UtcNow - seen[window] > TimeSpan.FromSeconds(3)).ToList())
                {
                    closed.Add(window);
                    titles.Add(shown[window].Title);
                    ProgramStartTests.Close(Display, window, shown[window].Title);
                }
            }
            return titles;
        }

        [Fact]
        public void Version1LogbooksAreBackedUpBeforeTheImport()
        {
            NewDatabase();
            string v1 = Directory.CreateDirectory(_folder + "V1").FullName + Path.DirectorySeparatorChar;
            FbConnection.CreateDatabase(new FbConnectionStringBuilder { Database = v1 + "CB 456.LLB", UserID = "SYSDBA", ServerType = FbServerType.Embedded, ClientLibrary = "libfbclient.so.2" }.ToString());
            PreviousObjects.DataHandler.ConnectionCheck(v1 + "CB 456.LLB");
            PreviousObjects.DataHandler.CallSqlText("CREATE TABLE VEHICLE (UID INTEGER, MAKE VARCHAR(50), REGISTRATION VARCHAR(20))");
            PreviousObjects.DataHandler.CallSqlText("INSERT INTO VEHICLE (UID, MAKE, REGISTRATION) VALUES (8, 'Ford', 'CB 456')");
            PreviousObjects.DataHandler.Close();
            File.WriteAllText(v1 + "EMPTY.LLB", "empty");
            var settings = SystemSettings.EnsureDefaultSettings();
            settings.BackupLocation = Directory.CreateDirectory(_folder + "Backup").FullName;
            Program.GetProperty("ApplicationSettings", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, settings);
            FieldInfo dataFolder = Program.GetField("_applicationDataFolder", BindingFlags.NonPublic | BindingFlags.Static);
            dataFolder.SetValue(null, _folder.Replace('/', '\\')); // written with backslashes, as the program writes it
            // where the version 1 installer records its folder
            const string Uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\658A8911-B238-4902-8CAB-D30AFD5BADAD_is1";
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Uninstall))
            {
                key.SetValue("InstallLocation", v1);
            }
            try
            {
                using (var main = new form_Main())
                {
                    Click(main, "btnRibbonDeviceImportV1_ItemClick");
                }
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(Uninstall);
                dataFolder.SetValue(null, null);
                PreviousObjects.DataHandler.Close();
                FbConnection.ClearAllPools(); // detached now rather than as the runner exits
            }

            Assert.Equal(new[] { "CB 456.LLB" }, Directory.GetFiles(_folder + "Backup").Select(Path.GetFileName));
            Assert.Equal(new[] { "CB 456.LLB" }, Directory.GetFiles(_folder + "v1Databases").Select(Path.GetFileName));
            // the import's vehicle list is read from the cached logbook
            Assert.Equal(new[] { "Backup Successful...", "Data Importing...", "Import Version 1 Vehicles..." }, _messages.Distinct());
        }

        [Theory]
        [InlineData("CA 123")]
        [InlineData("ca 123")]
        public void ReportFolderPickedInTheFileDialogIsSaved(string Folder)
        {
            NewDatabase();
            foreach (string name in new[] { "remoteConfig.json", "supportDeskConfig.json", "regionalData.json" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_" + name), _folder + name);
            }
            new UserSettings(3) { TimeZoneId = "Africa/Johannesburg" }.Save();
            var device = new Device(3) { RegistrationNumber = "CA 123", TimeZoneId = "Africa/Johannesburg" };
            Assert.True(device.Insert());
            Program.GetProperty("Device").SetValue(null, device);
            try
            {
                using (var main = new form_Main())
                {
                    Click(main, "btnRibbonReportFolderDefaultLocation_ItemClick", _folder + "Reports/" + Folder + "/Select default automatic report folder...");
                }
            }
            finally
            {
                Program.GetProperty("Device").SetValue(null, null);
            }

            Assert.Equal(new[] { "Default Reports Folder...", "Save As", "Default Report Folder..." }, _messages);
            Assert.Equal(_folder + "Reports/", UserSettings.GetSettings(3).ReportsFolder.TrimEnd('\\'));
        }

        [Fact]
        public void WebsiteLinkIsHandedToTheDesktopsOpener()
        {
            NewDatabase();
            // xdg-open hands a web link to $BROWSER
            string opened = _folder + "opened";
            File.WriteAllText(_folder + "browser", "#!/bin/sh\necho \"$1\" > \"" + opened + "\"\n");
            Process.Start("chmod", "+x \"" + _folder + "browser\"").WaitForExit();
            string browser = Environment.GetEnvironmentVariable("BROWSER");
            RegionData region = DataHandler.RegionData;
            Environment.SetEnvironmentVariable("BROWSER", _folder + "browser");
            DataHandler.RegionData = new RegionData { WebsiteUrl = "www.example.com" };
            try
            {
                using (var main = new form_Main())
                {
                    Click(main, "btnRibbonHelpWebsite_ItemClick");
                }
                Assert.Empty(_messages);
                Assert.True(WaitFor(() => File.Exists(opened), 20));
                Assert.True(WaitFor(() => File.ReadAllText(opened) == "http://www.example.com\n", 5));
            }
            finally
            {
                Environment.SetEnvironmentVariable("BROWSER", browser);
                DataHandler.RegionData = region;
            }
        }

        [Fact]
        public void UpdaterWaitsForTheProgramToEndAndStartsItOnce()
        {
            string cache = Directory.CreateDirectory(_folder + "UpdateCache").FullName;
            File.Copy(typeof(Updater.UpdateForm).Assembly.Location, _folder + "DraveTor.Updater.exe");
            File.WriteAllText(_folder + "DraveTor.Geometrics.dll", "old");
            File.WriteAllText(Path.Combine(cache, "DraveTor.Geometrics.dll"), "new");
            // a program in place of DraveTor.UI.exe that records each start and runs while the file "hold" is there
            var parameters = new CompilerParameters { GenerateExecutable = true, OutputAssembly = _folder + "DraveTor.UI.exe" };
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                "class P { static void Main() { System.IO.File.AppendAllText(\"starts\", \"started\\n\"); while (System.IO.File.Exists(\"hold\")) System.Threading.Thread.Sleep(100); } }");
            Assert.Empty(compiled.Errors);
            File.WriteAllText(_folder + "hold", "");
            using (Process running = ProgramStartTests.Mono(_folder, "DraveTor.UI.exe", false))
            {
                Assert.True(WaitFor(() => File.Exists(_folder + "starts"), 20));
                ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + _folder + "DraveTor.Updater.exe\" /ApplicationPath:\"" + _folder + "\"") { UseShellExecute = false, WorkingDirectory = _folder };
                info.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (Process updater = Process.Start(info))
                {
                    Assert.False(updater.WaitForExit(5000));
                    Assert.Equal("old", File.ReadAllText(_folder + "DraveTor.Geometrics.dll"));

                    File.Delete(_folder + "hold");
                    Assert.True(running.WaitForExit(10000));
                    Assert.True(updater.WaitForExit(60000));
                }
            }
            Assert.Equal("new", File.ReadAllText(_folder + "DraveTor.Geometrics.dll"));
            Assert.True(WaitFor(() => File.ReadAllLines(_folder + "starts").Length == 2, 20));
        }
    }
}
