using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DraveTor.BusinessObjects;
using DraveTor.Device;
using DraveTor.Geometrics;
using DraveTor.UI.Forms;
using GMap.NET.WindowsForms;
using Xunit;

namespace DraveTor.Tests
{
    using Device = DraveTor.BusinessObjects.Device;

    /// <summary>
    /// The download and stick screens as form_Main opens them, on a new database in a temp folder and the stick
    /// stand-in (stubs/GT730) holding two 300-point trips 20 minutes apart.
    /// </summary>
    public class UiDownloadTests : IDisposable
    {
        private static readonly DateTime FirstTripStart = new DateTime(2024, 3, 1, 8, 0, 0, DateTimeKind.Utc);
        private static readonly UserData Registration = new UserData { DeviceSerial = "45352.42", RegistrationDate = "01Mar2024", RegistrationNumber = "CA 123-456", SpareField = "" };

        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        private readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;
        private readonly List<string> _messages = new List<string>();
        private Process _standIn;

        /// <summary>
        /// Program (internal) holds the stick and the open vehicle the screens work on.
        /// </summary>
        private static PropertyInfo Program(string Name)
        {
            return typeof(form_Main).Assembly.GetType("DraveTor.UI.Program").GetProperty(Name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        }

        private static GT730New Stick
        {
            get { return (GT730New)Program("Stick").GetValue(null); }
            set { Program("Stick").SetValue(null, value); }
        }

        public UiDownloadTests()
        {
            TestSupport.NewDataFolder(_folder);
            // The internet check may reach loopback only: a dead proxy there makes it fail at once.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
        }

        public void Dispose()
        {
            Program("Device").SetValue(null, null);
            Stick?.Dispose();
            Stick = null;
            if (_standIn != null)
            {
                _standIn.StandardInput.Close();
                _standIn.WaitForExit(10000);
            }
            WebRequest.DefaultWebProxy = _proxy;
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Plugs the stand-in in and detects it as form_Main does, as Stick.
        /// </summary>
        private GT730New PlugStick()
        {
            string track = _folder + "track.txt";
            File.WriteAllLines(track, Enumerable.Range(0, 600).Select(i => string.Format(CultureInfo.InvariantCulture, "{0:s}Z, {1}, {2}, 50",
                FirstTripStart.AddSeconds(i < 300 ? i : i + 900), -33.9 + i * 1e-4, 18.4 + i * 1e-4)));
            _standIn = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\"", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GT730.exe"), track))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            Stick = new GT730New();
            Stick.DetectDevice(_standIn.StandardOutput.ReadLine().Split(' ').Last());
            Assert.True(Stick.IsPresent);
            return Stick;
        }

        /// <summary>
        /// The vehicle registered to the stand-in, opened as Program.Device.
        /// </summary>
        private static Device OpenVehicle(string Password)
        {
            var device = new Device(1) { DeviceSerial = Registration.DeviceSerial, RegistrationDate = Registration.RegistrationDate, RegistrationNumber = Registration.RegistrationNumber, Password = Password };
            Assert.True(device.Insert());
            Program("Device").SetValue(null, device);
            return device;
        }

        /// <summary>
        /// Shows the dialog modally, runs Act once it is up, and closes (and records the title of) every message box
        /// it raises.
        /// </summary>
        private DialogResult ShowDialog(Form Dialog, Action Act = null)
        {
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(form => form != Dialog && form.Modal).ToList().ForEach(form =>
                {
                    _messages.Add(form.Text);
                    form.Close();
                });
                Dialog.Shown += (sender, e) =>
                {
                    timer.Start();
                    Act?.Invoke();
                };
                return Dialog.ShowDialog();
            }
        }

        private static T Find<T>(Form Dialog, string Name) where T : Control
        {
            return (T)Dialog.Controls.Find(Name, true).Single();
        }

        private static IEnumerable<Control> Descendants(Control Parent)
        {
            return Parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(Descendants(control)));
        }

        private static void Click(Form Dialog, string Name)
        {
            Find<DevExpress.XtraEditors.SimpleButton>(Dialog, Name).PerformClick();
        }

        [Fact]
        public void DownloadSavesTheStickTripsOnce()
        {
            Assert.True(PlugStick().Login(""));
            Device device = OpenVehicle("");

            var download = new form_DeviceDownload(EnumBufferType.Log);
            Assert.Equal(DialogResult.OK, ShowDialog(download));
            Assert.Equal(new[] { 2, 2 }, new[] { download.TripCount, download.TripCountNew });
            Assert.Equal(new[] { FirstTripStart, FirstTripStart.AddMinutes(20) },
                Trip.GetTrips(device.DeviceId, FirstTripStart.AddDays(-1), FirstTripStart.AddDays(1)).Select(trip => trip.StartDate).OrderBy(start => start));
            Assert.Equal(Stick.LogConfigureGet().log_wr_ptr, Device.GetById(device.DeviceId).LastPointer);

            // the log stays on the stick until it is cleared, so the next download finds the same trips
            download = new form_DeviceDownload(EnumBufferType.Log);
            Assert.Equal(DialogResult.OK, ShowDialog(download));
            Assert.Equal(new[] { 2, 0 }, new[] { download.TripCount, download.TripCountNew });
            Assert.Empty(_messages);
        }

        [Fact]
        public void SavedLogIsSplitUnfilteredAndFilteredAndVisualised()
        {
            // two trips of 60 long records a second apart, 20 minutes between them; the first has one fix 100 km off
            var log = new List<byte>();
            for (int i = 0; i < 120; i++)
            {
                log.AddRange(Geometry.EncodeLongPoint(EnumFixType.Driving, 18.4 + i * 1e-4, -33.9 + (i == 30 ? 1 : i * 1e-4), 0, FirstTripStart.AddSeconds(i < 60 ? i : i + 1200), 50));
            }

            var download = new form_DeviceDownload(EnumBufferType.Tab3, log.ToArray(), true, false);
            Assert.Equal(DialogResult.OK, ShowDialog(download));
            Assert.Equal(new[] { 60, 60 }, RoutePoints(download.UnfilteredTrips));
            Assert.Equal(new[] { 59, 60 }, RoutePoints(download.FilteredTrips));
        }

        private static int[] RoutePoints(DeviceTrip[] Trips)
        {
            using (var visualiser = new form_TripVisualiser(Trips))
            {
                visualiser.Show();
                return visualiser.Controls.OfType<GMapControl>().Single().Overlays.Single().Routes.Select(route => route.Points.Count).ToArray();
            }
        }

        [Fact]
        public void AgpsUpdateReportsAMissingStick()
        {
            Stick = new GT730New();
            var agps = new form_AgpsDownload();
            Assert.Equal(DialogResult.Abort, ShowDialog(agps, () => Click(agps, "btnUpdate")));
        }

        [Fact]
        public void DeregisterTakesTheVehiclePasswordThenFreesTheStickAndClosesTheVehicle()
        {
            GT730New stick = PlugStick();
            Assert.True(stick.Login("") && stick.UserDataSet(Registration) && stick.PasswordSet("7391"));
            Device device = OpenVehicle("7391");
            bool refused = false;

            var deregister = new form_DeviceDeregister();
            Assert.Equal(DialogResult.OK, ShowDialog(deregister, () =>
            {
                Click(deregister, "btnNext");
                Find<DevExpress.XtraEditors.TextEdit>(deregister, "txtPassword").Text = "7390";
                Click(deregister, "btnNext");
                refused = Find<DevExpress.XtraEditors.TextEdit>(deregister, "txtPassword").Visible;
                Find<DevExpress.XtraEditors.TextEdit>(deregister, "txtPassword").Text = "7391";
                Click(deregister, "btnNext");
                Find<DevExpress.XtraEditors.CheckEdit>(deregister, "chkConfirm").Checked = true;
                Click(deregister, "btnNext");
            }));
            Assert.True(refused);
            Assert.Equal(new[] { "Device Deregistration..." }, _messages);
            Assert.True(Device.GetById(device.DeviceId).Closed);
            UserData userData = stick.UserDataGet();
            Assert.Equal(new[] { Registration.DeviceSerial, Registration.RegistrationDate, "" }, new[] { userData.DeviceSerial, userData.RegistrationDate, userData.RegistrationNumber });
        }

        [Fact]
        public void SynchroniseTakesTheStickValuesIntoTheVehicleAndLeavesTheSavingToTheCaller()
        {
            Assert.True(PlugStick().Login("") && Stick.UserDataSet(Registration));
            Device device = OpenVehicle("");
            device.RegistrationNumber = "CA 1";
            Assert.True(device.Update());

            var synchronise = new form_DeviceSynchronise(device, Stick);
            Assert.Equal(DialogResult.OK, ShowDialog(synchronise, () =>
            {
                Click(synchronise, "btnUseDeviceValues");
                Click(synchronise, "btnOK");
            }));
            Assert.Equal(Registration.RegistrationNumber, device.RegistrationNumber);
            Assert.Equal("CA 1", Device.GetById(device.DeviceId).RegistrationNumber);
        }

        [Fact]
        public void LoggingOptionsAreReadFromAndWrittenToTheStick()
        {
            GT730New stick = PlugStick();
            Assert.True(stick.LogConfigureSet(3600, 5, 1000, 10, 200, 3, true, 0));

            var options = new form_DeviceLoggingIntervalOptions();
            Assert.Equal(DialogResult.OK, ShowDialog(options, () =>
            {
                Find<DevExpress.XtraEditors.SpinEdit>(options, "spnMinTime").Value += 1;
                Click(options, "btnOK");
            }));
            skytraq_config config = stick.LogConfigureGet();
            Assert.Equal(new[] { 3600, 6, 1000, 10, 200, 3 }, new[] { config.max_time, config.min_time, config.max_distance, config.min_distance, config.max_speed, config.min_speed });
        }

        [Fact]
        public void DumpReadsTheLogAsItIs()
        {
            Assert.True(PlugStick().Login(""));

            var dump = new form_DeviceDump();
            Assert.Equal(DialogResult.OK, ShowDialog(dump));
            Assert.Equal(2 * 4096, dump.DeviceData.Length);
        }
        [Fact]
        public void ProgramScreenClosedWhileACommandRunsClosesOnceItReturns()
        {
            Assert.True(PlugStick().Login("") && Stick.UserDataSet(Registration));

            var program = new form_DeviceProgram(Stick);
            ShowDialog(program, () =>
            {
                Descendants(program).OfType<DevExpress.XtraEditors.SimpleButton>().Single(button => button.Text == "Read User Data").PerformClick();
                program.Close();
            });
            Assert.Equal(Registration.RegistrationNumber, Find<DevExpress.XtraEditors.TextEdit>(program, "txtRegistrationNumber").Text);
        }

        [Fact]
        public void VehiclePasswordIsSavedToTheVehicle()
        {
            Device device = OpenVehicle("7391");

            var password = new form_DevicePassword(device);
            Assert.Equal(DialogResult.OK, ShowDialog(password, () =>
            {
                Find<DevExpress.XtraEditors.TextEdit>(password, "txtPassword").Text = "1234";
                Click(password, "btnSave");
            }));
            Assert.Equal("1234", Device.GetById(device.DeviceId).Password);
        }

        [Fact]
        public void UserSettingsAdminSavesTheSettingsAndTheVehicleUnit()
        {
            Device device = OpenVehicle("");
            device.TimeZoneId = "Africa/Johannesburg";
            // The settings as registration saves them in this test's database (UserSettings caches the last ones).
            var settings = new UserSettings(device.UserId) { CurrencySymbol = "R", CurrencyIsoSymbol = "ZAR", TimeZoneId = device.TimeZoneId };
            settings.Save();
            Program("UserSettings").SetValue(null, settings);

            var admin = new form_UserSettingsAdmin(device, settings);
            Assert.Equal(DialogResult.OK, ShowDialog(admin, () =>
            {
                Find<DevExpress.XtraEditors.SpinEdit>(admin, "spnStopInterval").Value = 7;
                Find<DevExpress.XtraEditors.ComboBoxEdit>(admin, "cboDistanceUnit").SelectedIndex = 1;
                Click(admin, "btnOK");
            }));
            Assert.Equal(7, DataHandler.LoadFromSql<UserSettings>("SELECT * FROM UserSettings WHERE UserId = @UserId", "@UserId", device.UserId).StopInterval);
            Assert.Equal((int)EnumDistanceUnit.Miles, Device.GetById(device.DeviceId).DistanceUnit);
        }
    }
}
