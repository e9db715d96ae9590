/*
 * Represents a tracked device record and gathers the SQL queries that read it and its trips.
 * Static finders build parameter dictionaries and pass raw SQL to DataHandler, which maps the rows
 * into Device, Trip or FinancialYear objects. Serial lookups treat commas and periods alike.
 * Instance members derive values from the loaded columns: a lazily cached time zone,
 * financial-year lists and monthly idle summaries from trips, and an odometer reading built from
 * the latest odometer record plus the trip distance since then. DataUpdated subscribers are
 * notified only when NotifyUpdate is called.
 */
using DraveTor.Device;
using DraveTor.Geometrics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using TimeZone = DraveTor.Geometrics.TimeZone;


namespace DraveTor.BusinessObjects
{
    [Serializable()]
    public class Device : DraveTor.BusinessObjects.Base.DeviceAbstract
    {        
        /// <summary>
        /// Cache filled on the first read of TimeZone and left null until then.
        /// </summary>
        private TimeZone _timeZone;

        #region Constructors

        public Device() { }

        public Device(Int32 UserId)
            : base(UserId)
        {
        }

        #endregion Constructors

        #region Events

        public event EventHandler DataUpdated;
        protected virtual void OnDataUpdated(EventArgs e)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // instance, so a subscriber removing itself in between cannot cause a null invocation.
            var handler = DataUpdated;
            if (handler != null)
                handler(this, e);
        }

        #endregion Events

        #region Properties

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public TimeZone TimeZone
        {
            // The lookup runs only while the cache is null, so once a zone is found or the default
            // chosen, later changes to TimeZoneId are not reflected here. A null from FindTimeZone
            // falls back to TimeZone.Default.
            get {
                // If not valid (or initialised), retry to assign the value
                if (_timeZone == null)
                {
                    // First, search for the proper time zone from the id in the local data store
                    // Second, choose the correct default
                    _timeZone = TimeZone.FindTimeZone(TimeZoneId) ?? TimeZone.Default;
                }
                return _timeZone;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Updates the logged in status of the device
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public Boolean LoggedIn { get; set; }

        /// <summary>
        /// Writes the given string unchanged into the Password column of the row matching this
        /// instance's DeviceId and passes back whatever CallSqlText reports.
        /// </summary>
        public Boolean UpdatePassword(String password)
        {
            Dictionary<String, Object> Input = new Dictionary<String, Object>
            {
                {"@Password", password },
                {"@DeviceId", DeviceId }
            };
            return DataHandler.CallSqlText("UPDATE [Device] SET [Password] = @Password WHERE [DeviceId] = @DeviceId", Input);
        }

        public static Device GetDevice(String DeviceSerial)
        {
            // REPLACE on both sides treats ',' and '.' as the same character, so a stored serial
            // 12,5 matches a requested 12.5. Rows with Closed other than 0 are skipped.
            return DataHandler.LoadFromSql<Device>("SELECT * FROM [Device] WHERE REPLACE(DeviceSerial, ',', '.') = REPLACE(@DeviceSerial, ',', '.') AND Closed = 0", "@DeviceSerial", DeviceSerial);
        }

        /// <summary>
        /// Raises DataUpdated on the calling thread; this is the only place in the class that
        /// triggers it.
        /// </summary>
        public void NotifyUpdate()
        {
            OnDataUpdated(new EventArgs());
        }

        public static List<Device> GetDevices()
        {
            return DataHandler.LoadCollectionFromSql<List<Device>, Device>("SELECT * FROM Device");
        }

        public static List<Device> GetDevices(IDbConnection Connection)
        {
            // Same query as the parameterless overload, but run over the supplied connection.
            return DataHandler.LoadCollectionFromSql<List<Device>, Device>("SELECT * FROM Device", Connection);
        }

        /// <summary>
        /// Same filter as GetDevice, but returns every matching open row instead of one device, so
        /// several rows sharing a serial all come back.
        /// </summary>
        public static List<Device> GetActiveDevices(String DeviceSerial)
        {
            return DataHandler.LoadCollectionFromSql<List<Device>, Device>(
                "SELECT * FROM [Device] WHERE REPLACE(DeviceSerial, ',', '.') = REPLACE(@DeviceSerial, ',', '.') AND Closed = 0",
                "@DeviceSerial", DeviceSerial);
        }

        public static List<Device> GetDevices(Int32 UserId)
        {
            return DataHandler.LoadCollectionFromSql<List<Device>, Device>("SELECT * FROM Device WHERE UserId = @UserId", "@UserId", UserId);
        }

        public static Device GetDeviceByRegistrationNumber(String RegistrationNumber)
        {
            Dictionary<String, Object> Input = new Dictionary<String, Object>();
            Input.Add("@RegistrationNumber", RegistrationNumber);
            return DataHandler.LoadFromSql<Device>("SELECT * FROM Device WHERE RegistrationNumber = @RegistrationNumber", Input);
        }

        public static Device GetOpenDeviceByRegistrationNumber(String RegistrationNumber)
        {
            Dictionary<String, Object> Input = new Dictionary<String, Object>();
            Input.Add("@RegistrationNumber", RegistrationNumber);
            return DataHandler.LoadFromSql<Device>("SELECT * FROM Device WHERE Closed = 0 AND RegistrationNumber = @RegistrationNumber", Input);
        }

        /// <summary>
        /// Only open devices (Closed = 0) are included, unlike GetDeviceByRegistrationNumber, which
        /// also returns closed ones.
        /// </summary>
        public static List<Device> GetDevicesByRegistrationNumber(String RegistrationNumber)
        {
            return DataHandler.LoadCollectionFromSql<List<Device>, Device>(
                "SELECT * FROM Device WHERE RegistrationNumber = @RegistrationNumber AND Closed = 0", "@RegistrationNumber", RegistrationNumber);
        }

        /// <summary>
        /// All three values must match: the plate exactly, the serial with ',' and '.' treated
        /// alike, and VehicleUid. Closed devices are included here, whereas GetOpenDeviceByVehicle
        /// adds Closed = 0.
        /// </summary>
        public static Device GetDeviceByVehicle(String RegistrationNumber, String DeviceSerial, Int32 VehicleUid)
        {
            Dictionary<String, Object> Input = new Dictionary<String, Object>();
            Input.Add("@DeviceSerial", DeviceSerial);
            Input.Add("@VehicleUid", VehicleUid);
            Input.Add("@RegistrationNumber", RegistrationNumber);
            return DataHandler.LoadFromSql<Device>("SELECT * FROM Device WHERE @RegistrationNumber = RegistrationNumber AND REPLACE(DeviceSerial, ',', '.') = REPLACE(@DeviceSerial, ',', '.') AND VehicleUid = @VehicleUid", Input);
        }

        public static Device GetOpenDeviceByVehicle(String RegistrationNumber, String DeviceSerial, Int32 VehicleUid)
        {
            Dictionary<String, Object> Input = new Dictionary<String, Object>();
            Input.Add("@DeviceSerial", DeviceSerial);
            Input.Add("@VehicleUid", VehicleUid);
            Input.Add("@RegistrationNumber", RegistrationNumber);
            return DataHandler.LoadFromSql<Device>("SELECT * FROM Device WHERE Closed = 0 AND @RegistrationNumber = RegistrationNumber AND REPLACE(DeviceSerial, ',', '.') = REPLACE(@DeviceSerial, ',', '.') AND VehicleUid = @VehicleUid", Input);
        }

        public static Device GetById(Int32 DeviceId)
        {
            Dictionary<String, Object> Input = new Dictionary<String, Object>();
            Input.Add("@DeviceId", DeviceId);
            return DataHandler.LoadFromSql<Device>("SELECT * FROM Device WHERE DeviceId = @DeviceId", Input);
        }

        /// <summary>
        /// Variant of GetById for callers that supply their own connection.
        /// </summary>
        public static Device GetById(Int32 DeviceId, IDbConnection Connection)
        {
            Dictionary<String, Object> Input = new Dictionary<String, Object>();
            Input.Add("@DeviceId", DeviceId);
            return DataHandler.LoadFromSql<Device>("SELECT * FROM Device WHERE DeviceId = @DeviceId", Input, Connection);
        }

        public static Device GetByDeviceSerial(String DeviceSerial)
        {
            Dictionary<String, Object> Input = new Dictionary<String, Object>();
            Input.Add("@DeviceSerial", DeviceSerial);
            // Same query as GetDevice, passed as a parameter dictionary instead of a name/value
            // pair.
            return DataHandler.LoadFromSql<Device>("SELECT * FROM Device WHERE REPLACE(DeviceSerial, ',', '.') = REPLACE(@DeviceSerial, ',', '.') AND Closed = 0", Input);
        }

        /// <summary>
        /// Lists the distinct financial years in which this device has non-deleted trips, labelled
        /// startYear/endYear. SQLite strftime turns each trip's month and day into a number, which
        /// is compared with StartMonth plus day 01. For example, 2023-03-15 gives 0315 = 315 and
        /// StartMonth 7 gives 0701 = 701, so 315 &lt; 701 yields 2022/2023, while 2023-08-02 (802)
        /// yields 2023/2024.
        /// </summary>
        public List<FinancialYear> GetYears(Int64 StartMonth)
        {
            return DataHandler.LoadCollectionFromSql<List<FinancialYear>, FinancialYear>(
                @"
                SELECT 
                CASE WHEN cast((strftime('%m', StartDate) || strftime('%d', StartDate)) AS INTEGER) >= cast((@StartMonth || @StartDay) AS INTEGER)
                THEN cast(strftime('%Y',StartDate) as TEXT) || '/' || cast(strftime('%Y',StartDate)+1 AS TEXT) 
                ELSE cast(strftime('%Y',StartDate)-1 AS TEXT) || '/' || cast(strftime('%Y',StartDate) AS TEXT) 
                END AS Year 
                FROM Trip 
                WHERE DeviceId = @DeviceId AND IsDeleted <> 1 
                GROUP BY Year",
                new Dictionary<String, Object>() { { "@DeviceId", DeviceId }, { "@StartMonth", StartMonth.ToString("00") }, { "@StartDay", 1.ToString("00") } });
        }

        /// <summary>
        /// Builds twelve monthly entries for the financial year named in Year, starting at month
        /// StartYearMonth. Only the part before '/' is read, matching the labels GetYears produces.
        /// All non-deleted trips of the device are loaded once and filtered in memory for each
        /// month.
        /// </summary>
        public List<Summary> SummaryIdleTime(String Year, int StartYearMonth)
        {
            List<Trip> Trips = DataHandler.LoadCollectionFromSql<List<Trip>, Trip>(
                "SELECT * FROM Trip WHERE DeviceId = @DeviceId AND IsDeleted <> 1", "@DeviceId", DeviceId);
            List<Summary> Summary = new List<Summary>();
            Int32 FromYear = Convert.ToInt32(Year.Split('/')[0]);
            Int32 StartDate = Convert.ToInt32(StartYearMonth);
            for (Int32 i = 0; i < 12; i++)
            {
                // Month numbers past 12 wrap into the next calendar year. With StartYearMonth 7
                // and Year 2023/2024, i = 6 gives m = 13, which is month 1 of 2024, and i = 11
                // gives m = 18, which is month 6 of 2024.
                int m = (StartDate + i);
                int CurrentMonth = m;
                if (m >= 13)
                {
                    CurrentMonth = (m % 12);
                }
                Int32 CurrentYear = (m < 13) ? FromYear : FromYear + 1;
                // Trip durations are summed and divided by 3600, so they are treated as seconds
                // and the result is in hours.
                Double drivingHours = Convert.ToDouble(Trips.Where(c => c.StartDate.Year == CurrentYear && c.StartDate.Month == CurrentMonth).Sum(c => c.Duration)) / 60 / 60;
                if (drivingHours != 0)
                {
                    // Private is the month's total hours minus driving hours: a 31-day month with
                    // 10 driving hours gives 744 - 10 = 734.
                    Summary.Add(new Summary() { Month = CurrentMonth, Year = CurrentYear, Private = Convert.ToDouble(DateTime.DaysInMonth(CurrentYear, CurrentMonth) * 24) - drivingHours });
                }
                else
                {
                    // Months without driving get only Month and Year, leaving Private unset rather
                    // than holding the full month's hours.
                    Summary.Add(new Summary() { Month = CurrentMonth, Year = CurrentYear});
                }
            }
            return Summary;
        }

        public static Int64 GetDeviceCount()
        {
            try
            {
                // Any exception, including a scalar that is not a boxed Int64 and so fails the
                // unboxing cast, is swallowed and reported as 0.
                return (Int64) DataHandler.CallSqlScalar("SELECT COUNT(*) FROM Device");
            }
            catch
            {
                return 0;
            }
        }

        public static Int64 GetDeviceActiveCount()
        {
            try
            {
                // Counts rows with Closed <> 1, which differs from the finders' Closed = 0 filter
                // if Closed holds values other than 0 and 1.
                return (Int64)DataHandler.CallSqlScalar("SELECT COUNT(*) FROM Device WHERE Closed <> 1");
            }
            catch
            {
                return 0;
            }
        }
		
        public Double GetDeviceDistance(DateTime StartDate)
        {
            try
            {
                var result = DataHandler.CallSqlScalar("SELECT SUM(Distance) FROM Trip WHERE [DeviceId] = @DeviceId AND [IsDeleted] <> 1 AND StartDate >= @StartDate",
                    new Dictionary<string, object> { { "@DeviceId", DeviceId }, { "@StartDate", StartDate } });
                // There is no separate null check in this overload: a null or non-Double scalar
                // throws on the cast, and the catch returns 0.
                return (Double)result;
            }
            catch
            {
                return 0;
            }
        }

        public static Double GetDeviceDistance(Int32 DeviceId, DateTime StartDate)
        {
            try
            {
                var result = DataHandler.CallSqlScalar("SELECT SUM(Distance) FROM Trip WHERE [DeviceId] = @DeviceId AND [IsDeleted] <> 1 AND StartDate >= @StartDate",
                    new Dictionary<string, object> {{"@DeviceId", DeviceId}, {"@StartDate", StartDate}});
                // A null scalar returns 0 before the cast; any other failure is caught below and
                // also gives 0.
                if (result == null)
                {
                    return 0;
                }
                return (Double)result;
            }
            catch
            {
                return 0;
            }
        }

        public static Int64 GetDeviceActiveOldGenerationCount()
        {
            try
            {
                // Counts open devices whose HasAgps column is non-zero.
                return (Int64)DataHandler.CallSqlScalar("SELECT COUNT(*) FROM Device WHERE Closed <> 1 AND HasAgps <> 0");
            }
            catch
            {
                return 0;
            }
        }
		
		public static Int64 GetDeviceActiveNotImportedCount()
        {
            try
            {
                // Counts open devices whose VehicleUid is still 0.
                return (Int64)DataHandler.CallSqlScalar("SELECT COUNT(*) FROM Device WHERE Closed <> 1 AND VehicleUid = 0");
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Computed on every read with fresh database queries, so it is never cached, and it is
        /// skipped by the XML and JSON serializers.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public Double OdometerReading { get { return GetOdometerReading(DeviceId); } }

        /// <summary>
        /// This returns the odometer value by taking the odometer base and
        /// adding the distance calculations since its date. 
        /// </summary>
        /// <param name="DeviceId"></param>
        /// <returns></returns>
        public static Double GetOdometerReading(Int32 DeviceId)
        {
            Double OdometerReading = 0;
            Odometer OdometerRecord = new Odometer();
            try
            {
                // If the device has no odometer records, First throws and the catch keeps the
                // freshly constructed Odometer, so Reading and Date are whatever that constructor
                // leaves.
                OdometerRecord = Odometer.GetByDeviceId(DeviceId).OrderByDescending(c => c.Date).First();
            }
            catch { }

            try
            {
                // Adds the summed distance of non-deleted trips starting on or after the record's
                // date; a failure leaves this part at 0. For example, a latest record of 50000
                // plus 1234 of later trips gives 51234.
                OdometerReading = GetDeviceDistance(DeviceId, OdometerRecord.Date);
            }
            catch { }
            //Odometer value calculation
            
            return OdometerRecord.Reading + OdometerReading;
        }

        #endregion Methods

        /// <summary>
        /// Sets TimeZoneId to the zone used most often across the device's trips, or the geometry
        /// default when none is found, and returns the same instance. It does not save, and an
        /// already cached TimeZone value is not refreshed.
        /// </summary>
        internal static Device UpdateTimeZoneGlobalisation(Device Device)
        {
            Device.TimeZoneId = Trip.GetMostUsedTimeZoneIdByDevice(Device.DeviceId) ?? Geometry.GetDefaultTimeZoneId();
            return Device;
        }

        public static void UpdateTimeZoneGlobalisation()
        {
            // Loads every device whose TimeZoneId is NULL, fills it in and saves each one
            // individually.
            List<Device> AllDevices = GetAllWithoutTimeZoneInfo();
            for (int l = 0; l < AllDevices.Count; l++)
            {
                UpdateTimeZoneGlobalisation(AllDevices[l]).Save();
            }
        }

        public static List<Device> GetAllWithoutTimeZoneInfo()
        {
            return DataHandler.LoadCollectionFromSql<List<Device>, Device>("SELECT * FROM Device WHERE TimeZoneId IS NULL");
        }

        public override string ToString()
        {
            // Joins the main column values into one comma-separated line.
            return string.Format("AutoUpdate: {0}, ", AutoUpdate) +
                   string.Format("DeviceId: {0}, ", DeviceId) +
                   "DeviceSerial: " + DeviceSerial + ", " +
                   string.Format("DistanceUnit: {0}, ", DistanceUnit) +
                   string.Format("HasAgps: {0}, ", HasAgps) +
                   string.Format("LastPointer: {0}, ", LastPointer) +
                   "Make: " + Make + ", " +
                   string.Format("OdometerStart: {0}, ", OdometerStart) +
                   string.Format("PurchaseValue: {0}, ", PurchaseValue) +
                   "RegistrationDate: " + RegistrationDate +
                   ", RegistrationNumber: " + RegistrationNumber +
                   ", TimeZoneId: " + TimeZoneId +
                   ", " + string.Format("UserId: {0}, ", UserId) +
                   string.Format("VehicleUid: {0}, ", VehicleUid) +
                   "Year: " + Year;
        }
    }
}
