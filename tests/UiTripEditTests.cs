using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DraveTor.BusinessObjects;
using DraveTor.Device;
using DraveTor.Geometrics;
using DraveTor.UI.Controls;
using DraveTor.UI.Forms;
using DraveTor.Windows.Forms;
using Xunit;

namespace DraveTor.Tests
{
    /// <summary>
    /// The trip editor (J26), the reminders (J28), the version 1 import's place on the Vehicle page (J21) and
    /// the backup (J22), started from form_Main's ribbon handlers as the program starts them, for a vehicle
    /// opened as Program.Device in a temp data folder holding a copy of blank.s3db. Web requests go to a closed
    /// loopback port.
    /// </summary>
    public class UiTripEditTests : IDisposable
    {
        private const string Zone = "Africa/Johannesburg";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        private readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;
        private readonly List<string> _messages = new List<string>();
        private readonly List<string> _cursors = new List<string>();
        private readonly BusinessObjects.Device _device;

        private static Type Program => typeof(form_Main).Assembly.GetType("DraveTor.UI.Program");

        public UiTripEditTests()
        {
            string output = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(_folder + "Reports");
            File.Copy(Path.Combine(output, "blank.s3db"), _folder + "llb.s3db");
            File.Copy(Path.Combine(output, "_regionalData.json"), _folder + "regionalData.json");
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            DataHandler.Initialise(_folder);
            DbStructure.CheckFields(null, null, null, () => { });
            var user = new User { Name = "Ann", Surname = "Smith", Email = "ann@example.com" };
            user.Insert();
            new UserSettings(user.UserId) { TimeZoneId = Zone, ReportsFolder = _folder + "Reports", CurrencySymbol = "R", CurrencyIsoSymbol = "ZAR" }.Save();
            _device = new BusinessObjects.Device(user.UserId) { RegistrationNumber = "CA 123", Make = "Toyota", Year = "2020", TimeZoneId = Zone };
            Assert.True(_device.Insert());
            Program.GetProperty("Device").SetValue(null, _device);

            // The trip editor loads its cursors from beside the executable, which here is the test runner's.
            foreach (string name in new[] { "openhand_8_8.cur", "closedhand_8_8.cur" })
            {
                string cursor = Path.Combine(Application.StartupPath, name);
                if (!File.Exists(cursor))
                {
                    File.Copy(Path.Combine(output, name), cursor);
                    _cursors.Add(cursor);
                }
            }
        }

        public void Dispose()
        {
            _cursors.ForEach(File.Delete);
            Program.GetProperty("Device").SetValue(null, null);
            Program.GetProperty("UserSettings").SetValue(null, null);
            WebRequest.DefaultWebProxy = _proxy;
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        private static object Call(object Target, string Name, params object[] Arguments)
        {
            return Target.GetType().GetMethod(Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Target, Arguments);
        }

        private static T Field<T>(object Target, string Name)
        {
            return (T)Target.GetType().GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Target);
        }

        /// <summary>
        /// A recorded trip of one point every 10 s driving north-east from central Cape Town.
        /// </summary>
        private Trip RecordTrip(int Points)
        {
            var log = new List<byte>();
            for (int i = 0; i < Points; i++)
            {
                log.AddRange(Geometry.EncodeLongPoint(EnumFixType.Driving, 18.4241 + i * 1e-3, -33.9249 + i * 1e-3, 0, new DateTime(2024, 3, 1, 8, 0, 0, DateTimeKind.Utc).AddSeconds(i * 10), 50));
            }
            bool cancel = false;
            DeviceTrip deviceTrip = TripDecode.SplitTripsByStopInterval(TripDecode.ProcessBuffer(EnumBufferType.Tab3, log.ToArray(), null, ref cancel).ToArray(), 300, false, ref cancel).Single();
            Trip trip = Trip.CreateTrip(false, deviceTrip, _device.UserId, _device.DeviceId, false);
            Assert.True(trip.Insert());
            return trip;
        }

        /// <summary>
        /// Runs Handler of form_Main (as its ribbon button does) and, once a dialog of type T is up and Ready, Steps
        /// on it. Message boxes are answered with Answer and their titles kept in _messages.
        /// </summary>
        private void Run<T>(form_Main Main, string Handler, Func<T, bool> Ready, Action<T> Steps, DialogResult Answer = DialogResult.No) where T : Form
        {
            var seen = new HashSet<Form>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(item => item.Modal && item.Visible && !seen.Contains(item)).ToList())
                    {
                        if (!(form is T dialog))
                        {
                            seen.Add(form);
                            _messages.Add(form.Text);
                            form.DialogResult = Answer;
                        }
                        else if (Ready(dialog))
                        {
                            seen.Add(form);
                            form.BeginInvoke(Steps, dialog);
                        }
                    }
                };
                timer.Start();
                Call(Main, Handler, null, null);
            }
        }

        /// <summary>
        /// The trip editor shows the trip once it is chosen in its list, as the user chooses it.
        /// </summary>
        private static bool Shown(form_TripEdit Edit)
        {
            if (Field<TripSpeedGraph>(Edit, "tripSpeedGraph1").Points != null)
            {
                return true;
            }
            Field<SmartGrid>(Edit, "smartGrid1").SelectRow(Edit.Trips[0]);
            return false;
        }

        [Fact]
        public void SplitTripIsSavedAsTwoTripsAndExportedAsKml()
        {
            Trip trip = RecordTrip(61);
            using (var main = new form_Main())
            {
                // The month's trips in the grid, as LoadTrips leaves them, the trip selected.
                main.Trips.Add(trip);
                var grid = Field<SmartGrid>(main, "smartGrid1");
                grid.DataSource = main.Trips.ToList();
                grid.SelectRow(trip);

                Run<form_TripEdit>(main, "btnRibbonSplitTrips_ItemClick", Shown, edit =>
                {
                    Field<BarButtonItem>(edit, "btnTitleZoomTripMiddle").PerformClick();
                    Field<BarButtonItem>(edit, "btnRibbonSplitTrip").PerformClick();
                    Field<BarButtonItem>(edit, "btnRibbonExportKml").PerformClick();
                    Field<BarButtonItem>(edit, "btnRibbonSave").PerformClick();
                });
            }

            Assert.Equal(new[] { "Confirm Open File..." }, _messages);
            Trip[] saved = Trip.GetByDeviceId(_device.DeviceId).OrderBy(item => item.StartDate).ToArray();
            Assert.Equal(2, saved.Length);
            Assert.Equal(new object[] { trip.StartDate, trip.EndDate }, new object[] { saved[0].StartDate, saved[1].EndDate });
            Assert.True(saved[0].EndDate <= saved[1].StartDate);
            Assert.Equal(trip.Distance, saved[0].Distance + saved[1].Distance, 1);
            string kml = File.ReadAllText(Directory.GetFiles(_folder + "Reports", "CA 123_KML_*.kml", SearchOption.AllDirectories).Single());
            Assert.Contains("<coordinates>", kml);
        }
    }
}
