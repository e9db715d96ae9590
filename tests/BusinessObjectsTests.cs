using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;
using Xunit;

namespace DraveTor.Tests
{
    using Device = DraveTor.BusinessObjects.Device;

    /// <summary>
    /// Each test works on a new copy of blank.s3db in a temp folder, migrated by DbStructure.CheckFields.
    /// </summary>
    public class BusinessObjectsTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;

        public BusinessObjectsTests()
        {
            TestSupport.NewDataFolder(_folder);
            Geometry.Initialise();
        }

        public void Dispose()
        {
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        private static DateTime Utc(int Day, int Hour, int Minute = 0)
        {
            return new DateTime(2021, 3, Day, Hour, Minute, 0, DateTimeKind.Utc);
        }

        private static Device NewDevice()
        {
            var device = new Device(1) { RegistrationNumber = "AB 123", DeviceSerial = "12,5", OdometerStart = 1000.5f };
            Assert.True(device.Insert());
            return device;
        }

        /// <summary>
        /// A recorded trip of six long fixes a minute apart, heading north from Latitude.
        /// </summary>
        private static Trip RecordedTrip(int DeviceId, DateTime Start, double Latitude)
        {
            var data = new List<byte>();
            for (int i = 0; i < 6; i++)
            {
                data.AddRange(Geometry.EncodeLongPoint(EnumFixType.LongFix, 4.9, Latitude + i * 0.01, 10, Start.AddMinutes(i), 40));
            }
            var trip = new Trip(1, DeviceId, false) { StartDate = Start, EndDate = Start.AddMinutes(5), GeoData = data.ToArray(), Distance = 5.5f, Duration = 300 };
            Assert.True(trip.Insert());
            return trip;
        }

        [Fact]
        public void CheckFieldsMigratesBlankDatabase()
        {
            Assert.Equal(4, SystemSettings.GetDatabaseMigrationVersion());
            Assert.Contains(DbStructure.GetStructure("Trip"), column => column.name == "StartTimeZoneId");
            Assert.Contains(DbStructure.GetStructure("Reminders"), column => column.name == "RecurIntervalMileage");
            Assert.NotEmpty(DbStructure.GetStructure("ExpenseAttachment"));
            var settings = SystemSettings.EnsureDefaultSettings();
            Assert.True(settings.SettingId > 0 && settings.BackupAuto);
            Assert.Equal(DataHandler.CallSqlScalar("SELECT InstallationId FROM SystemSetting"), settings.InstallationId.ToString());
        }

        [Fact]
        public void RecordsAreSavedAndReadBack()
        {
            var device = NewDevice();
            var loaded = Device.GetByDeviceSerial("12.5");
            Assert.Equal(new object[] { device.DeviceId, "AB 123", 1000.5f, 1, false }, new object[] { loaded.DeviceId, loaded.RegistrationNumber, loaded.OdometerStart, loaded.DistanceUnit, loaded.Closed });

            var odometer = new Odometer { DeviceId = device.DeviceId, Date = Utc(1, 8), Reading = 1f };
            Assert.True(odometer.Save());
            odometer.Reading = 12345.5f;
            Assert.True(odometer.Save());
            odometer = Odometer.GetByDeviceId(device.DeviceId).Single();
            Assert.Equal(new object[] { 12345.5f, Utc(1, 8), DateTimeKind.Utc }, new object[] { odometer.Reading, odometer.Date, odometer.Date.Kind });
            // A report that starts at the very time of a reading opens on that reading.
            OdoSum start = OdoSum.OdoStart(device.DeviceId, Utc(1, 8), "dd MMM yyyy");
            Assert.Equal(new object[] { false, 12345.5, odometer.OdometerId }, new object[] { start.Estimate, start.Reading, start.OdometerId });

            Assert.True(new Trip(1, device.DeviceId, false) { StartDate = Utc(2, 9), EndDate = Utc(2, 10), Distance = 25.5f, TripTypeId = TripType.IdBusiness }.Insert());
            Assert.Equal(TripType.IdBusiness, Trip.GetTrips(device.DeviceId, Utc(1, 0), Utc(3, 0)).Single().TripTypeId);
            Assert.Equal(new[] { Utc(2, 9) }, Trip.GetDistinctYearMonthDates(device.DeviceId));
            Assert.Equal(12371, Device.GetOdometerReading(device.DeviceId));

            Assert.True(new Expenses { DeviceId = device.DeviceId, TypeId = 2, Description = "Tyres", Value = 99.5f, DateIncurred = Utc(3, 12) }.Save());
            Assert.Equal(99.5f, Expenses.GetVehicleCosts(device.DeviceId, Utc(3, 0), Utc(3, 23)).Single().Value);

            Assert.True(new Reminders { DeviceId = device.DeviceId, TypeId = 1, BasedOn = "Mileage", MileageNextDueAt = 15000, MileageReminder = 500 }.Save());
            Assert.Single(Reminders.GetDueReminders(device.DeviceId, 14600, Utc(4, 0)));
            Assert.Empty(Reminders.GetDueReminders(device.DeviceId, 14000, Utc(4, 0)));

            Assert.True(new GeoName { GeoNameId = -1, DeviceId = device.DeviceId, Description = "Home", Latitude = 52.1, Longitude = 4.9 }.Insert());
            Assert.Equal("Home", GeoName.GetPrivateUserTags(device.DeviceId).Single().Description);
        }

        [Fact]
        public void CombineJoinsTripsAndSplitCutsThem()
        {
            var device = NewDevice();
            var first = RecordedTrip(device.DeviceId, Utc(5, 8), 52.0);
            var second = RecordedTrip(device.DeviceId, Utc(5, 8, 10), 52.06);

            var combined = Trip.GetByTripId(Trip.Combine(new List<Trip> { second, first }).TripId);
            Assert.Equal(new object[] { Utc(5, 8), Utc(5, 8, 15), 11f, 216 }, new object[] { combined.StartDate, combined.EndDate, combined.Distance, combined.GeoData.Length });
            Assert.True(Trip.GetByTripId(first.TripId).IsDeleted);
            Assert.Equal(new[] { first.TripId, second.TripId }, Trip.GetCombineTrips(combined.TripId).Select(item => item.TripId).OrderBy(id => id));

            var split = Trip.Split(Utc(5, 8, 2), combined);
            Assert.Equal(new object[] { Utc(5, 8, 2), Utc(5, 8, 2), 3, 10 }, new object[] { split[0].EndDate, split[1].StartDate, split[0].PointCache.Length, split[1].PointCache.Length });
            Assert.InRange(split[0].Distance, 2.2, 2.3);
        }

        [Fact]
        public void GetClosestOrdersPlacesByDistance()
        {
            // GetClosest returns only places within about 0.07 degrees (d < 0.005).
            foreach (var place in new[] { Tuple.Create(1, 52.15, "Near"), Tuple.Create(2, 52.165, "Far"), Tuple.Create(3, 52.2, "Out of range") })
            {
                Assert.True(new GeoName { GeoNameId = place.Item1, Description = place.Item3, Latitude = place.Item2, Longitude = 4.9 }.Insert());
            }
            Assert.True(new GeoName { GeoNameId = -1, DeviceId = 7, Description = "Private", Latitude = 52.16, Longitude = 4.9 }.Insert());
            Assert.True(new GeoName { GeoNameId = -2, DeviceId = 8, Description = "Other device", Latitude = 52.16, Longitude = 4.9 }.Insert());

            var closest = GeoName.GetClosest(52.1, 4.9, 10, 50, 50, 7);
            Assert.Equal(new[] { "Near", "Private", "Far" }, closest.Select(item => item.Description));
            Assert.InRange(closest[0].Distance, 5540, 5580);
        }

        [Fact]
        public void DamagedDatabaseFailsQuickCheckAndExportKeepsReadableRows()
        {
            var device = NewDevice();
            RecordedTrip(device.DeviceId, Utc(5, 8), 52.0);
            long tripPage = Convert.ToInt64(DataHandler.CallSqlScalar("SELECT rootpage FROM sqlite_master WHERE name = 'Trip'"));
            int pageSize = Convert.ToInt32(DataHandler.CallSqlScalar("PRAGMA page_size"));
            DataHandler.Disconnect();
            using (var file = new FileStream(_folder + "llb.s3db", FileMode.Open))
            {
                file.Position = (tripPage - 1) * pageSize;
                file.Write(Enumerable.Repeat((byte)0xFF, pageSize).ToArray(), 0, pageSize);
            }

            int corruptEvents = 0;
            long total = -1, exported = -1;
            DatabaseCorruptHandler handler = (sender, e) => corruptEvents++;
            DataHandler.DatabaseCorrupt += handler;
            try
            {
                Assert.False(DataHandler.PerformIntegrityQuickCheck());
                Assert.Equal(1, corruptEvents);
                DataHandler.ExportDatabase(_folder + "repaired.s3db", (message, rows, done) => { total = rows; exported = done; return 0; });
            }
            finally
            {
                DataHandler.DatabaseCorrupt -= handler;
            }
            Assert.Equal(total, exported);

            DataHandler.Disconnect();
            File.Copy(_folder + "repaired.s3db", _folder + "llb.s3db", true);
            Assert.True(DataHandler.PerformIntegrityQuickCheck());
            Assert.Equal("AB 123", Device.GetById(device.DeviceId).RegistrationNumber);
            Assert.Empty(Trip.GetTrips(device.DeviceId));
        }
    }
}
