using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DraveTor.BusinessObjects;
using DraveTor.Device;
using DraveTor.Sentient;
using DraveTor.UI;
using DraveTor.UI.Controls;
using DraveTor.UI.Forms;
using DraveTor.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace DraveTor.Tests
{
    using Device = DraveTor.BusinessObjects.Device;
    using Timer = System.Windows.Forms.Timer;

    /// <summary>
    /// Jobs started where the program starts them: a ribbon button of form_Main clicked, or the main window shown
    /// (the start-up work), with the dialogs they open answered as a user answers them. The data folder (the
    /// program's and the database's) is a temp folder holding a copy of blank.s3db and the shipped templates; it is
    /// offline but where a test points the proxy setting at the web-services stand-in.
    /// </summary>
    public class MainFormJobsTests : IClassFixture<WebServicesStandIn>, IDisposable
    {
        private const string Zone = "Africa/Johannesburg";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        private readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;
        private readonly List<string> _messages = new List<string>();
        private readonly object _dataFolder;
        private readonly int _port;
        private readonly form_Main _main;
        private Process _stick;
        private Exception _failure;

        private static Type Program => typeof(form_Main).Assembly.GetType("DraveTor.UI.Program");

        private static PropertyInfo Property(string Name) => Program.GetProperty(Name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

        private static FieldInfo DataFolder => Program.GetField("_applicationDataFolder", BindingFlags.Static | BindingFlags.NonPublic);

        private static SystemSettings Settings => (SystemSettings)Property("ApplicationSettings").GetValue(null);

        private static GT730New Stick => (GT730New)Property("Stick").GetValue(null);

        public MainFormJobsTests(WebServicesStandIn StandIn)
        {
            _port = StandIn.Port;
            TestSupport.NewDataFolder(_folder, TestSupport.AllTemplates);
            // The program keeps one data folder and its settings for the run: here they are this test's.
            _dataFolder = DataFolder.GetValue(null);
            DataFolder.SetValue(null, _folder);
            Property("ApplicationSettings").SetValue(null, null);
            // A dead proxy on loopback makes the internet check fail at once.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            Property("Stick").SetValue(null, new GT730New());
            _main = new form_Main();
        }

        public void Dispose()
        {
            _main.Dispose();
            Stick.Dispose();
            Property("Stick").SetValue(null, null);
            if (_stick != null)
            {
                _stick.StandardInput.Close();
                _stick.WaitForExit(10000);
            }
            foreach (string name in new[] { "Device", "UserData", "UserSettings", "MainForm", "ApplicationSettings" })
            {
                Property(name).SetValue(null, null);
            }
            DataFolder.SetValue(null, _dataFolder);
            WebRequest.DefaultWebProxy = _proxy;
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        private static T Field<T>(object Form, string Name)
        {
            return (T)Form.GetType().GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        private static T Find<T>(Form Form, string Name) where T : Control
        {
            return (T)Form.Controls.Find(Name, true).Single();
        }

        /// <summary>
        /// Runs the message loop until Done holds, at most a minute.
        /// </summary>
        private static void WaitFor(Func<bool> Done)
        {
            var watch = Stopwatch.StartNew();
            while (!Done() && watch.Elapsed < TimeSpan.FromMinutes(1))
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Answers each dialog (modal form or message box) once it is up and no other covers it with Answer, keeping its title, for as long
        /// as the returned timer lives. A dialog whose answer fails is closed and the failure kept in _failure.
        /// </summary>
        private Timer Answering(Action<Form> Answer)
        {
            var answered = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(form => form.Modal && form.Visible && form.Enabled && answered.Add(form)).ToList())
                {
                    dialog.BeginInvoke((Action)(() =>
                    {
                        // one that another dialog has covered meanwhile is answered once it is uncovered
                        if (!dialog.Enabled)
                        {
                            answered.Remove(dialog);
                            return;
                        }
                        _messages.Add(dialog.Text);
                        try
                        {
                            Answer(dialog);
                        }
                        catch (Exception ex)
                        {
                            _failure = _failure ?? ex;
                            dialog.Close();
                        }
                    }));
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Clicks the ribbon button of form_Main as a user does, answering the dialogs it opens with Answer.
        /// </summary>
        private void Click(string Button, Action<Form> Answer)
        {
            using (Answering(Answer))
            {
                Field<BarItem>(_main, Button).PerformClick();
            }
            Assert.Null(_failure);
        }

        private static int AddTrip(Device Device, DateTime Start)
        {
            var trip = new Trip(Device.UserId, Device.DeviceId, false) { StartDate = Start, EndDate = Start.AddMinutes(30), Duration = 1800, StartDescription = "A", EndDescription = "B", StartTimeZoneId = Zone, EndTimeZoneId = Zone };
            Assert.True(trip.Insert());
            return trip.TripId;
        }

        [Fact]
        public void UsageReportSendsTheCountsOfTheDatabase()
        {
            // Three vehicles: one open, one closed, one open that came from version 1 on an old-generation stick;
            // two trips and a deleted one.
            var vehicles = new[] { new Device(1), new Device(1) { Closed = true }, new Device(1) { VehicleUid = 7, HasAgps = 1 } };
            foreach (Device vehicle in vehicles)
            {
                Assert.True(vehicle.Insert());
            }
            AddTrip(vehicles[0], new DateTime(2024, 3, 1, 8, 0, 0, DateTimeKind.Utc));
            AddTrip(vehicles[2], new DateTime(2024, 3, 1, 9, 0, 0, DateTimeKind.Utc));
            Trip.GetByTripId(AddTrip(vehicles[0], new DateTime(2024, 3, 1, 10, 0, 0, DateTimeKind.Utc))).Delete();
            Settings.CheckForUpdatesOnStartup = false;
            using (var proxy = new form_ProxySettings())
            {
                Find<CheckEdit>(proxy, "chkUseProxy").Checked = true;
                Find<Control>(proxy, "txtServer").Text = "127.0.0.1";
                Find<DevExpress.XtraEditors.SpinEdit>(proxy, "spnPort").Value = _port;
                proxy.Show();
                Find<SimpleButton>(proxy, "btnOK").PerformClick();
            }

            string log = Path.Combine(Repository(), "build", "WebServices", "state", "requests.log");
            long seen = File.Exists(log) ? new FileInfo(log).Length : 0;
            string report = null;
            using (Answering(dialog => dialog.Close()))
            {
                _main.Show();
                WaitFor(() => (report = Requests(log, seen).FirstOrDefault(uri => uri.Contains("/userlog.aspx?"))) != null);
                long size = new FileInfo(_folder + "llb.s3db").Length;
                // the start-up work ends by starting the task timer
                WaitFor(() => Field<object>(_main, "_taskTimer") != null);
                _main.Close();

                Assert.NotNull(report);
                Dictionary<string, string> values = new Uri(report).Query.TrimStart('?').Split('&').ToDictionary(pair => pair.Split('=')[0], pair => pair.Split('=')[1]);
                Assert.Equal(new[] { "3", "2", "1", "1", "2", size.ToString(CultureInfo.InvariantCulture) }, new[] { "e", "f", "g", "h", "i", "j" }.Select(key => values[key]));
                Assert.Equal(SystemSettings.GetSystemSettings().InstallDate.ToString("ddMMMyyyy_HHmmssffff"), values["a"]);
                Assert.Equal(SystemSettings.GetSystemSettings().InstallationId.ToString(), values["l"]);
            }
        }

        private static IEnumerable<string> Requests(string Log, long From)
        {
            if (!File.Exists(Log))
            {
                return new string[0];
            }
            using (var stream = new FileStream(Log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(From, SeekOrigin.Begin);
                return new StreamReader(stream).ReadToEnd().Split('\n').Select(line => line.Split('\t')).Where(fields => fields.Length > 3).Select(fields => fields[3]).ToList();
            }
        }

        private static string Repository([CallerFilePath] string Source = "")
        {
            return Path.GetDirectoryName(Path.GetDirectoryName(Source));
        }

        /// <summary>
        /// Plugs the stick stand-in in with one trip (five minutes of driving) and, unless the program is to find it,
        /// detects it as Program.Stick.
        /// </summary>
        private void PlugStick(bool Detect = true)
        {
            string track = _folder + "track.txt";
            File.WriteAllLines(track, Enumerable.Range(0, 300).Select(i => string.Format(CultureInfo.InvariantCulture, "{0:s}Z, {1}, {2}, 50", new DateTime(2024, 3, 1, 8, 0, 0).AddSeconds(i), -33.9 + i * 1e-4, 18.4 + i * 1e-4)));
            _stick = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\"", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GT730.exe"), track)) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            string port = _stick.StandardOutput.ReadLine().Split(' ').Last();
            if (Detect)
            {
                Stick.DetectDevice(port);
            }
        }

        /// <summary>
        /// Once the open vehicle's trips are shown, pulls the stick and plugs in a new blank one, its detection passed to
        /// form_Main's insertion as the program's watcher passes it, answering Yes at "Confirm Data Integrity..." and
        /// cancelling the wizard that follows; the open vehicle is then closed.
        /// </summary>
        private void PlugBlankStick()
        {
            WaitFor(() => _main.Trips.Count > 0);
            _stick.StandardInput.Close();
            _stick.WaitForExit(10000);
            Stick.Disconnect();
            _messages.Clear();
            PlugStick();
            using (Answering(dialog =>
            {
                if (dialog is form_DeviceRegister)
                {
                    Find<SimpleButton>(dialog, "btnCancel").PerformClick();
                }
                else
                {
                    dialog.DialogResult = DialogResult.Yes;
                }
            }))
            {
                typeof(form_Main).GetMethod("OnDeviceInserted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_main, new object[] { new DeviceDetectedEventArgs(null, true, Stick.PortName, 0) });
            }
            Assert.Null(_failure);
            Assert.Equal(new[] { "Confirm Data Integrity...", "Register New Device", "Register device" }, _messages);
            Assert.Null(Property("Device").GetValue(null));
        }

        /// <summary>Clicks the wizard's Next, after checking the step has enabled it.</summary>
        private static void Next(Form Wizard)
        {
            var next = Find<SimpleButton>(Wizard, "btnNext");
            Assert.True(next.Enabled);
            next.PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Goes through the registration wizard from its first page as a new user does, for the vehicle CA 123-456 with
        /// the password 7391, and returns the vehicle page's odometer label.
        /// </summary>
        private static string Register(Form Wizard)
        {
            Next(Wizard);
            Assert.False(Find<SimpleButton>(Wizard, "btnNext").Enabled);
            Find<CheckEdit>(Wizard, "chkAccept").Checked = true;
            Next(Wizard);
            Find<Control>(Wizard, "txtName").Text = "Jane";
            Find<Control>(Wizard, "txtSurname").Text = "Doe";
            Find<Control>(Wizard, "txtEmail").Text = "jane@example.com";
            Find<Control>(Wizard, "cboCountry").Text = "South Africa";
            var purchased = Find<LookUpEdit>(Wizard, "lkpPurchased");
            purchased.EditValue = ((System.Collections.IList)purchased.Properties.DataSource)[1];
            Next(Wizard);
            for (int i = 1; i <= 3; i++)
            {
                Find<Control>(Wizard, "cboQuestion" + i).Text = "Question " + i;
                Find<Control>(Wizard, "txtAnswer" + i).Text = "Answer " + i;
            }
            Next(Wizard);
            Next(Wizard);
            Assert.False(Find<SimpleButton>(Wizard, "btnNext").Enabled);
            string odometerLabel = Find<Control>(Wizard, "lblOdometer").Text;
            Find<Control>(Wizard, "txtRegistration").Text = "CA 123-456";
            Find<Control>(Wizard, "txtMake").Text = "Toyota Corolla";
            Find<DevExpress.XtraEditors.SpinEdit>(Wizard, "spnOdometer").Value = 12345;
            Next(Wizard);
            Assert.False(Find<SimpleButton>(Wizard, "btnNext").Enabled);
            Find<Control>(Wizard, "txtPassword").Text = "7391";
            Find<Control>(Wizard, "txtConfirmPassword").Text = "7391";
            for (int page = 0; page < 5; page++)
            {
                Next(Wizard);
            }
            return odometerLabel;
        }

        /// <summary>
        /// Answers a dialog of the registration and download flow as the user of CA 123-456 does: the reports folder is
        /// the data folder, the log-in takes 7391, the download's progress window closes itself and any other is closed.
        /// </summary>
        private void AnswerAsTheVehiclesUser(Form Dialog)
        {
            if (Dialog is form_UserReportFolders)
            {
                Find<Control>(Dialog, "btnReportsFolder").Text = _folder;
                Find<SimpleButton>(Dialog, "btnOK").PerformClick();
            }
            else if (Dialog is form_DeviceLogin)
            {
                Find<Control>(Dialog, "txtPassword").Text = "7391";
                Find<SimpleButton>(Dialog, "btnOK").PerformClick();
            }
            else if (!(Dialog is form_DeviceDownload))
            {
                Dialog.Close();
            }
        }

        [Fact]
        public void FirstStartRegistersTheStickAndDownloadsItsTrips()
        {
            // a new stick, plugged in before the program starts
            PlugStick(false);
            string odometerLabel = null;
            var threads = new HashSet<Thread>();

            using (Answering(dialog =>
            {
                threads.Add(Thread.CurrentThread);
                if (dialog is form_DeviceRegister)
                {
                    // Cancel, and the close box, answered No at "Are you sure you want to cancel?", keep the wizard open.
                    Find<SimpleButton>(dialog, "btnCancel").PerformClick();
                    dialog.Close();
                    Assert.True(dialog.Visible);
                    odometerLabel = Register(dialog);
                }
                else
                {
                    AnswerAsTheVehiclesUser(dialog);
                }
            }))
            {
                _main.Show();
                WaitFor(() => Shown().Length > 0);
            }

            Assert.Null(_failure);
            // The wizard's download, with the vehicle loaded while its log-in is up, all on the window's thread.
            Assert.Equal(new[] { Thread.CurrentThread }, threads);
            // The download's progress window is seen only when it is up for a timer tick.
            Assert.Equal(new[] { "Configure Report Folders...", "Little LogBook Trip Download Result...", "Log In...", "Log In...", "Register New Device", "Register device", "Register device", "Report Folders - CA 123-456" }, _messages.Where(title => title != "Downloading Trips...").OrderBy(title => title, StringComparer.Ordinal));
            Assert.Equal("Odometer (km):", odometerLabel);
            User user = User.GetUsers().Single();
            Assert.Equal(new[] { "jane@example.com", "Answer 3" }, new[] { user.Username, user.SecurityAnswer3 });
            // Read from the database: GetSettings(UserId) can still hold an earlier test's settings for the same UserId.
            Assert.NotNull(UserSettings.GetSettings().Single(item => item.UserId == user.UserId).TimeZoneId);
            UserData userData = Stick.UserDataGet();
            Assert.Equal("CA 123-456", userData.RegistrationNumber);
            var device = Device.GetDevice(userData.DeviceSerial);
            Assert.Equal(new object[] { user.UserId, "7391" }, new object[] { device.UserId, device.Password });
            Assert.False(Stick.Login("7390"));
            Assert.True(Stick.Login("7391"));
            // The start odometer is the reading typed in, less the trips downloaded, at the first trip.
            Trip trip = Trip.GetTrips(device.DeviceId).Single();
            Assert.Equal(new[] { trip.TripId }, Shown());
            Odometer start = Odometer.GetByDeviceId(device.DeviceId).Single();
            Assert.Equal(trip.StartDate, start.Date);
            Assert.Equal(12345 - trip.Distance, start.Reading, 2);
        }

        [Fact]
        public void ClearDeviceErasesTheStickLogAndKeepsItsRegistration()
        {
            PlugStick();
            var registration = new UserData { DeviceSerial = "45352.42", RegistrationDate = "01Mar2024", RegistrationNumber = "CA 123-456", SpareField = "" };
            Assert.True(Stick.Login("") && Stick.UserDataSet(registration) && Stick.PasswordSet("7391"));
            int written = Stick.LogConfigureGet().log_wr_ptr;
            var device = new Device(1) { DeviceSerial = registration.DeviceSerial, RegistrationDate = registration.RegistrationDate, RegistrationNumber = registration.RegistrationNumber, Password = "7391", LastPointer = written };
            Assert.True(device.Insert());
            Property("Device").SetValue(null, device);

            Click("btnRibbonDeviceClear", dialog => dialog.DialogResult = DialogResult.Yes);

            Assert.Equal(new[] { "Clear Device...", "Device Successfully Cleared..." }, _messages);
            Assert.True(written > 0);
            Assert.Equal(new[] { 0, 0 }, new[] { Stick.LogConfigureGet().log_wr_ptr, Device.GetById(device.DeviceId).LastPointer });
            Assert.Equal(registration.RegistrationNumber, Stick.UserDataGet().RegistrationNumber);
        }

        /// <summary>
        /// Deregistered, and registered again at once to a new vehicle (Device > Register): the device page follows the
        /// stick and its new vehicle, and a blank stick plugged in next asks to close that vehicle.
        /// </summary>
        [Fact]
        public void DeregisteredStickRegisteredAgainCanBeDownloaded()
        {
            PlugStick();
            var registration = new UserData { DeviceSerial = "45352.42", RegistrationDate = "01Mar2024", RegistrationNumber = "CA 1", SpareField = "" };
            Assert.True(Stick.Login("") && Stick.UserDataSet(registration) && Stick.PasswordSet("1234"));
            var device = new Device(1) { DeviceSerial = registration.DeviceSerial, RegistrationDate = registration.RegistrationDate, RegistrationNumber = registration.RegistrationNumber, Password = "1234" };
            Assert.True(device.Insert());
            Property("Device").SetValue(null, device);

            Click("btnRibbonDeviceDeregister", dialog =>
            {
                if (dialog is form_DeviceDeregister)
                {
                    Next(dialog);
                    Find<Control>(dialog, "txtPassword").Text = "1234";
                    Next(dialog);
                    Find<CheckEdit>(dialog, "chkConfirm").Checked = true;
                    Next(dialog);
                }
                else if (dialog is form_DeviceRegister)
                {
                    Register(dialog);
                }
                else if (dialog.Text == "Deregistration")
                {
                    dialog.DialogResult = DialogResult.Yes;
                }
                else
                {
                    AnswerAsTheVehiclesUser(dialog);
                }
            });

            Assert.Equal("CA 123-456", Stick.UserDataGet().RegistrationNumber);
            Assert.True(Field<DevExpress.XtraBars.Ribbon.RibbonPageGroup>(_main, "pgDeviceLog").Enabled && Field<BarItem>(_main, "btnTitleDeviceDownload").Enabled);
            PlugBlankStick();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RegisterReplacementGivesTheNewStickTheVehiclesSerialAndDownloadsItsTrips(bool VehicleOpen)
        {
            // a new stick: no serial, no registration number
            PlugStick();
            var device = new Device(1) { DeviceSerial = "45352.42", RegistrationDate = "01Mar2024", RegistrationNumber = "CA 123-456", Password = "7391" };
            Assert.True(device.Insert());
            new UserSettings(1) { TimeZoneId = Zone, ReportsFolder = _folder }.Save();
            Property("Device").SetValue(null, VehicleOpen ? device : null);
            Property("UserData").SetValue(null, VehicleOpen ? new UserData { DeviceSerial = device.DeviceSerial, RegistrationNumber = device.RegistrationNumber } : null);
            // the device page as the blank stick's insertion leaves it: Download and the Device Log group grey
            typeof(form_Main).GetMethod("SetDeviceScreen", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_main, new object[] { Stick.UserDataGet(), Property("Device").GetValue(null) });

            Click("btnRibbonDeviceRegisterReplacement", dialog =>
            {
                if (dialog is form_VehicleSelect)
                {
                    typeof(VehicleSelector).GetMethod("OnVehicleSelected", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find<VehicleSelector>(dialog, "vehicleSelector1"), new object[] { new VehicleSelectedEventArgs(device) });
                }
                else
                {
                    AnswerAsTheVehiclesUser(dialog);
                }
            });

            Assert.Equal("Device Successfully Replaced...", _messages.Last());
            Assert.Equal("45352.42", Device.GetById(device.DeviceId).DeviceSerial);
            UserData written = Stick.UserDataGet();
            Assert.Equal(new[] { "45352.42", "01Mar2024", "CA 123-456" }, new[] { written.DeviceSerial, written.RegistrationDate, written.RegistrationNumber });
            Assert.Single(Trip.GetTrips(device.DeviceId));
            Assert.True(Field<DevExpress.XtraBars.Ribbon.RibbonPageGroup>(_main, "pgDeviceLog").Enabled && Field<BarItem>(_main, "btnTitleDeviceDownload").Enabled);
            PlugBlankStick();
        }

        [Fact]
        public void CloudBackupPacksACopyOfTheDatabase()
        {
            Assert.True(new Device(1) { RegistrationNumber = "CA 1" }.Insert());

            Click("btnRibbonCloudBackup", dialog => dialog.Close());

            Assert.Empty(_messages);
            Assert.False(File.Exists(_folder + "llbTemp.s3db"));
            using (var zip = new ZipFile(_folder + "llbarchive_backup.zip"))
            using (var copy = new MemoryStream())
            {
                ZipEntry entry = zip.Cast<ZipEntry>().Single();
                Assert.Equal("llbTemp.s3db", entry.Name);
                zip.GetInputStream(entry).CopyTo(copy);
                Assert.Equal(File.ReadAllBytes(_folder + "llb.s3db"), copy.ToArray());
            }
        }

        [Fact]
        public void MonthNavigatorAndDateRangeShowTheTripsOfThatPeriod()
        {
            new UserSettings(1) { TimeZoneId = Zone, ReportsFolder = _folder }.Save();
            var device = new Device(1) { RegistrationNumber = "CA 1", TimeZoneId = Zone };
            Assert.True(device.Insert());
            int[] trips = new[] { 1, 2, 2, 3 }.Select((month, i) => AddTrip(device, new DateTime(2024, month, 5 + i * 5, 10, 0, 0, DateTimeKind.Utc))).ToArray();
            Property("Device").SetValue(null, device);
            // The vehicle opened as its log-in opens it, at the newest month.
            typeof(form_Main).GetMethod("LoadTrips", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_main, null);
            Assert.Equal(new[] { trips[3] }, Shown());

            Field<NavBarControl>(_main, "dateSelectorNavBar").Groups.Single().ItemLinks.Single(link => "2024-02".Equals(link.Item.Tag)).PerformClick();
            Assert.Equal(new[] { trips[1], trips[2] }, Shown());

            Click("btnRibbonTripsSelectDateRange", dialog =>
            {
                PickDate(Find<DateEdit>(dialog, "dteStart"), new DateTime(2024, 2, 12));
                PickDate(Find<DateEdit>(dialog, "dteEnd"), new DateTime(2024, 3, 20));
                Find<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            Assert.Equal(new[] { trips[2], trips[3] }, Shown());
            // Under Mono a drop-down holds the keyboard until it is dismissed: one left holding it once the dialog
            // is disposed gets the next click or key of the program, and kills it.
            var capture = (Control)typeof(Application).GetProperty("KeyboardCapture", BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null);
            Assert.False(capture?.IsDisposed ?? false);
        }

        /// <summary>Picks the day in the editor's calendar drop-down, as a click on it does.</summary>
        private static void PickDate(DateEdit Edit, DateTime Day)
        {
            typeof(ButtonEdit).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Edit, null);
            var dropDown = (ToolStripDropDown)typeof(DateEdit).GetField("_dropDown", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Edit);
            var calendar = (MonthCalendar)((ToolStripControlHost)dropDown.Items[0]).Control;
            calendar.SetDate(Day);
            typeof(MonthCalendar).GetMethod("OnDateSelected", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(calendar, new object[] { new DateRangeEventArgs(Day, Day) });
        }

        private int[] Shown()
        {
            return Field<SmartGrid>(_main, "smartGrid1").GetRows().Cast<Trip>().Select(trip => trip.TripId).OrderBy(id => id).ToArray();
        }

        [Fact]
        public void RenameStartLocationNamesTheSelectedTripsStart()
        {
            new UserSettings(1) { TimeZoneId = Zone, ReportsFolder = _folder }.Save();
            var device = new Device(1) { RegistrationNumber = "CA 1", TimeZoneId = Zone };
            Assert.True(device.Insert());
            var trip = new Trip(1, device.DeviceId, false) { StartDate = new DateTime(2024, 3, 1, 8, 0, 0, DateTimeKind.Utc), EndDate = new DateTime(2024, 3, 1, 8, 30, 0, DateTimeKind.Utc), StartDescription = "Unknown", EndDescription = "Unknown", StartTimeZoneId = Zone, EndTimeZoneId = Zone, StartLatitude = -33.9, StartLongitude = 18.4, EndLatitude = -33.8, EndLongitude = 18.5, GeoData = new byte[] { 1 } };
            Assert.True(trip.Insert());
            Property("Device").SetValue(null, device);
            typeof(form_Main).GetMethod("LoadTrips", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_main, null);
            var grid = Field<SmartGrid>(_main, "smartGrid1");
            grid.SelectRow(grid.GetRows().Cast<Trip>().Single());

            using (Answering(dialog =>
            {
                Find<Control>(dialog, "txtDescription").Text = "Home";
                Find<SimpleButton>(dialog, "btnOK").PerformClick();
            }))
            {
                Field<ToolStripMenuItem>(_main, "newTagToolStripMenuItem").PerformClick();
            }

            Assert.Null(_failure);
            Assert.Equal(new[] { "Home", "Home" }, new[] { grid.GetRows().Cast<Trip>().Single().StartDescription, Trip.GetByTripId(trip.TripId).StartDescription });
        }

        [Fact]
        public void RecoveryEmailIsChangedOnlyAfterTheVehiclePasswordIsGivenAgain()
        {
            var user = new User { Name = "Ann", Email = "ann@example.com", Username = "ann@example.com" };
            Assert.True(user.Insert());
            var device = new Device(user.UserId) { RegistrationNumber = "CA 1", Password = "7391" };
            Assert.True(device.Insert());
            Property("Device").SetValue(null, device);
            bool refused = false;

            Click("btnRibbonRecoveryEmail", dialog =>
            {
                if (dialog is form_DeviceLogin)
                {
                    Find<Control>(dialog, "txtPassword").Text = "7390";
                    Find<SimpleButton>(dialog, "btnOK").PerformClick();
                    refused = dialog.DialogResult == DialogResult.None;
                    Find<Control>(dialog, "txtPassword").Text = "7391";
                }
                else
                {
                    Find<Control>(dialog, "txtEmail").Text = "ann@example.org";
                    Find<Control>(dialog, "txtConfirmEmail").Text = "ann@example.org";
                }
                Find<SimpleButton>(dialog, "btnOK").PerformClick();
            });

            Assert.True(refused);
            Assert.Equal(2, _messages.Count);
            User saved = User.GetById(user.UserId);
            Assert.Equal(new[] { "ann@example.org", "ann@example.org" }, new[] { saved.Email, saved.Username });
        }

        [Fact]
        public void SentientViewerShowsTheScreenSentToIt()
        {
            form_SentientViewer viewer = null;
            Color shown = Color.Empty;

            Click("btnRibbonSentient", dialog =>
            {
                viewer = (form_SentientViewer)dialog;
                Field<BarItem>(viewer, "btnRibbonStartSentientViewer").PerformClick();
                byte[] frame;
                using (var screen = new Bitmap(40, 30))
                {
                    using (Graphics graphics = Graphics.FromImage(screen))
                    {
                        graphics.Clear(Color.Red);
                    }
                    frame = ImageUtils.GetBytesFromImage(screen, true);
                }
                Control screenView = Find<SentientViewer>(viewer, "sentientViewer1");
                using (var remote = new TcpClient("127.0.0.1", 8777))
                using (var drawn = new Bitmap(screenView.Width, screenView.Height))
                {
                    remote.GetStream().Write(BitConverter.GetBytes(frame.Length), 0, 4);
                    remote.GetStream().Write(frame, 0, frame.Length);
                    WaitFor(() =>
                    {
                        screenView.DrawToBitmap(drawn, new Rectangle(Point.Empty, drawn.Size));
                        return (shown = drawn.GetPixel(drawn.Width / 2, drawn.Height / 2)).ToArgb() == Color.Red.ToArgb();
                    });
                }
                viewer.Close();
            });
            viewer.Dispose();

            Assert.Equal(Color.Red.ToArgb(), shown.ToArgb());
        }
    }
}
