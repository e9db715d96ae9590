using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using SpinEdit = DraveTor.Windows.Forms.SpinEdit;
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
    /// The trip editor, the reminders, the version 1 import's place on the Vehicle page and
    /// the backup, started from form_Main's ribbon handlers as the program starts them, for a vehicle
    /// opened as Program.Device in a temp data folder holding a copy of blank.s3db. Web requests go to a closed
    /// loopback port.
    /// </summary>
    public class UiRibbonJobsTests : IDisposable
    {
        private const string Zone = "Africa/Johannesburg";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        private readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;
        private readonly List<string> _messages = new List<string>();
        private readonly List<string> _cursors = new List<string>();
        private readonly BusinessObjects.Device _device;

        private static Type Program => typeof(form_Main).Assembly.GetType("DraveTor.UI.Program");

        public UiRibbonJobsTests()
        {
            string output = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(_folder + "Reports");
            TestSupport.NewDataFolder(_folder, new[] { "regionalData.json", "remoteConfig.json", "supportDeskConfig.json" });
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            var user = new User { Name = "Ann", Surname = "Smith", Email = "ann@example.com" };
            user.Insert();
            new UserSettings(user.UserId) { TimeZoneId = Zone, ReportsFolder = _folder + "Reports", CurrencySymbol = "R", CurrencyIsoSymbol = "ZAR" }.Save();
            _device = new BusinessObjects.Device(user.UserId) { RegistrationNumber = "CA 123", Make = "Toyota", Year = "2020", TimeZoneId = Zone };
            Assert.True(_device.Insert());
            Program.GetProperty("Device").SetValue(null, _device);
            Program.GetField("_applicationSettings", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);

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
            Program.GetField("_applicationSettings", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            WebRequest.DefaultWebProxy = _proxy;
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        private static object Call(object Target, string Name, params object[] Arguments)
        {
            return Target.GetType().GetMethod(Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Target, Arguments);
        }

        private static T Find<T>(Control Parent, string Name) where T : Control
        {
            return (T)Parent.Controls.Find(Name, true).Single();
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
        /// The month's trips in Main's trip list, as LoadTrips leaves them, all of them selected.
        /// </summary>
        private static void ListTrips(form_Main Main, params Trip[] Trips)
        {
            Main.Trips.AddRange(Trips);
            var grid = Field<SmartGrid>(Main, "smartGrid1");
            grid.DataSource = Main.Trips.ToList();
            grid.SelectRows(Trips);
        }

        /// <summary>
        /// Runs Handler of form_Main (as its ribbon button does) and, once a dialog of type T is up and Ready, Steps
        /// on it. Message boxes are answered with Answer and their titles kept in _messages.
        /// </summary>
        private void Run<T>(form_Main Main, string Handler, Func<T, bool> Ready, Action<T> Steps, DialogResult Answer = DialogResult.No) where T : Form
        {
            MethodInfo handler = typeof(form_Main).GetMethod(Handler, BindingFlags.Instance | BindingFlags.NonPublic);
            Run(() => handler.Invoke(Main, new object[handler.GetParameters().Length]), Ready, Steps, Answer);
        }

        private void Run<T>(Action Start, Func<T, bool> Ready, Action<T> Steps, DialogResult Answer) where T : Form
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
                Start();
            }
        }

        [Fact]
        public void SplitTripIsSavedAsTwoTripsAndExportedAsKml()
        {
            Trip trip = RecordTrip(61);
            bool shown = false, kept = false;
            Trip first = null;
            using (var main = new form_Main())
            {
                ListTrips(main, trip);

                Run<form_TripEdit>(main, "btnRibbonSplitTrips_ItemClick", edit => true, edit =>
                {
                    // The editor shows the trip, on the map and the graph, as soon as it opens.
                    shown = Field<TripSpeedGraph>(edit, "tripSpeedGraph1").Points != null;
                    if (!shown)
                    {
                        edit.Close();
                        return;
                    }
                    Field<BarButtonItem>(edit, "btnTitleZoomTripMiddle").PerformClick();
                    Field<BarButtonItem>(edit, "btnRibbonSplitTrip").PerformClick();
                    // Cancel, answered Cancel at "Save Changes", keeps the editor open with the pieces, earliest first.
                    Field<BarButtonItem>(edit, "btnRibbonCancel").PerformClick();
                    // The close box (Close()) asks the same.
                    edit.Close();
                    kept = edit.Visible;
                    first = (Trip)Field<ColumnView>(Field<SmartGrid>(edit, "smartGrid1"), "_selectedView").GetRow(0);
                    Field<BarButtonItem>(edit, "btnRibbonExportKml").PerformClick();
                    Field<BarButtonItem>(edit, "btnRibbonSave").PerformClick();
                }, DialogResult.Cancel);
            }

            Assert.True(shown && kept);
            Assert.Equal(trip.StartDate, first.StartDate);
            Assert.Equal(new[] { "Save Changes", "Save Changes", "Confirm Open File..." }, _messages);
            Trip[] saved = Trip.GetByDeviceId(_device.DeviceId).OrderBy(item => item.StartDate).ToArray();
            Assert.Equal(2, saved.Length);
            Assert.Equal(new object[] { trip.StartDate, trip.EndDate }, new object[] { saved[0].StartDate, saved[1].EndDate });
            Assert.True(saved[0].EndDate <= saved[1].StartDate);
            Assert.Equal(trip.Distance, saved[0].Distance + saved[1].Distance, 1);
            string kml = File.ReadAllText(Directory.GetFiles(_folder + "Reports", "CA 123_KML_*.kml", SearchOption.AllDirectories).Single());
            Assert.Contains("<coordinates>", kml);
            Assert.Contains("<when>2024-03-01T08:00:00Z</when>", kml);
        }

        [Fact]
        public void ViewingATripWithoutPointsLeavesStickDetectionOn()
        {
            var start = new DateTime(2024, 3, 1, 8, 0, 0, DateTimeKind.Utc);
            // A recorded trip of a single point.
            var trip = new Trip(_device.UserId, _device.DeviceId, false) { StartDate = start, EndDate = start.AddMinutes(30), StartTimeZoneId = Zone, EndTimeZoneId = Zone, HasTripData = true, GeoData = Geometry.EncodeLongPoint(EnumFixType.Driving, 18.4241, -33.9249, 0, start, 50) };
            Assert.True(trip.Insert());
            using (var main = new form_Main())
            {
                ListTrips(main, trip);
                Run<form_TripEdit>(main, "btnRibbonViewTrip_ItemClick", edit => true, edit => edit.Close());
            }

            Assert.Equal(new[] { "Notice on Trip Data..." }, _messages);
            Assert.False((bool)Program.GetProperty("DeviceHoldDetection", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
        }

        /// <summary>
        /// The trip list's context menu: Combine joins the selected trips into one, Delete deletes the selected trips.
        /// </summary>
        [Fact]
        public void TripListContextMenuCombinesAndDeletesTheSelectedTrips()
        {
            var trips = new List<Trip> { RecordTrip(31), RecordTrip(31) };
            using (var main = new form_Main())
            {
                ListTrips(main, trips.ToArray());
                Field<ToolStripMenuItem>(main, "combineToolStripMenuItem").PerformClick();
                Assert.Equal(trips.Sum(trip => trip.Distance), main.Trips.Single().Distance, 3);

                Run<form_TripEdit>(() => Field<ToolStripMenuItem>(main, "deleteToolStripMenuItem").PerformClick(), edit => true, edit => edit.Close(), DialogResult.Yes);
            }

            Assert.Equal(new[] { "Delete Trip" }, _messages);
            Assert.Empty(Trip.GetByDeviceId(_device.DeviceId));
        }

        /// <summary>
        /// A split half split again and its earlier piece deleted: the editor highlights the row of the trip that it shows,
        /// though that trip is not the earliest.
        /// </summary>
        [Fact]
        public void DeleteInTheEditorHighlightsTheTripItShows()
        {
            Trip trip = RecordTrip(61);
            object[] highlighted = null;
            Trip shown = null;
            using (var main = new form_Main())
            {
                ListTrips(main, trip);

                // opened from the trip list's context menu
                Run<form_TripEdit>(() => Field<ToolStripMenuItem>(main, "splitToolStripMenuItem").PerformClick(), edit => Field<TripSpeedGraph>(edit, "tripSpeedGraph1").Points != null, edit =>
                {
                    for (int split = 0; split < 2; split++)
                    {
                        Field<BarButtonItem>(edit, "btnTitleZoomTripMiddle").PerformClick();
                        Field<BarButtonItem>(edit, "btnRibbonSplitTrip").PerformClick();
                    }
                    Field<BarButtonItem>(edit, "btnRibbonDeleteTrip").PerformClick();
                    highlighted = Field<SmartGrid>(edit, "smartGrid1").GetSelectedRows();
                    shown = Field<Trip>(edit, "_selectedTrip");
                    Field<BarButtonItem>(edit, "btnRibbonSave").PerformClick();
                }, DialogResult.Yes);
            }

            Assert.Equal(new[] { "Confirm Delete Trip..." }, _messages);
            Assert.NotEqual(trip.StartDate, shown.StartDate);
            Assert.Equal(new object[] { shown }, highlighted);
        }

        /// <summary>
        /// The time-zone map (administrator page): a zone clicked on the map, then Select, closes it with that zone.
        /// </summary>
        [Theory]
        [InlineData("Africa_Johannesburg", "Africa/Johannesburg")]
        [InlineData("America_Argentina_Buenos_Aires", "America/Argentina/Buenos_Aires")]
        public void TimeZoneMapSelectClosesItWithTheClickedZone(string BoundaryFile, string ZoneId)
        {
            Directory.CreateDirectory(_folder + "IANA Boundaries");
            File.WriteAllLines(_folder + "IANA Boundaries/" + BoundaryFile + ".tzb", new[] { "-22;16", "-22;33", "-35;33", "-35;16" });
            FieldInfo dataFolder = Program.GetField("_applicationDataFolder", BindingFlags.Static | BindingFlags.NonPublic);
            object programFolder = dataFolder.GetValue(null);
            dataFolder.SetValue(null, _folder);
            form_TimeZoneMapSelector selector = null;
            bool closed = false;
            try
            {
                using (var main = new form_Main())
                {
                    Run<form_TimeZoneMapSelector>(main, "btnRibbonTimeZoneMapSelector_ItemClick", form => true, form =>
                    {
                        selector = form;
                        var map = Field<GMap.NET.WindowsForms.GMapControl>(form, "Map");
                        GMap.NET.GPoint point = map.FromLatLngToLocal(new GMap.NET.PointLatLng(-28, 25));
                        var mouse = new MouseEventArgs(MouseButtons.Left, 1, (int)point.X, (int)point.Y, 0);
                        Call(map, "OnMouseMove", mouse);
                        Call(map, "OnMouseUp", mouse);
                        Field<BarButtonItem>(form, "btnRibbonLocationSelect").PerformClick();
                        // A refused close sets DialogResult back to None (Mono), and Cancel then ends the dialog.
                        closed = form.DialogResult == DialogResult.OK;
                        if (!closed)
                        {
                            form.DialogResult = DialogResult.Cancel;
                        }
                    }, DialogResult.OK);
                }
            }
            finally
            {
                dataFolder.SetValue(null, programFolder);
            }

            Assert.Equal(new[] { "Selected Time Zone..." }, _messages);
            Assert.True(closed);
            Assert.Equal(ZoneId, selector.SelectedTimeZone.IanaTimeZone);
        }

        [Theory]
        [InlineData(1000)]
        [InlineData(0)]
        public void CompletedServiceReminderMovesOnByTheInterval(int Interval)
        {
            RecordTrip(61);
            using (var main = new form_Main())
            {
                Run<form_ReminderServiceInterval>(main, "btnRibbonReminderServiceInterval_ItemClick", form => true, form =>
                {
                    Find<SpinEdit>(form, "txtDueAt").Text = "1";
                    Find<SpinEdit>(form, "txtRemindAt1").Text = "0";
                    Find<CheckEdit>(form, "chkRecurMileage").Checked = Interval > 0;
                    Find<SpinEdit>(form, "txtRecurIntervalMileage").Value = Interval;
                    Find<SimpleButton>(form, "btnSave").PerformClick();
                });
                double dueAt = Reminders.GetReminders(_device.DeviceId).Single().MileageNextDueAt;

                // The due check the program runs after trips load: the user marks the service done.
                Run<form_ReminderAction>(main, "CheckReminders", form => true, form => Find<SimpleButton>(form, "btnCompleted").PerformClick());

                Reminders reminder = Reminders.GetReminders(_device.DeviceId).Single();
                Assert.Equal(dueAt + reminder.RecurIntervalMileage, reminder.MileageNextDueAt);
                Assert.Equal(Interval > 0, reminder.MileageNextDueAt > _device.OdometerReading);
            }
        }

        /// <summary>
        /// OK on a folder prompt; a prompt that refuses the folder is then closed as the user gives up.
        /// </summary>
        private static void Accept(Form Prompt)
        {
            Find<SimpleButton>(Prompt, "btnOK").PerformClick();
            Prompt.Close();
        }

        [Fact]
        public void NewUserAcceptsTheOfferedFoldersWhichAreMade()
        {
            var backup = new form_BackupLocation(_folder + "Backup");
            Run<form_BackupLocation>(() => backup.ShowDialog(), form => true, Accept, DialogResult.OK);
            var settings = UserSettings.GetSettings(_device.UserId);
            settings.ReportsFolder = _folder + "New Reports";
            var reports = new form_UserReportFolders(_device, settings);
            Run<form_UserReportFolders>(() => reports.ShowDialog(), form => true, Accept, DialogResult.OK);

            Assert.Equal(new object[] { DialogResult.OK, _folder + "Backup", DialogResult.OK, _folder + "New Reports" },
                new object[] { backup.DialogResult, backup.BackupLocation, reports.DialogResult, UserSettings.GetSettings(_device.UserId).ReportsFolder.TrimEnd('\\', '/') });
            Assert.True(Directory.Exists(_folder + "Backup") && Directory.Exists(_folder + "New Reports"));
            Assert.Empty(_messages);
        }

        [Fact]
        public void VersionOneImportIsWithTheVehiclePagesImportItems()
        {
            using (var main = new form_Main())
            {
                BarItem import = Field<BarItem>(main, "btnRibbonVehicleImport");
                RibbonPageGroup group = Field<RibbonPage>(main, "ribbonPage7").Groups.Cast<RibbonPageGroup>().Single(item => item.ItemLinks.Cast<BarItemLink>().Any(link => link.Item == import));
                BarItem importV1 = group.ItemLinks.Cast<BarItemLink>().Select(link => link.Item).Single(item => item.Caption == "Import V1 Data");

                // No backup folder is set: the import asks for one first, and is cancelled.
                Run<form_DataImport>(() => importV1.PerformClick(), form => true, form => form.Close(), DialogResult.No);
            }
            Assert.Equal(new[] { "Invalid Backup Path...", "Backup Cancelled..." }, _messages);
        }

        [Fact]
        public void BackupAfterChoosingANewFolderGoesToThatFolder()
        {
            Directory.CreateDirectory(_folder + "Backups");
            SystemSettings settings = (SystemSettings)Program.GetProperty("ApplicationSettings", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            settings.BackupLocation = _folder + "Missing" + Path.DirectorySeparatorChar;
            using (var main = new form_Main())
            {
                Run<form_BackupLocation>(main, "btnRibbonDatabaseBackup_ItemClick", form => true, form =>
                {
                    Find<ButtonEdit>(form, "btnBackupLocation").Text = _folder + "Backups";
                    Find<SimpleButton>(form, "btnOK").PerformClick();
                }, DialogResult.OK);
            }
            Assert.Equal(new[] { "Database Backup...", "Default Database Backup Folder..." }, _messages.Take(2));
            Assert.Single(Directory.GetFiles(_folder + "Backups"));
            Assert.False(Directory.Exists(_folder + "Missing"));
        }
    }
}
