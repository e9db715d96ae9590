using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraNavBar;
using DraveTor.BusinessObjects;
using DraveTor.UI.Forms;
using DraveTor.Windows.Forms;
using Xunit;
using static DraveTor.Tests.TestSupport;

namespace DraveTor.Tests
{
    using Device = DraveTor.BusinessObjects.Device;

    /// <summary>
    /// The trip grid and the trip navigator of the shown main window, with a vehicle's trips loaded as its log-in loads
    /// them, used as a user uses them: ribbon pages switched, the month drop-down opened again.
    /// </summary>
    public class UiTripGridTests : IDisposable
    {
        private const string Zone = "Africa/Johannesburg";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        private readonly object _dataFolder;
        private readonly form_Main _main;
        private readonly List<Exception> _faults = new List<Exception>();

        private static Type Program => typeof(form_Main).Assembly.GetType("DraveTor.UI.Program");

        private static PropertyInfo Property(string Name) => Program.GetProperty(Name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

        private static FieldInfo DataFolder => Program.GetField("_applicationDataFolder", BindingFlags.Static | BindingFlags.NonPublic);

        public UiTripGridTests()
        {
            TestSupport.NewDataFolder(_folder, TestSupport.AllTemplates);
            _dataFolder = DataFolder.GetValue(null);
            DataFolder.SetValue(null, _folder);
            Property("ApplicationSettings").SetValue(null, null);
            Application.ThreadException += OnFault;
            _main = new form_Main();
        }

        public void Dispose()
        {
            Application.ThreadException -= OnFault;
            _main.Dispose();
            foreach (string name in new[] { "Device", "UserSettings", "MainForm", "ApplicationSettings" })
            {
                Property(name).SetValue(null, null);
            }
            DataFolder.SetValue(null, _dataFolder);
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        private void OnFault(object sender, ThreadExceptionEventArgs e) => _faults.Add(e.Exception);

        private static T Field<T>(object Form, string Name)
        {
            return (T)Form.GetType().GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        /// <summary>
        /// Clicks the ribbon's view of a bar item as a user clicks it.
        /// </summary>
        private void ClickRibbon(string Caption)
        {
            RibbonView(Caption).PerformClick();
            Pump(300);
        }

        /// <summary>
        /// The ribbon's view of a bar item, found by the start of its caption.
        /// </summary>
        private ToolStripItem RibbonView(string Caption)
        {
            return _main.Controls.OfType<RibbonControl>().Single().Controls.OfType<ToolStrip>().SelectMany(strip => strip.Items.Cast<ToolStripItem>()).First(item => item.Text.StartsWith(Caption));
        }

        /// <summary>
        /// Saves a vehicle with a trip at each start and shows the main window; the start-up log-in to the only vehicle is
        /// cancelled, and the vehicle is then opened as its log-in opens it.
        /// </summary>
        private void ShowVehicleWithTrips(IEnumerable<DateTime> Starts)
        {
            new UserSettings(1) { TimeZoneId = Zone, ReportsFolder = _folder }.Save();
            var device = new Device(1) { RegistrationNumber = "CA 1", TimeZoneId = Zone };
            Assert.True(device.Insert());
            foreach (DateTime start in Starts)
            {
                Assert.True(new Trip(device.UserId, device.DeviceId, false) { StartDate = start, EndDate = start.AddMinutes(30), Duration = 1800, StartDescription = "A", EndDescription = "B", StartTimeZoneId = Zone, EndTimeZoneId = Zone }.Insert());
            }
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(form => form.Modal && form.Visible).ToList().ForEach(form => form.Close());
                timer.Start();
                _main.Show();
                Pump(1000);
            }
            Property("Device").SetValue(null, device);
        }

        /// <summary>
        /// Loads the vehicle's trips into the window as its log-in does.
        /// </summary>
        private void LoadTrips() => typeof(form_Main).GetMethod("LoadTrips", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_main, null);

        /// <summary>
        /// As at a first start, trips are loaded again while the grid still draws the trips of the first load: the grid
        /// takes the new rows and goes on drawing.
        /// </summary>
        [Fact]
        public void TripsLoadedAgainWhileTheGridDrawsKeepTheGridDrawn()
        {
            ShowVehicleWithTrips(Enumerable.Range(1, 20).Select(day => new DateTime(2024, 3, day, 10, 0, 0, DateTimeKind.Utc)));
            var grid = Field<SmartGrid>(_main, "smartGrid1");
            int reloads = 0;
            grid.RowBinding += (sender, e) =>
            {
                if (reloads++ == 0)
                {
                    LoadTrips();
                }
            };
            LoadTrips();
            Pump(500);
            _main.Width -= 50;
            Pump(500);
            Assert.Equal(20, grid.GetRows().Cast<Trip>().Count());
            Assert.Empty(_faults);
        }

        [Fact]
        public void MonthDropDownListsTheMonthsEachTimeItOpens()
        {
            ShowVehicleWithTrips(new[] { 1, 2, 3 }.Select(month => new DateTime(2024, month, 10, 10, 0, 0, DateTimeKind.Utc)));
            LoadTrips();
            ClickRibbon("Trips");

            var months = Field<NavBarControl>(_main, "dateSelectorNavBar");
            foreach (string month in new[] { "2024-01", "2024-02" })
            {
                ClickRibbon("Select Month");
                Assert.True(months.Visible && months.Height > 0);
                months.Groups.Single().ItemLinks.Single(link => month.Equals(link.Item.Tag)).PerformClick();
                Pump(300);
                Assert.Equal(month, Field<SmartGrid>(_main, "smartGrid1").GetRows().Cast<Trip>().Single().StartDate.ToString("yyyy-MM"));
            }
            Assert.Empty(_faults);
        }

        /// <summary>
        /// The ribbon's buttons work at once after a dialog with a ribbon of its own (laid out while it opens) has been open
        /// over the window.
        /// </summary>
        [Fact]
        public void RibbonButtonsWorkAfterARibbonDialogCloses()
        {
            ShowVehicleWithTrips(new[] { new DateTime(2024, 3, 10, 10, 0, 0, DateTimeKind.Utc) });
            LoadTrips();
            ClickRibbon("Trips");
            using (var timer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                timer.Tick += (sender, e) => Application.OpenForms.OfType<form_SentientViewer>().Where(form => form.Visible).ToList().ForEach(form => form.Close());
                timer.Start();
                typeof(form_Main).GetMethod("btnRibbonSentient_ItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_main, new object[2]);
            }

            Assert.True(RibbonView("Select Month").Enabled && RibbonView("Select Date Range").Enabled);
        }

        /// <summary>
        /// A right-click on one of the selected trips keeps them all selected, for the context menu to act on.
        /// </summary>
        [Fact]
        public void RightClickOnASelectedTripKeepsTheSelection()
        {
            ShowVehicleWithTrips(new[] { 8, 10, 14 }.Select(hour => new DateTime(2024, 3, 1, hour, 0, 0, DateTimeKind.Utc)));
            LoadTrips();
            var grid = Field<SmartGrid>(_main, "smartGrid1");
            var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(grid, "gridView1");
            view.SelectAll();
            var table = (DataGridView)Field<object>(view, "_table");
            Rectangle cell = table.GetCellDisplayRectangle(2, 1, false);
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(table, new object[] { new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0) });

            Assert.Equal(3, grid.SelectedRowCount);
        }
    }
}
