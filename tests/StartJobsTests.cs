using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DraveTor.BusinessObjects;
using DraveTor.UI.Forms;
using DraveTor.Windows.Forms;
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

        /// <summary>The titles of the windows answered, in order.</summary>
        private readonly List<string> _answered = new List<string>();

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
            foreach (string flag in new[] { "Debug", "Beta", "Testing", "DebugUser", "SoftResetGpsDevice" })
            {
                Set(flag, false);
            }
            Set("Arguments", null);
            // The program's own folder, which WinUtil takes from the entry assembly: here the test runner's.
            ApplicationPath.SetValue(null, _folder + "Program");
            // The program's log rules (NLog.config of the program), here with a target that writes nowhere.
            var logging = new LoggingConfiguration();
            logging.AddRule(LogLevel.Info, LogLevel.Fatal, new NullTarget("LogFile"));
            LogManager.Configuration = logging;
        }

        public void Dispose()
        {
            Set("_applicationDataFolder", null);
            ApplicationPath.SetValue(null, null);
            typeof(WinUtil).GetField("_applicationTempPath", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            Set("IsStartup", false);
            LogManager.Configuration = _logging;
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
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
        /// text), or closes it when Answer gives null.
        /// </summary>
        private void Answering(Action Act, Func<string, string> Answer = null)
        {
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.Modal && form.Visible).ToList())
                    {
                        _answered.Add(box.Text);
                        string button = Answer?.Invoke(box.Text);
                        Button pressed = Descendants(box).OfType<Button>().FirstOrDefault(item => item.Text.Replace("&", "") == button);
                        if (pressed != null)
                        {
                            pressed.PerformClick();
                        }
                        else
                        {
                            box.Close();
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
        /// Program.Main as the program runs it, on this thread; the handlers Main adds to the process are taken off
        /// again, and the synchronization context it sets is put back.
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
                SynchronizationContext.SetSynchronizationContext(context);
                AppDomain.CurrentDomain.FirstChanceException -= (EventHandler<FirstChanceExceptionEventArgs>)Delegate.CreateDelegate(typeof(EventHandler<FirstChanceExceptionEventArgs>), Program.GetMethod("CurrentDomain_FirstChanceException", Static));
                Application.ThreadException -= (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler), Program.GetMethod("Application_ThreadException", Static));
                System.Net.ServicePointManager.ServerCertificateValidationCallback -= (System.Net.Security.RemoteCertificateValidationCallback)Delegate.CreateDelegate(typeof(System.Net.Security.RemoteCertificateValidationCallback), Program.GetMethod("ValidateAuthSslCertificate", Static));
            }
        }

        [Fact]
        public void RepairFlaggedByTheLastRunRebuildsTheDatabaseAtStart()
        {
            var device = new Device(1) { RegistrationNumber = "CA 123-456" };
            Assert.True(device.Insert());
            DataHandler.Disconnect();
            byte[] damaged = File.ReadAllBytes(_folder + "llb.s3db");
            File.WriteAllText(_folder + "repair_database.flag", "");

            Answering(() => Main());

            Assert.Equal(new[] { "Database Repair Successful..." }, _answered);
            Assert.False(File.Exists(_folder + "repair_database.flag"));
            Assert.NotEqual(damaged, File.ReadAllBytes(_folder + "llb.s3db"));
            DataHandler.Initialise(_folder);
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
