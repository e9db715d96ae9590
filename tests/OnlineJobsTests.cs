using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.Device;
using DraveTor.Geometrics;
using DraveTor.UI.Forms;
using DraveTor.UI.SupportDeskService;
using Xunit;

namespace DraveTor.Tests
{
    /// <summary>
    /// The stand-in for the vendor's web services, started by its start command on a free loopback port and
    /// stopped at the end.
    /// </summary>
    public class WebServicesStandIn : IDisposable
    {
        private readonly Process _process;

        public WebServicesStandIn()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _process = Process.Start(new ProcessStartInfo("bash", string.Format("\"{0}\" {1}", Path.Combine(Repository(), "stubs", "WebServices", "start.sh"), Port))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            var listening = new ManualResetEventSlim();
            _process.OutputDataReceived += (sender, e) =>
            {
                if (e.Data != null && e.Data.StartsWith("listening on"))
                {
                    listening.Set();
                }
            };
            _process.BeginOutputReadLine();
            Assert.True(listening.Wait(180000), "The stand-in did not start.");
        }

        public int Port { get; }

        private static string Repository([CallerFilePath] string Source = "")
        {
            return Path.GetDirectoryName(Path.GetDirectoryName(Source));
        }

        public void Dispose()
        {
            _process.Kill();
            _process.WaitForExit();
        }
    }

    /// <summary>
    /// The jobs that go online, reaching the stand-in (WebServicesStandIn) through the program's proxy setting,
    /// on a new database in a temp data folder.
    /// </summary>
    public class OnlineJobsTests : IClassFixture<WebServicesStandIn>, IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        private readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;
        private readonly List<string> _messages = new List<string>();
        private readonly int _port;

        private static Type Program => typeof(form_Main).Assembly.GetType("DraveTor.UI.Program");

        private static object Call(string Name, params object[] Arguments)
        {
            return Program.GetMethod(Name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, Arguments.Select(item => item.GetType()).ToArray(), null).Invoke(null, Arguments);
        }

        private static SystemSettings Settings => (SystemSettings)Program.GetProperty("ApplicationSettings", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

        /// <summary>
        /// Sets the data folder up as the program's start does and points the proxy setting at the stand-in
        /// through the proxy form.
        /// </summary>
        public OnlineJobsTests(WebServicesStandIn StandIn)
        {
            _port = StandIn.Port;
            TestSupport.NewDataFolder(_folder, TestSupport.AllTemplates);
            RegionalData.ResetRegionalData();
            Proximity.Refresh();
            Call("ResetRegionalData");

            using (var proxy = new form_ProxySettings())
            {
                proxy.Controls.Find("chkUseProxy", true).OfType<CheckEdit>().Single().Checked = true;
                proxy.Controls.Find("txtServer", true).Single().Text = "127.0.0.1";
                proxy.Controls.Find("spnPort", true).OfType<SpinEdit>().Single().Value = _port;
                proxy.Show();
                proxy.Controls.Find("btnOK", true).OfType<SimpleButton>().Single().PerformClick();
            }
        }

        public void Dispose()
        {
            Settings.Proxy_Use = false;
            WebRequest.DefaultWebProxy = _proxy;
            Program.GetProperty("MainForm").SetValue(null, null);
            Proximity.Refresh();
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Runs Show, which shows an updater, answering each dialog the updater raises as Answers says by its
        /// title, otherwise with Cancel, and recording the titles. Returns the updaters shown.
        /// </summary>
        private List<Form> ShowDialog(Action Show, Dictionary<string, DialogResult> Answers)
        {
            var answered = new HashSet<Form>();
            var updaters = new List<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToList().Where(form => form.Modal && answered.Add(form)))
                    {
                        if (box is form_Updater)
                        {
                            updaters.Add(box);
                            continue;
                        }
                        _messages.Add(box.Text);
                        box.DialogResult = Answers.TryGetValue(box.Text, out DialogResult answer) ? answer : DialogResult.Cancel;
                    }
                };
                timer.Start();
                Show();
            }
            return updaters;
        }

        [Fact]
        public void CheckForUpdatesUnpacksTheNewerVersionIntoUpdateCache()
        {
            List<Form> updaters;
            using (var main = new form_Main())
            {
                // Help, Check for Updates: under Mono an updater left to the finalizer kills the program there.
                updaters = ShowDialog(() => typeof(form_Main).GetMethod("btnRibbonHelpCheckForUpdates_ItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[2]),
                    new Dictionary<string, DialogResult> { { "Software Update Available...", DialogResult.Yes }, { "Update Installation...", DialogResult.No } });
            }

            Assert.True(updaters.Single().IsDisposed);
            Assert.Equal(new[] { "Software Update Available...", "Update Installation..." }, _messages);
            Assert.True(File.Exists(_folder + "UpdateCache/ReleaseNotes.txt"));
            Assert.False(File.Exists(_folder + "Updates/DraveTor_2.0.0.0.zip"));
        }

        [Fact]
        public void FileUpdateReplacesTheTipsAndRecordsItsVersion()
        {
            using (var main = new form_Main())
            using (var updater = new form_Updater(false))
            {
                string shipped = main.TipsTemplate;

                ShowDialog(() => updater.ShowDialog(), new Dictionary<string, DialogResult> { { "Software Update Available...", DialogResult.No } });

                Assert.Equal(new[] { "Software Update Available..." }, _messages);
                Assert.NotEqual(shipped, main.TipsTemplate);
                Assert.StartsWith("Tip: download your trips from " + ((RegionData)Program.GetProperty("RegionData").GetValue(null)).CompanyName, main.TipsTemplate);
                Assert.Equal("2", VersionControl.GetAll().Single(item => item.VersionKey == "TIPS").Version);
            }
        }

        [Fact]
        public void TripEndsAreNamedFromTheirGeoDataBlock()
        {
            // A minute's drive north-east ending 130 m from the centre of Cape Town.
            var log = new List<byte>();
            for (int i = 0; i < 60; i++)
            {
                log.AddRange(Geometry.EncodeLongPoint(EnumFixType.Driving, 18.4241 - (59 - i) * 1e-4, -33.9249 - (59 - i) * 1e-4, 0, new DateTime(2024, 3, 1, 8, 0, i, DateTimeKind.Utc), 50));
            }
            bool cancel = false;
            DeviceTrip deviceTrip = TripDecode.SplitTripsByStopInterval(TripDecode.ProcessBuffer(EnumBufferType.Tab3, log.ToArray(), null, ref cancel).ToArray(), 300, false, ref cancel).Single();

            Trip trip = Trip.CreateTrip(false, deviceTrip, 1, 1, (bool)Call("IsConnectedToInternet"));

            Assert.Equal(new object[] { "Cape Town", 3369157 }, new object[] { trip.EndDescription, trip.EndTagId });
            Assert.True(GeoName.CheckBlockExists("M030P015_M035P020.gz"));
        }
    }
}
