using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;
using DraveTor.UI.Forms;
using DraveTor.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using NLog;
using NLog.Config;
using NLog.Targets;
using Xunit;

namespace DraveTor.Tests
{
    using Device = DraveTor.BusinessObjects.Device;
    using Timer = System.Windows.Forms.Timer;

    /// <summary>
    /// The jobs the program runs at its start (Program.Main, with its command line) and the debug toggle of the
    /// ribbon, in a data folder of a temp folder set up as an earlier start left it: the templates copied, a
    /// database in use. Every window the program puts up is answered as a user answers it.
    /// </summary>
    public class StartJobsTests : IDisposable
    {
        private static readonly Type Program = typeof(form_Main).Assembly.GetType("DraveTor.UI.Program");
        private static readonly string Shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "DraveTor.UI", "Debug");
        private static readonly FieldInfo ApplicationPath = typeof(WinUtil).GetField("_applicationPath", BindingFlags.Static | BindingFlags.NonPublic);
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        private readonly LoggingConfiguration _logging = LogManager.Configuration;
        private readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;

        /// <summary>The titles of the windows answered, in order, and the texts of the message boxes among them.</summary>
        private readonly List<string> _answered = new List<string>();
        private readonly List<string> _said = new List<string>();

        public StartJobsTests()
        {
            Directory.CreateDirectory(_folder);
            foreach (string[] copy in new[] { new[] { "TZL.dat.gz", "_tzl.dat.gz" }, new[] { "TZ.dat.gz", "_tz.dat.gz" }, new[] { "onlineResources.json", "_onlineResources.json" },
                new[] { "regionalData.json", "_regionalData.json" }, new[] { "remoteConfig.json", "_remoteConfig.json" }, new[] { "supportDeskConfig.json", "_supportDeskConfig.json" },
                new[] { "tips.txt", "_tips.txt" }, new[] { "backgroundTextInfoTemplate.txt", "_backgroundTextInfoTemplate.txt" },
                new[] { "securitySetupNoteTemplate.txt", "_securitySetupNoteTemplate.txt" }, new[] { "termsAndConditionsTemplate.txt", "_termsAndConditionsTemplate.txt" },
                new[] { "oldGenerationDeviceNotificationTemplate.txt", "_oldGenerationDeviceNotificationTemplate.txt" }, new[] { "IanaBoundaries.zip", "_ianaBoundaries.zip" } })
            {
                File.Copy(Path.Combine(Shipped, copy[1]), _folder + copy[0]);
            }
            File.WriteAllText(_folder + Application.ProductVersion + ".version.txt", "");
            File.Copy(Path.Combine(Shipped, "blank.s3db"), _folder + "llb.s3db");
            DataHandler.Initialise(_folder);
            DbStructure.CheckFields(null, null, null, () => { });
            Set("_applicationDataFolder", _folder);
            ClearFlags();
            // The program's own folder, which WinUtil takes from the entry assembly: here the test runner's.
            ApplicationPath.SetValue(null, _folder + "Program");
            // The program's log rule and file target (its configuration), here writing into the temp folder.
            var logging = new LoggingConfiguration();
            logging.AddRule(LogLevel.Info, LogLevel.Fatal, new FileTarget("LogFile") { FileName = _folder + "Logs/${shortdate}.log" });
            LogManager.Configuration = logging;
            // The program's internet check may reach loopback only: a dead proxy there makes it fail at once.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
        }

        public void Dispose()
        {
            ClearFlags();
            Set("_applicationDataFolder", null);
            ApplicationPath.SetValue(null, null);
            typeof(WinUtil).GetField("_applicationTempPath", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            Set("IsStartup", false);
            Set("MainForm", null);
            Set("Stick", null);
            Set("Device", null);
            Set("ApplicationSettings", null);
            LogManager.Configuration = _logging;
            WebRequest.DefaultWebProxy = _proxy;
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        /// <summary>The flags of the command line and of the debug mode, as a first start finds them.</summary>
        private static void ClearFlags()
        {
            foreach (string flag in new[] { "Debug", "Beta", "Testing", "DebugUser", "SoftResetGpsDevice", "HardResetGpsDevice" })
            {
                Set(flag, false);
            }
            Set("Arguments", null);
        }

        private static void Set(string Name, object Value)
        {
            const BindingFlags Static = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            if (Program.GetField(Name, Static) is FieldInfo field)
            {
                field.SetValue(null, Value);
            }
            else
            {
                Program.GetProperty(Name, Static).SetValue(null, Value);
            }
        }

        private static T Get<T>(string Name)
        {
            return (T)Program.GetProperty(Name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
        }

        private static bool DebugLogged => LogManager.Configuration.LoggingRules.All(rule => rule.IsLoggingEnabledForLevel(LogLevel.Debug));

        /// <summary>
        /// Runs Act while answering every modal window as a user does: Answer picks the button of each (by its
        /// text), or closes it when Answer gives null. The main window, once it is shown alone, is closed.
        /// </summary>
        private void Answering(Action Act, Func<string, string> Answer = null)
        {
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    List<Form> shown = Application.OpenForms.Cast<Form>().Where(form => form.Visible).ToList();
                    if (shown.Count == 1 && shown[0] is form_Main main)
                    {
                        main.Close();
                    }
                    // a dialog covered by another (the closed wizard's question) is answered once uncovered
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.Modal && form.Visible && form.Enabled).ToList())
                    {
                        _answered.Add(box.Text);
                        // Mono's message box keeps its text in this field.
                        if (box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic) is FieldInfo text)
                        {
                            _said.Add((string)text.GetValue(box));
                        }
                        string button = Answer?.Invoke(box.Text);
                        Button pressed = Descendants(box).OfType<Button>().FirstOrDefault(item => item.Text.Replace("&", "") == button);
                        if (pressed != null)
                        {
                            pressed.PerformClick();
                        }
                        else
                        {
                            // after this tick: a close that asks (the wizard's) waits for its answer in a later tick
                            box.BeginInvoke((Action)box.Close);
                        }
                    }
                };
                timer.Start();
                Act();
            }
        }

        private static IEnumerable<Control> Descendants(Control Parent)
        {
            return Parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(Descendants(control)));
        }

        /// <summary>
        /// Program.Main as the program runs it, on this thread. What the end of the process would drop is dropped: the
        /// splash (on a thread of its own, which runs until it is hidden) is closed, the handlers Main and its main
        /// window add are taken off, and the synchronization context Main sets is put back.
        /// </summary>
        private static void Main(params string[] Arguments)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            const BindingFlags Static = BindingFlags.Static | BindingFlags.NonPublic;
            try
            {
                Program.GetMethod("Main", Static).Invoke(null, new object[] { Arguments });
            }
            finally
            {
                Program.GetMethod("HideSplashScreen", BindingFlags.Static | BindingFlags.Public).Invoke(null, null);
                var splash = (Form)Program.GetField("_splashScreen", Static).GetValue(null);
                for (DateTime end = DateTime.UtcNow.AddSeconds(10); splash != null && !splash.IsDisposed && DateTime.UtcNow < end; Thread.Sleep(50))
                {
                }
                SynchronizationContext.SetSynchronizationContext(context);
                AppDomain.CurrentDomain.FirstChanceException -= (EventHandler<FirstChanceExceptionEventArgs>)Delegate.CreateDelegate(typeof(EventHandler<FirstChanceExceptionEventArgs>), Program.GetMethod("CurrentDomain_FirstChanceException", Static));
                Application.ThreadException -= (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler), Program.GetMethod("Application_ThreadException", Static));
                ServicePointManager.ServerCertificateValidationCallback -= (RemoteCertificateValidationCallback)Delegate.CreateDelegate(typeof(RemoteCertificateValidationCallback), Program.GetMethod("ValidateAuthSslCertificate", Static));
                DataHandler.DatabaseCorrupt -= (DatabaseCorruptHandler)Delegate.CreateDelegate(typeof(DatabaseCorruptHandler), Program.GetMethod("DataHandler_DatabaseCorrupt", Static));
                if (Get<form_Main>("MainForm") is form_Main main)
                {
                    Geometry.Initialised -= (InitialisedHandler)Delegate.CreateDelegate(typeof(InitialisedHandler), main, typeof(form_Main).GetMethod("geometry_Initialised", BindingFlags.Instance | BindingFlags.NonPublic));
                }
            }
        }

        [Fact]
        public void RepairFlaggedByTheLastRunRebuildsTheDatabaseAtStart()
        {
            var device = new Device(1) { RegistrationNumber = "CA 123-456" };
            Assert.True(device.Insert());
            DataHandler.Disconnect();
            byte[] before = File.ReadAllBytes(_folder + "llb.s3db");
            File.WriteAllText(_folder + "repair_database.flag", "");

            Answering(() => Main());

            Assert.Equal(new[] { "Database Repair Successful..." }, _answered);
            Assert.False(File.Exists(_folder + "repair_database.flag"));
            Assert.NotEqual(before, File.ReadAllBytes(_folder + "llb.s3db"));
            DataHandler.Initialise(_folder);
            Assert.Equal("CA 123-456", Device.GetById(device.DeviceId).RegistrationNumber);
        }

        [Fact]
        public void CommandLineChoosesTheTestingUpdateServerAndSoftResetsTheStick()
        {
            string track = _folder + "track.txt";
            File.WriteAllLines(track, new[] { "2024-03-01T08:00:00Z, -33.9, 18.4, 50", "2024-03-01T08:01:00Z, -33.91, 18.41, 50" });
            var stick = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\"", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GT730.exe"), track))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            try
            {
                Assert.Contains(" on /dev/", stick.StandardOutput.ReadLine());
                // the new stick's registration wizard closed, and Yes to its question
                Answering(() => Main("-DEBUG", "-TEST", "-SOFTRESETGPSDEVICE"), Title => Title == "Register device" ? "Yes" : null);
            }
            finally
            {
                stick.StandardInput.Close();
                stick.WaitForExit(10000);
            }

            Assert.StartsWith("https://testingupdate.", Get<string>("UpdateUrl"));
            Assert.Contains("GPS Reset...", _answered);
            Assert.Contains("The GPS device was successfully reset", _said);
        }

        [Fact]
        public void ScheduledRestoreIsAppliedAtStartOnYes()
        {
            var device = new Device(1) { RegistrationNumber = "CA 123-456" };
            Assert.True(device.Insert());
            DataHandler.Disconnect();
            File.Move(_folder + "llb.s3db", _folder + "llbTemp.s3db");
            new FastZip().CreateZip(_folder + "llbarchive_restore.zip", _folder, false, "llbTemp.s3db");
            File.Copy(Path.Combine(Shipped, "blank.s3db"), _folder + "llb.s3db");

            Answering(() => Main(), Title => Title == "Database Restore Schedule..." ? "Yes" : null);

            Assert.Equal("Database Restore Schedule...", _answered.First());
            Assert.False(File.Exists(_folder + "llbarchive_restore.zip"));
            Assert.Equal("CA 123-456", Device.GetById(device.DeviceId).RegistrationNumber);
        }

        [Fact]
        public void DebugModeOfTheRibbonWritesTheFlagAndSetsTheLogLevel()
        {
            Assert.False(DebugLogged);
            using (var main = new form_Main())
            {
                var toggle = (DevExpress.XtraBars.BarButtonItem)typeof(form_Main).GetField("btnRibbonToggleDebugMode", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);

                Answering(toggle.PerformClick);
                Assert.True(File.Exists(_folder + "userRequestedDebug.flag"));
                Assert.True(DebugLogged);

                Answering(toggle.PerformClick);
                Assert.False(File.Exists(_folder + "userRequestedDebug.flag"));
                Assert.False(DebugLogged);
            }
            Assert.Equal(new[] { "Debug Mode On...", "Debug Mode Off..." }, _answered);
        }
    }
}
