using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.Device;
using DraveTor.UI.Forms;
using GMap.NET;
using GMap.NET.WindowsForms;
using Xunit;

namespace DraveTor.Tests
{
    using Device = DraveTor.BusinessObjects.Device;

    /// <summary>
    /// Jobs that rest on the stand-ins of the stick, the web services and the time zone lookup, on a
    /// new database in a temp folder and the stick stand-in (stubs/GT730) registered to the open vehicle.
    /// </summary>
    public abstract class StandInJobs : IDisposable
    {
        private static readonly UserData Registration = new UserData { DeviceSerial = "45352.42", RegistrationDate = "01Mar2024", RegistrationNumber = "CA 123-456", SpareField = "" };

        protected readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        private readonly List<string> _messages = new List<string>();
        private Process _standIn;

        protected static PropertyInfo Program(string Name)
        {
            return typeof(form_Main).Assembly.GetType("DraveTor.UI.Program").GetProperty(Name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        }

        protected static GT730New Stick
        {
            get { return (GT730New)Program("Stick").GetValue(null); }
            set { Program("Stick").SetValue(null, value); }
        }

        protected StandInJobs()
        {
            TestSupport.NewDataFolder(_folder);
        }

        public virtual void Dispose()
        {
            Program("Device").SetValue(null, null);
            Program("UserSettings").SetValue(null, null);
            Stick?.Dispose();
            Stick = null;
            if (_standIn != null)
            {
                _standIn.StandardInput.Close();
                _standIn.WaitForExit(10000);
            }
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Plugs the stand-in in (with Options), registered with Password, and opens its vehicle with the same
        /// password as Program.Device.
        /// </summary>
        protected Device PlugRegisteredStick(string Options, string Password)
        {
            string track = _folder + "track.txt";
            File.WriteAllLines(track, Enumerable.Range(0, 60).Select(i => string.Format(CultureInfo.InvariantCulture, "{0:s}Z, {1}, {2}, 50",
                new DateTime(2024, 3, 1, 8, 0, i, DateTimeKind.Utc), -33.9 + i * 1e-4, 18.4 + i * 1e-4)));
            _standIn = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GT730.exe"), Options, track))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            Stick = new GT730New();
            Stick.DetectDevice(_standIn.StandardOutput.ReadLine().Split(' ').Last());
            Assert.True(Stick.IsPresent && Stick.NMEADisable());
            Assert.True(Stick.Login("") && Stick.UserDataSet(Registration) && Stick.PasswordSet(Password));
            var device = new Device(1) { DeviceSerial = Registration.DeviceSerial, RegistrationDate = Registration.RegistrationDate, RegistrationNumber = Registration.RegistrationNumber, Password = Password };
            Assert.True(device.Insert());
            Program("Device").SetValue(null, device);
            return device;
        }

        /// <summary>
        /// Shows the dialog modally, runs Act once it is up (after its own Shown work), and answers (and records the title of) every dialog
        /// it raises: as Answers says by its title, otherwise with Cancel.
        /// </summary>
        protected DialogResult ShowDialog(Form Dialog, Action Act, Dictionary<string, DialogResult> Answers = null)
        {
            var answered = new HashSet<Form>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToList().Where(form => form != Dialog && form.Modal && answered.Add(form)))
                    {
                        _messages.Add(box.Text);
                        box.DialogResult = Answers != null && Answers.TryGetValue(box.Text, out DialogResult answer) ? answer : DialogResult.Cancel;
                    }
                };
                Dialog.Shown += (sender, e) =>
                {
                    timer.Start();
                    Dialog.BeginInvoke(Act);
                };
                return Dialog.ShowDialog();
            }
        }

        protected List<string> Messages => _messages;
    }

    public class StandInJobsTests : StandInJobs
    {
        [Fact]
        public void FactoryResetOfAStickWithAForgottenPasswordLeavesItUsable()
        {
            Device device = PlugRegisteredStick("", "7391");
            Assert.True(Stick.Logout());

            // as btnRibbonDeviceReset opens it
            var reset = new form_DeviceReset(Stick);
            ShowDialog(reset, () =>
            {
                reset.Controls.Find("btnFactoryReset", true).OfType<SimpleButton>().Single().PerformClick();
                reset.Close();
            }, new Dictionary<string, DialogResult> { { "Confirm Device Reset...", DialogResult.Yes } });
            Assert.Equal(new[] { "Confirm Device Reset...", "Device Successfully Factory Reset..." }, Messages);
            Assert.Equal("", Stick.UserDataGet().RegistrationNumber);

            // the vehicle is opened again with its password
            using (var login = new form_DeviceLogin(device, true))
            {
                login.Show();
                login.Controls.Find("txtPassword", true).Single().Text = "7391";
                login.Controls.Find("btnOK", true).OfType<SimpleButton>().Single().PerformClick();
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }
        }

        [Fact]
        public void PersonalLocationNameIsCreatedFromTheMarkersMenuInTheTripEditor()
        {
            Device device = PlugRegisteredStick("", "");
            var settings = new UserSettings(device.UserId) { CurrencySymbol = "R", CurrencyIsoSymbol = "ZAR", TimeZoneId = "Africa/Johannesburg" };
            settings.Save();
            Assert.Equal(DialogResult.OK, ShowDialog(new form_DeviceDownload(EnumBufferType.Log), () => { }));
            Trip trip = Trip.GetTrips(device.DeviceId, DateTime.MinValue, DateTime.MaxValue).Single();

            // as View Trip opens it (with its hand cursors beside the running program, here the test runner); the
            // trip is picked in its grid, the pointer rests on the marker of the trip's first point and the marker's
            // menu opens, so that the pointer leaves the map for the menu
            string[] cursors = new[] { "openhand_8_8.cur", "closedhand_8_8.cur" }.Select(name => Path.Combine(Application.StartupPath, name)).Where(file => !File.Exists(file)).ToArray();
            form_TripEdit edit;
            try
            {
                Array.ForEach(cursors, file => File.WriteAllBytes(file, PlainCursor()));
                edit = new form_TripEdit(trip, false, true);
            }
            finally
            {
                Array.ForEach(cursors, File.Delete);
            }
            ShowDialog(edit, () =>
            {
                T Field<T>(string Name) => (T)typeof(form_TripEdit).GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(edit);
                var map = Field<GMapControl>("Map");
                Field<DraveTor.Windows.Forms.SmartGrid>("smartGrid1").SelectRow(trip);
                GMapMarker marker = map.Overlays.SelectMany(overlay => overlay.Markers).Last(item => item.Tag is DraveTor.Geometrics.GeoPoint);
                GPoint at = map.FromLatLngToLocal(marker.Position);
                var pointer = new System.Drawing.Point((int)at.X, (int)at.Y - marker.Size.Height / 2);
                Raise(map, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, pointer.X, pointer.Y, 0));
                Field<ContextMenuStrip>("contextMenuStrip2").Show(map, pointer);
                Raise(map, "OnMouseLeave", EventArgs.Empty);
                Field<ToolStripMenuItem>("createPersonalLocationNameToolStripMenuItem").PerformClick();
                edit.Close();
            });
            Assert.Equal(new[] { "Personal Location Names..." }, Messages);
        }

        /// <summary>A .cur file of one transparent 32 x 32 image (1 bit a pixel), its hot spot at 8, 8.</summary>
        private static byte[] PlainCursor()
        {
            var data = new MemoryStream();
            var writer = new BinaryWriter(data);
            writer.Write(new short[] { 0, 2, 1 }.SelectMany(BitConverter.GetBytes).ToArray());
            writer.Write(new byte[] { 32, 32, 0, 0, 8, 0, 8, 0 });
            writer.Write(new[] { 40 + 8 + 128 + 128, 22, 40, 32, 64 }.SelectMany(BitConverter.GetBytes).ToArray());
            writer.Write(new short[] { 1, 1 }.SelectMany(BitConverter.GetBytes).ToArray());
            writer.Write(new[] { 0, 0, 0, 0, 2, 0 }.SelectMany(BitConverter.GetBytes).ToArray());
            writer.Write(new byte[] { 0, 0, 0, 0, 255, 255, 255, 0 });
            writer.Write(new byte[128]);
            writer.Write(Enumerable.Repeat((byte)255, 128).ToArray());
            return data.ToArray();
        }

        private static void Raise(Control Control, string Name, EventArgs Arguments)
        {
            typeof(Control).GetMethod(Name, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { Arguments.GetType() }, null).Invoke(Control, new object[] { Arguments });
        }

        [Fact]
        public void TripsAroundCapeTownTakeSouthAfricanTimeAndOnlyTheOpenSeaANauticalZone()
        {
            Assert.Equal("Africa/Johannesburg", DraveTor.Geometrics.TimeZone.FindTimeZone(-33.9, 18.4).IanaTimeZone);
            Assert.Equal("Etc/GMT+8", DraveTor.Geometrics.TimeZone.FindTimeZone(-48.9, -123.4).IanaTimeZone);
        }
    }

    /// <summary>
    /// AGPS for an old-generation stick from the web services stand-in (WebServicesStandIn), reached through the
    /// program's proxy setting.
    /// </summary>
    public class StandInAgpsTests : StandInJobs, IClassFixture<WebServicesStandIn>
    {
        private readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;
        private readonly string _ephemeris = Path.Combine((string)Program("ApplicationDataFolder").GetValue(null), "Eph.dat");
        private readonly bool _ephemerisWasThere;

        public StandInAgpsTests(WebServicesStandIn StandIn)
        {
            _ephemerisWasThere = File.Exists(_ephemeris);
            // the update server's address is of the region's domain
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_regionalData.json"), _folder + "regionalData.json");
            RegionalData.ResetRegionalData();
            typeof(form_Main).Assembly.GetType("DraveTor.UI.Program").GetMethod("ResetRegionalData", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
            using (var proxy = new form_ProxySettings())
            {
                proxy.Controls.Find("chkUseProxy", true).OfType<CheckEdit>().Single().Checked = true;
                proxy.Controls.Find("txtServer", true).Single().Text = "127.0.0.1";
                proxy.Controls.Find("spnPort", true).OfType<SpinEdit>().Single().Value = StandIn.Port;
                proxy.Show();
                proxy.Controls.Find("btnOK", true).OfType<SimpleButton>().Single().PerformClick();
            }
        }

        public override void Dispose()
        {
            ((DraveTor.BusinessObjects.SystemSettings)Program("ApplicationSettings").GetValue(null)).Proxy_Use = false;
            WebRequest.DefaultWebProxy = _proxy;
            if (!_ephemerisWasThere)
            {
                File.Delete(_ephemeris);
            }
            base.Dispose();
        }

        [Fact]
        public void AgpsUpdateLoadsTheServersEphemerisOntoAnOldStick()
        {
            PlugRegisteredStick("--old", "");

            // as btnRibbonAgps opens it for an old-generation stick; the status bar then shows AGPSStatus
            var agps = new form_AgpsDownload();
            DialogResult result = ShowDialog(agps, () => agps.Controls.Find("btnUpdate", true).OfType<SimpleButton>().Single().PerformClick());
            Assert.True(result == DialogResult.OK, string.Join(" | ", Messages));
            Assert.Empty(Messages);
            Assert.Equal(71, Stick.AGPSStatus());
        }
    }
}
