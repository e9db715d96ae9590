/*
 * Arranges the tzdb ids into a tree split at each slash, so Pacific/Niue becomes a Pacific node
 * with a Niue child under a root that has no id. Each node keeps the remaining ids beneath it and
 * only turns them into child nodes when Children is first read. Nodes resolve a NodaTime zone from
 * their full id where tzdb knows it; the offset, display and interval-name helpers fall back to
 * null or 0 otherwise. Static lookups build a fresh tree and search it by id or coordinates.
 */
using GeoTimeZone;
using NodaTime;
using NodaTime.TimeZones;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace DraveTor.Geometrics {
  /// <summary>
  /// https://unix.stackexchange.com/questions/39278/how-does-windows-handle-time-zone-abbreviations
  /// https://www.timeanddate.com/time/zones/
  /// https://stackoverflow.com/questions/17754315/c-sharp-local-timezone-from-dotnettimezone
  /// </summary>
  public class TimeZoneTree {
    public List<TimeZoneTree> Children {
      // Every read goes through LoadChildren, which builds the list once and hands back the same
      // list afterwards.
      get { return LoadChildren(); }
    }
    private readonly IEnumerable<string> _childrenData;
    private static TimeZoneTree _default;
    private Stopwatch _lastTimeZoneOffsetUpdated = Stopwatch.StartNew();
    private string _timeZoneDisplay;
    private string _ianaTimeZoneDisplay;
    private NodaTime.DateTimeZone _nodaTimeZone;
    private Offset? _timeZoneOffset;
    private List<TimeZoneTree> _loadedChildren;

    protected static IDateTimeZoneProvider DefaultDateTimeProvider {
      get { return NodaTime.DateTimeZoneProviders.Tzdb; }
    }

    public static TimeZoneTree Default {
      get {
        if (_default == null) {
          // Cached after the first successful search. If the system id matches no node, it stays
          // null and the search runs again on later reads.
          _default = FindTimeZone(DefaultDateTimeProvider.GetSystemDefault().Id);
        }
        return _default;
      }
    }

    public TimeZoneTree Parent { get; set; }

    /// <summary>
    /// The nearest ancestor that is the root node
    /// </summary>
    public TimeZoneTree RootParent {
      get {
        // Starts at Parent, so the root itself yields null and any other node yields the root
        // above it.
        var result = Parent;
        while (result != null && !result.IsRoot) {
          result = result.Parent;
        }
        return result;
      }
    }

    /// <summary>
    /// The ancestor directly below the root,
    /// e.g. Pacific for Pacific/Niue
    /// </summary>
    public TimeZoneTree TopMostParent {
      get {
        // Climbs while the parent is not the root, so the root and its direct children return
        // themselves.
        var tmpTimeZoneLookup = this;
        while (tmpTimeZoneLookup != null && tmpTimeZoneLookup.Parent != null && !tmpTimeZoneLookup.Parent.IsRoot) {
          tmpTimeZoneLookup = tmpTimeZoneLookup.Parent;
        }
        return tmpTimeZoneLookup;
      }
    }
    public int LevelDepth { get; private set; }

    /// <summary>
    /// True for the top node, which has no time zone id
    /// </summary>
    public bool IsRoot { get { return string.IsNullOrEmpty(TimeZoneId); } }

    /// <summary>
    /// Africa
    /// Asia
    /// Atlantic
    /// Australia
    /// Europe
    /// Indian
    /// Pacific
    /// </summary>
    public bool HasChildren { get { return Children.Any(); } }

    /// <summary>
    /// The last part of the id,
    /// e.g. Niue for Pacific/Niue
    /// </summary>
    public string TimeZoneId { get; private set; }

    /// <summary>
    /// The full IANA id,
    /// e.g. Pacific/Niue
    /// </summary>
    public string IanaTimeZone { get; private set; }

    private NodaTime.DateTimeZone NodaTimeZone {
      get {
        if (_nodaTimeZone == null) {
          // When IanaTimeZone is not a tzdb id, for instance a prefix node that only groups other
          // ids, GetZoneOrNull returns null. That node then has no offset, no display suffix and
          // no interval name.
          _nodaTimeZone = DateTimeZoneProviders.Tzdb.GetZoneOrNull(IanaTimeZone);
        }
        return _nodaTimeZone;
      }
    }

    public Offset? CurrentTimeZoneOffset {
      get {
        if (NodaTimeZone != null) {
          // Refreshed on first read and after more than Constants.ONE_HOUR_IN_MILLISECONDS since
          // the last refresh. It stays null when the zone is unknown.
          if (!_timeZoneOffset.HasValue || _lastTimeZoneOffsetUpdated.ElapsedMilliseconds > Constants.ONE_HOUR_IN_MILLISECONDS) {

            var now = SystemClock.Instance.GetCurrentInstant();
            var localTzNow = now.InZone(NodaTimeZone);

            _timeZoneOffset = localTzNow.Offset;

            _lastTimeZoneOffsetUpdated.Restart();
          }
        }

        return _timeZoneOffset;
      }
    }

    public string TimeZoneDisplay {
      get {
        // The root keeps a null display. Other nodes build it once, adding the offset suffix only
        // when one is known.
        if (!IsRoot && string.IsNullOrEmpty(_timeZoneDisplay)) {
          _timeZoneDisplay = TimeZoneId.Replace("_", " ");
          if (CurrentTimeZoneOffset != null) {
            _timeZoneDisplay = _timeZoneDisplay + " (" + CurrentTimeZoneOffset.Value.ToString("m", CultureInfo.InvariantCulture) + ")";
          }
        }
        return _timeZoneDisplay;
      }
    }

    /// <summary>
    /// IANA id followed by the current offset, where the zone is known
    /// </summary>
    public string IanaTimeZoneDisplay {
      get {
        if (!IsRoot && string.IsNullOrEmpty(_ianaTimeZoneDisplay)) {
          _ianaTimeZoneDisplay = IanaTimeZone.Replace("_", " ");
          if (CurrentTimeZoneOffset != null) {
            _ianaTimeZoneDisplay = _ianaTimeZoneDisplay + " (" + CurrentTimeZoneOffset.Value.ToString("m", CultureInfo.InvariantCulture) + ")";
          }
        }
        return _ianaTimeZoneDisplay;
      }
    }

    private TimeZoneTree(int LevelDepth, TimeZoneTree Parent, string TimeZoneId, string IanaTimeZone, IEnumerable<string> TimeZoneIds) {
      this.LevelDepth = LevelDepth;
      this.Parent = Parent;
      this.TimeZoneId = TimeZoneId;
      this.IanaTimeZone = IanaTimeZone;
      this._childrenData = TimeZoneIds;
    }

    /// <summary>
    /// Each read creates a new root with no children loaded, so every static lookup builds and
    /// walks its own tree.
    /// </summary>
    public static TimeZoneTree Instance { get { return new TimeZoneTree(0, null, null, null, DefaultDateTimeProvider.Ids); } }

    /// <remarks>
    /// Lazyload, somewhere within the Getter.
    /// </remarks>
    private List<TimeZoneTree> LoadChildren() {
      // The first call caches the list, even when it is empty, so the splitting below runs at most
      // once per node.
      if (_loadedChildren != null) { return _loadedChildren; }
      _loadedChildren = new List<TimeZoneTree>();

      if (this._childrenData != null && this._childrenData.Any()) {
        // First path parts become children. For example, root data Pacific/Niue,
        // America/Argentina/Cordoba and UTC gives Pacific, America and UTC, and empty parts are
        // dropped, so no child ever has an empty id.
        var sharedRoots = this._childrenData.Select(keyValue => keyValue.Split('/').First()).Distinct().Where(item => !string.IsNullOrEmpty(item)).ToArray();
        foreach (var childTimeZoneId in sharedRoots) {
          // Each child keeps the rest of the ids under its prefix, so America gets
          // Argentina/Cordoba. UTC has no ids starting with 'UTC/' and becomes a leaf.
          var childTimeZones = this._childrenData.Where(item => item.StartsWith(childTimeZoneId + "/")).Select(keyValue => keyValue.Substring(childTimeZoneId.Length).TrimStart('/')).ToArray();
          // Joining the root's null id gives '/Pacific'. Deeper nodes get full paths such as
          // 'America/Argentina'.
          var childIanaTimeZone = this.IanaTimeZone + "/" + childTimeZoneId;
          //The root parent would have no parent IANA timezone
          childIanaTimeZone = childIanaTimeZone.TrimStart('/');
          // Depth is 0 at the root, so America/Argentina/Cordoba sits at depth 3.
          var newLevelDepth = this.LevelDepth + 1;
          _loadedChildren.Add(new TimeZoneTree(newLevelDepth, this, childTimeZoneId, childIanaTimeZone, childTimeZones));
        }
      }
      return _loadedChildren;
    }


    public int GetOffset(DateTime UtcDateTime) {
      var result = 0;
      if (NodaTimeZone != null) {
        var instance = Instant.FromUtc(UtcDateTime.Year, UtcDateTime.Month, UtcDateTime.Day, UtcDateTime.Hour, UtcDateTime.Minute, UtcDateTime.Second);
        // Converts the offset to whole minutes, and gives 0 for nodes without a tzdb zone.
        result = NodaTimeZone.GetUtcOffset(instance).Milliseconds / 1000 / 60;
      }
      return result;
    }

    public string OffsetDisplay { get { return CurrentTimeZoneOffset.Value.ToString("m", CultureInfo.InvariantCulture); } }

    public string WindowsTimeZone { get { return GetWindowsTimeZone(DateTime.UtcNow); } }

    public string GetWindowsTimeZone(DateTime UtcDateTime) {
      // Stays null for nodes without a tzdb zone. Otherwise it is the name of the zone interval in
      // effect at that instant.
      string result = null;
      if (NodaTimeZone != null) {
        var instance = Instant.FromUtc(UtcDateTime.Year, UtcDateTime.Month, UtcDateTime.Day, UtcDateTime.Hour, UtcDateTime.Minute, UtcDateTime.Second);
        var timeZone = instance.InZone(NodaTimeZone);

        var zoneInterval = NodaTimeZone.GetZoneInterval(instance);
        result = zoneInterval.Name; // UTC, BST, MDT, etc...
      }
      return result;
    }

    public static TimeZoneTree FindTimeZone(double Latitude, double Longitude) {
      return FindTimeZone(Instance, Latitude, Longitude);
    }

    public static TimeZoneTree FindTimeZone(string IanaTimeZone) {
      return FindTimeZone(Instance, IanaTimeZone);
    }
    public static TimeZoneTree FindTimeZone(TimeZoneTree TimeZoneTree, double Latitude, double Longitude) {
      TimeZoneTree result = null;
      // Resolves the coordinates to an IANA id with GeoTimeZone, then searches the tree. Returns
      // null when no id is found or no node matches.
      var tzResult = TimeZoneLookup.GetTimeZone(Latitude, Longitude);
      if (tzResult != null) {
        var ianaTimeZone = tzResult.Result;
        if (!string.IsNullOrEmpty(ianaTimeZone)) {
          result = FindTimeZone(TimeZoneTree, ianaTimeZone);
        }
      }

      return result;
    }

    public static TimeZoneTree FindTimeZone(TimeZoneTree TimeZoneTree, string IanaTimeZone) {
      TimeZoneTree result = null;
      // The search is depth-first and ordinal, so the case must match exactly, unlike FindChild.
      // The first hit in child order is returned, and every node visited on the way loads its
      // children.
      if (string.Equals(TimeZoneTree.IanaTimeZone, IanaTimeZone)) {
        result = TimeZoneTree;
      } else {
        foreach (var item in TimeZoneTree.Children) {
          result = FindTimeZone(item, IanaTimeZone);
          if (result != null) { break; }
        }
      }
      return result;
    }

    public TimeZoneTree FindChild(string TimeZoneId) {
      // Looks at direct children only, ignoring case.
      return Children.FirstOrDefault(item => item.TimeZoneId.Equals(TimeZoneId, StringComparison.InvariantCultureIgnoreCase));
    }
  }
}
