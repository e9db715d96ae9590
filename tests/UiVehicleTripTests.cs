using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.UI;
using DraveTor.UI.Controls;
using DraveTor.UI.Forms;
using DraveTor.Windows.Forms;
using Xunit;

namespace DraveTor.Tests
{
    using Device = DraveTor.BusinessObjects.Device;

    /// <summary>
    /// The vehicle, trip, place name, rule, cost, odometer and reminder dialogs, shown
    /// as the program shows them for the current vehicle (in miles and gallons), in a temp data
    /// folder holding a copy of blank.s3db.
    /// </summary>
    public class UiVehicleTripTests : IDisposable
    {
        private const string Zone = "Africa/Johannesburg";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        private readonly List<string> _messages = new List<string>();
        private readonly Device _device;

        public UiVehicleTripTests()
        {
            TestSupport.NewDataFolder(_folder);
            new UserSettings(1) { TimeZoneId = Zone, CurrencySymbol = "R", CurrencyIsoSymbol = "ZAR", UseGallons = true, MileageCostDecimalDigits = 3 }.Save();
            _device = NewDevice("AB 123");
            OpenVehicle(_device);
        }

        public void Dispose()
        {
            OpenVehicle(null);
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Opens the vehicle as the program does, through Program.Device (Program is internal).
        /// </summary>
        private static void OpenVehicle(Device Device)
        {
            typeof(form_Main).Assembly.GetType("DraveTor.UI.Program").GetProperty("Device").SetValue(null, Device);
        }

        private static Device NewDevice(string Registration)
        {
            var device = new Device(1) { RegistrationNumber = Registration, Make = "Make", Year = "2020", TimeZoneId = Zone, DistanceUnit = 2 };
            Assert.True(device.Insert());
            return device;
        }

        private static DateTime Utc(int Hour, int Minute = 0)
        {
            return new DateTime(2021, 3, 1, Hour, Minute, 0, DateTimeKind.Utc);
        }

        private Trip NewTrip(DateTime Start, int Minutes)
        {
            var trip = new Trip(1, _device.DeviceId, false) { StartDate = Start, EndDate = Start.AddMinutes(Minutes), StartTimeZoneId = Zone, EndTimeZoneId = Zone, StartDescription = "A", EndDescription = "B" };
            Assert.True(trip.Insert());
            return trip;
        }

        private GeoName NewGeoName(int DeviceId, string Description, double Latitude)
        {
            var geoName = new GeoName(1, DeviceId) { Description = Description, Type = "Private", Latitude = Latitude, Longitude = 28 };
            Assert.True(geoName.Save());
            return geoName;
        }

        private static T Find<T>(Control Parent, string Name) where T : Control
        {
            return (T)Parent.Controls.Find(Name, true).Single();
        }

        private static void Click(Control Parent, string Button)
        {
            Find<Button>(Parent, Button).PerformClick();
        }

        /// <summary>
        /// Shows the form modally and runs Steps once it is up. Message boxes are answered with
        /// their first button (Yes or OK) and their titles kept in _messages.
        /// </summary>
        private DialogResult ShowDialog(Form Form, Action Steps)
        {
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(item => item.Modal && !(item is XtraForm)).ToList())
                    {
                        _messages.Add(box.Text);
                        box.Controls.OfType<Button>().OrderBy(item => item.TabIndex).First().PerformClick();
                    }
                };
                Form.Shown += (sender, e) => Form.BeginInvoke((Action)(() =>
                {
                    timer.Start();
                    Steps();
                    if (Form.Visible)
                    {
                        Form.Close();
                    }
                }));
                return Form.ShowDialog();
            }
        }

        [Fact]
        public void ManualTripIsSavedInTheTimeAfterTheSelectedTrip()
        {
            Trip before = NewTrip(Utc(8), 30);
            NewTrip(Utc(9), 30);

            var form = new form_TripNew(before, true, null);
            Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
            {
                Find<ComboBox>(form, "cmbFrom").Text = "Home";
                Find<ComboBox>(form, "cmbTo").Text = "Office";
                Find<TextBox>(form, "spnDistance").Text = "10";
                Click(form, "btnOK");
            }));

            Trip saved = Trip.GetByTripId(form.EditTrip.TripId);
            Assert.Equal(new object[] { Utc(8, 31), Utc(8, 59), Zone, "Home", TripType.IdPersonal, TagStates.Permanent, true },
                new object[] { saved.StartDate, saved.EndDate, saved.StartTimeZoneId, saved.StartDescription, saved.TripTypeId, saved.EndTagState, saved.IsManual });
            Assert.Equal(16.09, saved.Distance, 2);
        }

        [Fact]
        public void NoTimeAvailableNextToATripThatIsFollowedAtOnce()
        {
            Trip first = NewTrip(Utc(8), 30);
            NewTrip(Utc(8, 31), 30).Delete();
            new form_TripNew(first, true, null).Dispose();

            Trip second = NewTrip(Utc(8, 32), 30);
            Assert.Equal("No Time Available", Assert.Throws<Exception>(() => new form_TripNew(first, true, null)).Message);
            Assert.Equal("No Time Available", Assert.Throws<Exception>(() => new form_TripNew(second, false, null)).Message);
        }

        [Fact]
        public void EditedManualTripMayNotOverlapAnotherTrip()
        {
            NewTrip(Utc(8), 30);
            Trip manual = NewTrip(Utc(9), 30);

            var form = new form_TripNew(null, false, manual);
            Assert.Equal(DialogResult.Cancel, ShowDialog(form, () =>
            {
                Find<DateEdit>(form, "dteStart").EditValue = manual.StartDateLocal.AddMinutes(-45);
                Click(form, "btnOK");
            }));
            Assert.Equal(new[] { "Manual Trip Validation Error..." }, _messages);
            Assert.Equal(Utc(9), Trip.GetByTripId(manual.TripId).StartDate);
        }

        [Fact]
        public void BusinessReasonIsSavedAndOfferedAgain()
        {
            Trip trip = NewTrip(Utc(8), 30);

            var form = new form_BusinessTripReason(trip, 3, false, null);
            Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
            {
                Find<ComboBox>(form, "cmbReason").Text = " Client visit ";
                Find<CheckBox>(form, "chkAllSelected").Checked = true;
                Click(form, "btnOK");
            }));

            Assert.True(form.SetBusinessTripReasonForAllSelectedTrips);
            Assert.Equal("Client visit", form.SelectedBusinessTripReason);
            Trip saved = Trip.GetByTripId(trip.TripId);
            Assert.Equal(new object[] { "Client visit", (int)TripTypes.Business, TagStates.Permanent, false }, new object[] { saved.TripReason, saved.TripTypeId, saved.StartTagState, saved.IsAutoMarked });
            Assert.Contains("Client visit", Find<ComboBox>(new form_BusinessTripReason(trip, 1, false, null), "cmbReason").Items.Cast<object>());
        }

        [Fact]
        public void NewTripTypeIsSavedOnceForTheVehicle()
        {
            var form = new form_TripType();
            Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
            {
                Find<TextBox>(form, "txtDescription").Text = "private";
                Click(form, "btnOK");
                Find<TextBox>(form, "txtDescription").Text = "Towing";
                Click(form, "btnOK");
            }));

            Assert.Equal(new[] { "Trip Type Validation Error..." }, _messages);
            Assert.Equal(new[] { "Towing" }, TripType.GetAllOther(_device.DeviceId).Where(item => item.TripTypeId == form.TripTypeId).Select(item => item.Description));
        }

        [Fact]
        public void PersonalLocationNamesAreRenamedAndDeleted()
        {
            GeoName home = NewGeoName(_device.DeviceId, "Home", -26);
            GeoName office = NewGeoName(_device.DeviceId, "Office", -25);
            new Rule { DeviceId = _device.DeviceId, StartTagId = home.GeoNameId, EndTagId = office.GeoNameId, TripTypeId = 2 }.Insert();

            var form = new form_PersonalLocationNameEditor();
            Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
            {
                var grid = Find<SmartGrid>(form, "smartGrid1");
                grid.SelectRow(grid.GetRows().Cast<GeoName>().Single(item => item.Description == "Home"));
                Find<TextBox>(form, "txtDescription").Text = "My home";
                grid.SelectRow(grid.GetRows().Cast<GeoName>().Single(item => item.Description == "Office"));
                Click(form, "btnDelete");
                Click(form, "btnOK");
            }));

            Assert.Equal(new[] { "Confirm Delete..." }, _messages);
            Assert.Equal(new[] { home.GeoNameId }, form.Updates.Select(item => item.GeoNameId));
            Assert.Equal(new[] { office.GeoNameId }, form.Deletes);
            Assert.Equal(new[] { "My home" }, GeoName.GetPrivateUserTags(_device.DeviceId).Select(item => item.Description));
        }

        [Fact]
        public void NewPersonalLocationNameIsInsertedWithAPrivateId()
        {
            var geoName = new GeoName(1, _device.DeviceId) { Description = "My new location", Latitude = -26, Longitude = 28 };

            var form = new form_PersonalLocationNameEditor(geoName);
            Assert.Equal(DialogResult.OK, ShowDialog(form, () => Click(form, "btnOK")));

            Assert.Same(geoName, form.Inserts.Single());
            Assert.True(geoName.GeoNameId < 0);
            Assert.Equal("My new location", GeoName.GetPrivateUserTag(_device.DeviceId, geoName.GeoNameId).Description);
        }

        /// <summary>
        /// Picks the vehicle in the form's VehicleSelector as a click on its tile does.
        /// </summary>
        private static void PickVehicle(Form Form, Device Device)
        {
            typeof(VehicleSelector).GetMethod("OnVehicleSelected", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(Find<VehicleSelector>(Form, "vehicleSelector1"), new object[] { new VehicleSelectedEventArgs(Device) });
        }

        [Fact]
        public void PrivateNamesOfAnotherVehicleAreImportedOnce()
        {
            Device other = NewDevice("CD 456");
            NewGeoName(other.DeviceId, "Depot", -26);
            NewGeoName(_device.DeviceId, "Depot", -26);
            NewGeoName(other.DeviceId, "Client", -25);

            var form = new form_PrivateTagImport();
            Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
            {
                PickVehicle(form, _device);
                PickVehicle(form, other);
            }));

            Assert.Equal(new[] { "Same Vehicle...", "Import Personal Location Names From...", "Import Personal Location Names From..." }, _messages);
            Assert.Equal(new[] { "Client", "Depot" }, GeoName.GetPrivateUserTags(_device.DeviceId).Select(item => item.Description).OrderBy(item => item));
        }

        [Fact]
        public void RulesOfAnotherVehicleAreImportedOntoCopiedNames()
        {
            Device other = NewDevice("CD 456");
            var rule = new Rule { DeviceId = other.DeviceId, StartTagId = NewGeoName(other.DeviceId, "Depot", -26).GeoNameId, EndTagId = NewGeoName(other.DeviceId, "Client", -25).GeoNameId, TripTypeId = 1, Reverse = true };
            rule.Insert();
            new BusinessObjects.RuleTags { RuleId = rule.RuleId, Description = "Delivery", IsDefault = true }.Insert();

            var form = new form_AutoMarkImport();
            Assert.Equal(DialogResult.OK, ShowDialog(form, () => PickVehicle(form, other)));

            Rule imported = Rule.GetAllRules(_device.DeviceId).Single();
            Assert.Equal(new object[] { "Depot", "Client", 1, true }, new object[] { imported.TranslateFromId, imported.TranslateToId, imported.TripTypeId, imported.Reverse });
            Assert.Equal(_device.DeviceId, GeoName.GetById(imported.StartTagId).DeviceId);
            Assert.Equal(new[] { "Delivery" }, imported.RuleTags.Where(item => item.IsDefault).Select(item => item.Description));
        }

        [Fact]
        public void RuleIsSavedWithItsReasonButNotTwice()
        {
            int home = NewGeoName(_device.DeviceId, "Home", -26).GeoNameId;
            int office = NewGeoName(_device.DeviceId, "Office", -25).GeoNameId;
            var form = new form_RuleEdit(new Rule { DeviceId = _device.DeviceId, StartTagId = home, EndTagId = office });
            Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
            {
                Find<ComboBox>(form, "lkpTripType").SelectedIndex = 0;
                Click(form, "btnOK");
                Find<ComboBox>(form, "cmbReason").Text = "Commute";
                Click(form, "btnOK");
            }));

            Rule rule = Rule.GetAllRules(_device.DeviceId).Single();
            Assert.Equal(new[] { "Commute" }, rule.RuleTags.Where(item => item.IsDefault).Select(item => item.Description));

            var again = new form_RuleEdit(new Rule { DeviceId = _device.DeviceId, StartTagId = home, EndTagId = office, TripTypeId = 2 });
            Assert.Equal(DialogResult.Cancel, ShowDialog(again, () => Click(again, "btnOK")));
            Assert.Equal(new[] { "Automark™ Rule Validation Error...", "Automark™ Rule Validation Error..." }, _messages);
            Assert.Single(Rule.GetAllRules(_device.DeviceId));
        }

        [Fact]
        public void RulesManagerPurgesADeletedRule()
        {
            var rule = new Rule { DeviceId = _device.DeviceId, StartTagId = NewGeoName(_device.DeviceId, "Home", -26).GeoNameId, EndTagId = NewGeoName(_device.DeviceId, "Office", -25).GeoNameId, TripTypeId = 2 };
            rule.Insert();

            var form = new form_RulesManager();
            Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
            {
                RuleRow row = form.Controls.Find("pnlRules", true).Single().Controls.OfType<RuleRow>().Single();
                ((ToolStripMenuItem)typeof(RuleRow).GetField("deleteToolStripMenuItem", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(row)).PerformClick();
                Click(form, "btnClose");
            }));

            Assert.Equal(0L, DataHandler.CallSqlScalar("SELECT COUNT(*) FROM Rules"));
        }

        [Fact]
        public void VehicleCostIsSavedInLitresInTheZoneOfTheLastTrip()
        {
            NewTrip(Utc(8), 30);
            IncludeTimeZones();
            var form = new form_VehicleCostEditor(EnumVehicleCostTypes.Vehicle);
            string shown = null;
            Assert.Equal(DialogResult.Cancel, ShowDialog(form, () =>
            {
                Click(form, "btnSave");
                Find<TextBox>(form, "txtDescription").Text = "Fill up";
                Find<TextBox>(form, "spnValue").Text = "500";
                Find<TextBox>(form, "spnVolume").Text = "10";
                Click(form, "btnSave");
                shown = DateCellText(form);
            }));

            Assert.Equal(new[] { "Cost Validation Error..." }, _messages);
            Expenses cost = Expenses.GetVehicleCost(_device.DeviceId).Single();
            Assert.Equal(new object[] { "Fill up", 500f, 1, Zone }, new object[] { cost.Description, cost.Value, cost.ItemTypeId, cost.TimeZoneId });
            Assert.Equal(37.85, cost.Volume, 2);
            Assert.Equal(cost.DateTimeIncurredLocalWithUtcOffsetText, shown);
        }

        /// <summary>
        /// Turns on the user's "include time zones" preference, as the ribbon's toggle does.
        /// </summary>
        private static void IncludeTimeZones()
        {
            ((UserSettings)typeof(form_Main).Assembly.GetType("DraveTor.UI.Program").GetProperty("UserSettings").GetValue(null)).IncludeTimeZone = true;
        }

        /// <summary>
        /// The text the cost grid shows in the date column of its first row.
        /// </summary>
        private static string DateCellText(Form Form)
        {
            var view = (DevExpress.XtraGrid.Views.Base.ColumnView)typeof(SmartGrid).GetField("_selectedView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Find<SmartGrid>(Form, "smartGrid1"));
            return (string)view.GetType().GetMethod("GetDisplayText", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { 0, view.Columns.Single(item => item.Name == "DATETIME") });
        }

        [Fact]
        public void MileageRateIsSavedAndCostsTheTrips()
        {
            IncludeTimeZones();
            var form = new form_VehicleCostEditor(EnumVehicleCostTypes.Mileage);
            string shown = null;
            ShowDialog(form, () =>
            {
                Find<DateEdit>(form, "dteDate").EditValue = new DateTime(2021, 1, 1);
                Find<TextBox>(form, "spnValue").Text = "3.125";
                Click(form, "btnSave");
                shown = DateCellText(form);
            });
            Assert.Equal(Expenses.GetVehicleMileageCost(_device.DeviceId).Single().DateTimeIncurredLocalWithUtcOffsetText, shown);

            Trip trip = NewTrip(Utc(8), 30);
            trip.Distance = 16.09344f;
            var trips = new List<Trip> { trip };
            TripCost.UpdateCosts(trips, _device.DeviceId);
            Assert.Equal(31.25, trips[0].Cost, 2);
        }

        [Fact]
        public void OdometerReadingIsSavedOncePerMoment()
        {
            NewTrip(Utc(8), 30);
            var form = new form_VehicleOdometerEditor();
            ShowDialog(form, () =>
            {
                Find<DateEdit>(form, "dteDate").EditValue = new DateTime(2021, 1, 1, 10, 0, 0);
                Find<TextBox>(form, "spnReading").Text = "1000";
                Click(form, "btnSave");
                Click(form, "btnNew");
                Find<DateEdit>(form, "dteDate").EditValue = new DateTime(2021, 1, 1, 10, 0, 0);
                Click(form, "btnSave");
            });

            Assert.Equal(new[] { "Odometer Validation Error..." }, _messages);
            Odometer reading = Odometer.GetByDeviceId(_device.DeviceId).Single();
            Assert.Equal(new DateTime(2021, 1, 1, 8, 0, 0), reading.Date);
            Assert.Equal(1609.34, reading.Reading, 2);
        }

        [Fact]
        public void ServiceReminderIsTheVehiclesOnlyOne()
        {
            for (int dueAt = 15000; dueAt <= 25000; dueAt += 10000)
            {
                var form = new form_ReminderServiceInterval();
                Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
                {
                    Find<TextBox>(form, "txtDueAt").Text = dueAt.ToString();
                    Click(form, "btnSave");
                }));
            }

            Reminders reminder = Reminders.GetReminders(_device.DeviceId).Single();
            Assert.Equal(new object[] { EnumReminderType.Service_Interval, EnumReminderBase.Mileage, "25000" }, new object[] { reminder.ReminderType, reminder.ReminderBase, reminder.DueMileage });
        }

        [Fact]
        public void VehicleDetailsAreEditedInPlaceForTheCallerToSave()
        {
            var form = new form_VehicleDetails(_device);
            Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
            {
                Find<TextBox>(form, "txtMake").Text = "Toyota";
                Find<TextBox>(form, "spnOdometerStart").Text = "100";
                Click(form, "btnOK");
            }));

            Assert.Equal("Toyota", _device.Make);
            Assert.Equal(160.93, _device.OdometerStart, 2);
            Assert.Equal("Make", Device.GetById(_device.DeviceId).Make);
        }

        [Fact]
        public void ClosedVehicleIsOnlyChosenWhenClosedOnesAreOffered()
        {
            Device closed = NewDevice("CD 456");
            closed.Closed = true;

            var form = new form_VehicleSelect(false, true);
            Assert.Equal(DialogResult.Cancel, ShowDialog(form, () => PickVehicle(form, closed)));
            Assert.Equal(new[] { "Vehicle Closed..." }, _messages);

            form = new form_VehicleSelect(true, false);
            Assert.Equal(DialogResult.OK, ShowDialog(form, () => PickVehicle(form, closed)));
            Assert.Same(closed, form.SelectedDevice);
        }

        [Fact]
        public void MostVisitedLocationIsOfferedFirst()
        {
            NewGeoName(_device.DeviceId, "Home", -26);
            GeoName office = NewGeoName(_device.DeviceId, "Office", -25);
            foreach (Trip trip in new[] { NewTrip(Utc(8), 30), NewTrip(Utc(9), 30) })
            {
                trip.StartTagId = office.GeoNameId;
                trip.Update();
            }

            var form = new form_GeoNameMostFrequentSelect(_device.DeviceId, "Select your office location...");
            Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
            {
                Find<SmartGrid>(form, "smartGrid1").SelectRow(Find<SmartGrid>(form, "smartGrid1").GetRows()[0]);
                Click(form, "btnOK");
            }));
            Assert.Equal(office.GeoNameId, form.SelectedGeoName.GeoNameId);
        }
    }
}
