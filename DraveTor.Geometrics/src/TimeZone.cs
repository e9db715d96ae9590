/*
 * Wraps one tzdb time zone id with NodaTime so callers can read its current UTC offset, format it
 * for display and shift DateTime values between UTC and local time. A static array holds one
 * instance per tzdb id, and Default, the id lookup and the coordinate lookup through GeoTimeZone
 * all search it. Each instance resolves its NodaTime zone lazily, reuses its offset for up to an
 * hour and builds its display strings on first read.
 */
using GeoTimeZone;
using NodaTime;
using NodaTime.TimeZones;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace DraveTor.Geometrics {
  /// <remarks>
  /// http://unicode.org/repos/cldr-tmp/trunk/diff/supplemental/zone_tzid.html
  /// </remarks>
  public class TimeZone : IComparable {
    private static TimeZone _default;
    private static TimeZone[] _instances;
    private Stopwatch _lastTimeZoneOffsetUpdated = Stopwatch.StartNew();
    /// <summary>
    /// IANA time zone id followed by the current offset
    /// </summary>
    private string _ianaTimeZoneDisplay;

    /// <summary>
    /// IANA time zone id followed by the zone abbreviation and the current offset
    /// </summary>
    private string _ianaTimeZoneExtendedDisplay;
    private NodaTime.DateTimeZone _nodaTimeZone;
    private Offset? _timeZoneOffset;

    protected static IDateTimeZoneProvider DefaultDateTimeProvider {
      get { return NodaTime.DateTimeZoneProviders.Tzdb; }
    }

    public static TimeZone Default {
      get {
        if (_default == null) {
          _default = GetDefault();
        }
        return _default;
      }
    }

    /// <summary>
    /// https://stackoverflow.com/questions/17754315/c-sharp-local-timezone-from-dotnettimezone
    /// </summary>
    public static TimeZone GetDefault() {
      // GetSystemDefault gives the machine's zone as a tzdb id. FindTimeZone returns null if no
      // instance carries that id.
      var ianaTimeZone = DefaultDateTimeProvider.GetSystemDefault().Id;

      var result = FindTimeZone(ianaTimeZone);

      return result;
    }

    public string IanaTimeZone { get; private set; }

    private NodaTime.DateTimeZone NodaTimeZone {
      get {
        if (_nodaTimeZone == null) {
          // Resolved on first use and then kept. Ids come from the same provider's Ids list,
          // because the private constructor is only called from Instances.
          _nodaTimeZone = DateTimeZoneProviders.Tzdb.GetZoneOrNull(IanaTimeZone);
        }
        return _nodaTimeZone;
      }
    }

    public NodaTime.Offset CurrentTimeZoneOffset {
      get {
        // The offset is recomputed on first read and whenever more than
        // Constants.ONE_HOUR_IN_MILLISECONDS has passed since the last refresh. The stopwatch
        // starts when the instance is created.
        if (!_timeZoneOffset.HasValue || _lastTimeZoneOffsetUpdated.ElapsedMilliseconds > Constants.ONE_HOUR_IN_MILLISECONDS) {

          var now = SystemClock.Instance.GetCurrentInstant();
          var localTzNow = now.InZone(NodaTimeZone);

          _timeZoneOffset = localTzNow.Offset;

          _lastTimeZoneOffsetUpdated.Restart();
        }

        return _timeZoneOffset.Value;
      }
    }

    /// <summary>
    /// 'm' is NodaTime's medium offset pattern (hours and minutes), formatted with the invariant
    /// culture.
    /// </summary>
    public string OffsetDisplay { get { return CurrentTimeZoneOffset.ToString("m", CultureInfo.InvariantCulture); } }

    public string WindowsTimeZone { get { return GetWindowsTimeZone(DateTime.UtcNow); } }

    public string IanaTimeZoneDisplay {
      get {
        if (string.IsNullOrEmpty(_ianaTimeZoneDisplay)) {
          // Underscores become spaces and the offset at first access is appended. Later reads
          // return this stored string, because the empty check only fires once.
          _ianaTimeZoneDisplay = IanaTimeZone.Replace("_", " ");
          _ianaTimeZoneDisplay = _ianaTimeZoneDisplay + " (" + CurrentTimeZoneOffset.ToString("m", CultureInfo.InvariantCulture) + ")";
        }
        return _ianaTimeZoneDisplay;
      }
    }

    public string IanaTimeZoneExtendedDisplay {
      get {
        if (string.IsNullOrEmpty(_ianaTimeZoneExtendedDisplay)) {
          _ianaTimeZoneExtendedDisplay = IanaTimeZone.Replace("_", " ");
          _ianaTimeZoneExtendedDisplay = _ianaTimeZoneExtendedDisplay + " (" + WindowsTimeZone + " " + CurrentTimeZoneOffset.ToString("m", CultureInfo.InvariantCulture) + ")";
        }
        return _ianaTimeZoneExtendedDisplay;
      }
    }

    private TimeZone(string IanaTimeZone) {
      this.IanaTimeZone = IanaTimeZone;
    }

    public static TimeZone[] Instances {
      get {
        if (_instances == null) {
          // Built once from every tzdb id, and shared by all static lookups.
          _instances = DefaultDateTimeProvider.Ids.Select(item => new TimeZone(item)).ToArray();
        }
        return _instances;
      }
    }

    public int GetOffset(DateTime UtcDateTime) {
      var result = 0;
      if (NodaTimeZone != null) {
        var instance = Instant.FromUtc(UtcDateTime.Year, UtcDateTime.Month, UtcDateTime.Day, UtcDateTime.Hour, UtcDateTime.Minute, UtcDateTime.Second);
        // Offset.Milliseconds is divided down to whole minutes; +05:30 is 19800000 ms, giving 330.
        // Returns 0 when the zone is unknown.
        result = NodaTimeZone.GetUtcOffset(instance).Milliseconds / 1000 / 60;
      }
      return result;
    }

    public string GetWindowsTimeZone(DateTime UtcDateTime) {
      var instance = Instant.FromUtc(UtcDateTime.Year, UtcDateTime.Month, UtcDateTime.Day, UtcDateTime.Hour, UtcDateTime.Minute, UtcDateTime.Second);
      var timeZone = instance.InZone(NodaTimeZone);

      var zoneInterval = NodaTimeZone.GetZoneInterval(instance);
      return zoneInterval.Name; // UTC, BST, MDT, etc...
    }

    public DateTime GetUtcDateTime(DateTime LocalDateTime) {
      var offset = GetOffset(LocalDateTime);
      // Subtracts the minute offset and marks the result as UTC. For example, 12:00 with an offset
      // of 60 gives 11:00.
      var result = DateTime.SpecifyKind(LocalDateTime.AddMinutes(-offset), DateTimeKind.Utc);
      return result;
    }

    public DateTime GetLocalDateTime(DateTime UtcDateTime) {
      var offset = GetOffset(UtcDateTime);
      //https://docs.microsoft.com/en-us/dotnet/standard/datetime/how-to-convert-between-time-zones
      var result = DateTime.SpecifyKind(UtcDateTime.AddMinutes(offset), DateTimeKind.Local);
      return result;
    }

    public string GetDateTimeZoneDisplay(DateTime DateTime, string DateTimeFormat) {
      return DateTime.ToString(DateTimeFormat) + " (" + OffsetDisplay + ")";
    }
    public string GetLocalDateTimeZoneDisplay(DateTime DateTimeUtc, string DateTimeFormat) {
      return GetDateTimeZoneDisplay(GetLocalDateTime(DateTimeUtc), DateTimeFormat);
    }

    public string GetUtcDateTimeZoneDisplay(DateTime LocalDateTime, string DateTimeFormat) {
      // The suffix is always the zero offset in the same pattern, since the value shown is UTC.
      return GetUtcDateTime(LocalDateTime).ToString(DateTimeFormat) + " (" + Offset.Zero.ToString("m", CultureInfo.InvariantCulture) + ")";
    }

    public static TimeZone FindTimeZone(double Latitude, double Longitude) {
      return FindTimeZone(Instances, Latitude, Longitude);
    }

    public static TimeZone FindTimeZone(string IanaTimeZone) {
      return FindTimeZone(Instances, IanaTimeZone);
    }
    public static TimeZone FindTimeZone(TimeZone[] TimeZones, double Latitude, double Longitude) {
      TimeZone result = null;
      // GeoTimeZone maps the coordinates to an IANA id, which is then matched against the given
      // array. Null comes back when no id is found or none matches.
      var tzResult = TimeZoneLookup.GetTimeZone(Latitude, Longitude);
      if (tzResult != null) {
        var ianaTimeZone = tzResult.Result;
        if (!string.IsNullOrEmpty(ianaTimeZone)) {
          result = FindTimeZone(TimeZones, ianaTimeZone);
        }
      }

      return result;
    }

    public static TimeZone FindTimeZone(TimeZone[] TimeZones, string IanaTimeZone) {
      // The match ignores case and the first match wins.
      var result = TimeZones.FirstOrDefault(item => item.IanaTimeZone.Equals(IanaTimeZone, StringComparison.InvariantCultureIgnoreCase));
      return result;
    }


    public override string ToString() {
      return IanaTimeZoneDisplay;
    }

    public int CompareTo(object obj) {
      // Orders zones by their current offset, so sorting Instances runs from the most negative
      // offset to the most positive.
      var otherOffset = ((TimeZone)obj).CurrentTimeZoneOffset;
      return CurrentTimeZoneOffset.CompareTo(otherOffset);
    }
  }
}
