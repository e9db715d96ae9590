/*
 * Adds time-zone aware display text and the database lookups for odometer rows. Derived values are
 * cached in nullable fields and built on demand in a chain: TimeZone resolves from TimeZoneId,
 * TimeZoneOffset comes from that zone at Date, and DateLocal adds that offset to Date. The text
 * properties then format these values. OnChronologyChanged clears every cache so the next reads
 * rebuild from current data. The static UpdateTimeZoneGlobalisation overloads fill a missing
 * TimeZoneId, and the parameterless overload also saves each row it fills.
 */
using DraveTor.BusinessObjects.Base;
using DraveTor.Geometrics;
using DraveTor.Utilities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TimeZone = DraveTor.Geometrics.TimeZone;

namespace DraveTor.BusinessObjects
{
    [Serializable]
    public class Odometer : OdometerAbstract
    {
        [XmlIgnore, JsonIgnore, AutoDataPersistOff]
        public string DateTimeLocalWithUtcOffsetText
        {
            get { return DateTimeLocalText + " (" + DateUtcOffsetText + ")"; }
        }
        [XmlIgnore, JsonIgnore, AutoDataPersistOff]
        public string DateTimeLocalWithWindowsTimeZoneNameText
        {
            get { return DateTimeLocalText + " (" + TimeZoneWindowsName + ")"; }
        }
        [XmlIgnore, JsonIgnore, AutoDataPersistOff]
        public string DateTimeLocalWithFullyQualifiedTimeZoneText
        {
            get { return DateTimeLocalText + " (" + TimeZoneWindowsName + " " + DateUtcOffsetText + ")"; }
        }
        [XmlIgnore, JsonIgnore, AutoDataPersistOff]
        public string DateUtcOffsetText
        {
            // TimeZoneOffset is a count of minutes, which Util.ConvertMinutesToTime turns into the
            // offset text.
            get { return Util.ConvertMinutesToTime(TimeZoneOffset); }
        }

        private TimeZone _timeZone;
        [XmlIgnore, JsonIgnore, AutoDataPersistOff]
        public TimeZone TimeZone
        {
            get
            {
                // A failed lookup falls back to TimeZone.Default, and that fallback is cached like
                // a real match until OnChronologyChanged clears it.
                if (_timeZone == null)
                    _timeZone = TimeZone.FindTimeZone(TimeZoneId) ?? TimeZone.Default;
                return _timeZone;
            }
        }

        private int? _timeZoneOffset;
        [XmlIgnore, JsonIgnore, AutoDataPersistOff]
        public int TimeZoneOffset
        {
            get
            {
                // The offset is taken for the zone at Date itself, so readings at different dates
                // can get different offsets from the same zone.
                if (_timeZoneOffset.HasValue == false)
                    _timeZoneOffset = TimeZone.GetOffset(Date);
                return _timeZoneOffset.Value;
            }
        }

        private DateTime? _dateLocal;
        [XmlIgnore, JsonIgnore, AutoDataPersistOff]
        public DateTime DateLocal
        {
            get
            {
                if (_dateLocal.HasValue == false)
                {
                    // Date is treated as UTC here: adding the offset gives local wall time, so
                    // 10:00 with an offset of 120 becomes 12:00.
                    _dateLocal = Date.AddMinutes(TimeZoneOffset);
                    // SpecifyKind keeps the shifted ticks and only tags the value as Local, so no
                    // further conversion is applied.
                    _dateLocal = DateTime.SpecifyKind(_dateLocal.Value, DateTimeKind.Local);
                }
                return _dateLocal.Value;
            }
        }

        [XmlIgnore, JsonIgnore, AutoDataPersistOff]
        public string DateTimeLocalText
        {
            get { return DateLocal.ToString("ddd, dd MMM yyyy HH:mm"); }
        }

        private string _timeZoneWindowsName;
        [XmlIgnore, JsonIgnore, AutoDataPersistOff]
        public string TimeZoneWindowsName
        {
            get
            {
                // Null marks the name as not yet computed; it is derived from the resolved zone at
                // Date.
                if (_timeZoneWindowsName == null)
                    _timeZoneWindowsName = TimeZone.GetWindowsTimeZone(Date);
                return _timeZoneWindowsName;
            }
        }

        protected override void OnChronologyChanged()
        {
            // All four caches are cleared together because each one derives from Date or
            // TimeZoneId, and DateLocal and TimeZoneWindowsName build on the others; a cache left
            // set would keep a stale value.
            _timeZone = null;
            _timeZoneOffset = null;
            _dateLocal = null;
            _timeZoneWindowsName = null;
            base.OnChronologyChanged();
        }


        public static Odometer GetByOdometerId(int OdometerId)
        {
            return DataHandler.LoadFromSql<Odometer>("SELECT * FROM [Odometer] WHERE OdometerId = @OdometerId",
                                                   new Dictionary<string, object> { { "@OdometerId", OdometerId } });
        }

        public static List<Odometer> GetByDeviceId(int DeviceId)
        {
            return DataHandler.LoadCollectionFromSql<List<Odometer>, Odometer>("SELECT * FROM [Odometer] WHERE DeviceId = @DeviceId",
                                                   new Dictionary<string, object> { { "@DeviceId", DeviceId } });
        }

        internal static List<Odometer> GetAllWithoutTimeZoneInfo()
        {
            return DataHandler.LoadCollectionFromSql<List<Odometer>, Odometer>("SELECT * FROM [Odometer] WHERE TimeZoneId IS NULL");
        }

        public static Odometer UpdateTimeZoneGlobalisation(Odometer Odometer)
        {
            // An existing TimeZoneId is kept. Otherwise the chain tries the EndTimeZoneId from
            // GetPreviousTripWithEndTimeZoneInfo for this device and Date, then the
            // StartTimeZoneId from GetNextTripWithStartTimeZoneInfo, then the default zone's IANA
            // id. A missing trip falls through to the next option. Only the object is changed
            // here; nothing is saved.
            Odometer.TimeZoneId = Odometer.TimeZoneId ??
                                  Trip.GetPreviousTripWithEndTimeZoneInfo(Odometer.DeviceId, Odometer.Date)?.EndTimeZoneId ??
                                  Trip.GetNextTripWithStartTimeZoneInfo(Odometer.DeviceId, Odometer.Date)?.StartTimeZoneId ??
                                  TimeZone.Default.IanaTimeZone;
            return Odometer;
        }

        public static IEnumerable<Odometer> UpdateTimeZoneGlobalisation(IEnumerable<Odometer> Odometers)
        {
            // ToList runs the per-item update once for each element, and the method returns the
            // same sequence object it was given.
            Odometers.ToList().ForEach( item => UpdateTimeZoneGlobalisation(item));
            return Odometers;
        }

        public static void UpdateTimeZoneGlobalisation()
        {
            // Every row loaded here has no TimeZoneId, so each one goes through the trip lookups
            // before it is saved.
            var list = GetAllWithoutTimeZoneInfo();
            for (int idx = 0; idx < list.Count; idx++)
                UpdateTimeZoneGlobalisation(list[idx]).Save();
        }

        public static Odometer FindDuplicate(int DeviceId, DateTime Date)
        {
            // This matches only an exact Date for the device.
            return DataHandler.LoadFromSql<Odometer>("SELECT * FROM [Odometer] WHERE DeviceId = @DeviceId AND Date = @Date",
                                                     new Dictionary<string, object> { { "@DeviceId", DeviceId }, { "@Date", Date } });
        }

        public static bool Delete(Odometer Odometer)
        {
            // The row is deleted by OdometerId alone, and the result is whatever CallSqlText
            // reports.
            return DataHandler.CallSqlText("DELETE FROM [Odometer] WHERE OdometerId = @OdometerId",
                                           new Dictionary<string, object> { { "@OdometerId", Odometer.OdometerId } });
        }

        public static List<Odometer> GetByDates(int DeviceId, DateTime StartDate, DateTime EndDate)
        {
            // Both date bounds are inclusive.
            return DataHandler.LoadCollectionFromSql<List<Odometer>, Odometer>("SELECT * FROM Odometer WHERE DeviceId = @DeviceId AND Date >= @StartDate AND Date <= @EndDate",
                                                     new Dictionary<string, object> { { "@DeviceId", DeviceId }, { "@StartDate", StartDate }, { "@EndDate", EndDate } });
        }
    }
}
