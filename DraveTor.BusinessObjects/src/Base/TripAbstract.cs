/*
 * Maps one row of the SQLite Trip table onto an object that tracks its own unsaved changes. Every
 * change-detecting setter stores the new value only when it differs and then raises a shared dirty
 * flag; the date and time-zone setters also call OnChronologyChanged. Save picks Insert for a trip
 * whose TripId is still 0 and Update otherwise, and a successful insert or update clears the flag.
 * The WKB blob in GeoData is kept apart from the other columns: it is loaded lazily by TripId,
 * written by Insert and UpdateGeoDataAdmin, and left out of both Update and AdminUpdate.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Xml.Serialization;
using DraveTor.Geometrics;
using Newtonsoft.Json;

namespace DraveTor.BusinessObjects.Base
{
    /// <summary>
    /// Represents a trip instance.
    /// </summary>
    [Serializable]
    public abstract class TripAbstract: BaseEntity
    {

        #region FIELDS // -------------------------------------------------------------------------

        /// <summary>
        /// Backing fields for the properties below. Each setter compares the incoming value with
        /// its field and sets _isDirty only on a real change, so assigning a value the trip already
        /// holds leaves a clean trip clean.
        /// </summary>
        private bool _isDirty;
        private int _startTagId;
        private int _endTagId;
        private string _startDescription;
        private string _endDescription;
        private int _tripTypeId;
        private int _startTagState;
        private int _endTagState;
        private string _tripType;
        /// <summary>
        /// Both dates start from the shared Constants.MIN_DATE value rather than DateTime's
        /// default; the first real assignment differs from it, marks the trip dirty and fires
        /// OnChronologyChanged.
        /// </summary>
        private DateTime _startDate = Constants.MIN_DATE;
        private DateTime _endDate = Constants.MIN_DATE;
        private float _distance;
        private int _duration;
        /// <summary>
        /// Null means the blob has not been loaded yet, and the GeoData getter fetches it by
        /// TripId. An empty array is not null, so it is returned as is without another query.
        /// </summary>
        private byte[] _tripData;
        private string _tripReason;
        private bool _isDeleted;
        private bool _hasTripData;
        private double? _startLatitude;
        private double? _startLongitude;
        private double? _endLatitude;
        private double? _endLongitude;
        private string _startTimeZoneId;
        private string _endTimeZoneId;
        private bool _isAutoMarked;
        private bool _isInvalid;
        private int _poiCount;

        #endregion

        #region PROPERTIES // -------------------------------------------------------------------------

        /// <summary>
        /// The primary key.
        /// </summary>
        public int TripId { get; set; }

        /// <summary>
        /// The user which the trip belongs to.
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// The device the trip belongs to.
        /// </summary>
        public int DeviceId { get; set; }

        /// <summary>
        /// When set to true, indicates that the object has to be saved.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [XmlIgnore]
        [AutoDataPersistOff]
        public bool IsDirty
        {
            // Plain access with no side effects. Insert, Update and AdminUpdate reset the field on
            // success; setting it to true by hand only marks the trip as needing a save.
            get { return _isDirty; }
            set { _isDirty = value; }
        }

        /// <summary>
        /// A description of the start of the trip.
        /// </summary>
        public string StartDescription
        {
            get { return _startDescription; }
            set
            {
                // String != compares values, not references, and treats null and "" as different.
                // Changing null to "" therefore still marks the trip dirty.
                if (_startDescription != value)
                {
                    _isDirty = true;
                    _startDescription = value;
                }
            }
        }

        /// <summary>
        /// A foreign key to a table holding POIs.
        /// </summary>
        public int StartTagId
        {
            get { return _startTagId; }
            set
            {
                if (_startTagId != value)
                {
                    _isDirty = true;
                    _startTagId = value;
                }
            }
        }

        /// <summary>
        /// A description of the end of the trip.
        /// </summary>
        public string EndDescription
        {
            get { return _endDescription; }
            set
            {
                if (_endDescription != value)
                {
                    _isDirty = true;
                    _endDescription = value;
                }
            }
        }

        /// <summary>
        /// A foreign key to a table holding POIs.
        /// </summary>
        public int EndTagId
        {
            get { return _endTagId; }
            set
            {
                if (_endTagId != value)
                {
                    _isDirty = true;
                    _endTagId = value;
                }
            }
        }

        /// <summary>
        /// The start date of the trip.
        /// </summary>
        public DateTime StartDate
        {
            get { return _startDate; }
            set
            {
                // DateTime equality compares ticks only and ignores Kind. The second test makes a
                // Local value replaced by a Utc value with the same ticks count as a change, so
                // the new Kind is stored and reported.
                if (_startDate != value || _startDate.Kind != value.Kind)
                {
                    _isDirty = true;
                    _startDate = value;
                    // Called only after the new value is stored, so anything that reads StartDate
                    // during the notification sees the updated date.
                    OnChronologyChanged();
                }
            }
        }

        /// <summary>
        /// The end date of the trip.
        /// </summary>
        public DateTime EndDate
        {
            get { return _endDate; }
            set
            {
                if (_endDate != value || _endDate.Kind != value.Kind)
                {
                    _isDirty = true;
                    _endDate = value;
                    // Same pattern as StartDate: a change in ticks or Kind stores the value, marks
                    // the trip dirty and then notifies.
                    OnChronologyChanged();
                }
            }
        }

        /// <summary>
        /// The identifier of a trip type that this trip is similar to. A trip type identifies the purpose of a trip (work-related, vacation, social, etc...).
        /// </summary>
        public int TripTypeId
        {
            get { return _tripTypeId; }
            set
            {
                if (_tripTypeId != value)
                {
                    _isDirty = true;
                    _tripTypeId = value;
                }
            }
        }

        /// <summary>
        /// Indicates this trip's trip type.
        /// </summary>
        public string TripType
        {
            get { return _tripType; }
            set
            {
                if (_tripType != value)
                {
                    _isDirty = true;
                    _tripType = value;
                }
            }
        }

        /// <summary>
        /// The trip's total distance. This value is always expressed in meters regardless of the chosen distance unit.
        /// </summary>
        public float Distance
        {
            get { return _distance; }
            set
            {
                // Exact float comparison: any bit-level difference, even a rounding artefact from
                // a recalculated distance, counts as a change and marks the trip dirty.
                if (_distance != value)
                {
                    _isDirty = true;
                    _distance = value;
                }
            }
        }

        /// <summary>
        /// The trip duration defined in minutes.
        /// </summary>
        public int Duration
        {
            get { return _duration; }
            set
            {
                if (_duration != value)
                {
                    _isDirty = true;
                    _duration = value;
                }
            }
        }

        /// <summary>
        /// Get or set to indicate whether trip data exists and need be populated. 
        /// </summary>
        public bool HasTripData
        {
            get { return _hasTripData; }
            set
            {
                if (_hasTripData != value)
                {
                    _isDirty = true;
                    _hasTripData = value;
                }
            }
        }

        /// <summary>
        /// Holds the trip data as WKB.
        /// </summary>
        public byte[] GeoData
        {
            // Lazy load: the first read with no data in memory queries the database by the current
            // TripId. A trip that has not been inserted still has TripId 0 and queries with that
            // id. Whatever comes back is cached, unless it is null, in which case the next read
            // queries again.
            get { if (_tripData == null) _tripData = GetTripData(TripId);
                return _tripData; }
            set
            {
                // Arrays are compared by reference. A new array with identical bytes counts as a
                // change, but bytes edited inside the same array do not and leave the trip clean.
                if (_tripData != value) {
                    _isDirty = true;
                    _tripData = value;
                }
                // Runs on every assignment, even when the reference is unchanged. It goes through
                // the HasTripData property, which can mark the trip dirty on its own: assigning an
                // empty array gives false, and any non-empty array gives true.
                HasTripData = (_tripData != null && _tripData.Length > 0);
            }
        }

        /// <summary>
        /// Used instead of StartDescription and EndDescription. Contains time-based text.
        /// </summary>
        public string TripReason
        {
            get { return _tripReason; }
            set
            {
                if (_tripReason != value)
                {
                    _isDirty = true;
                    _tripReason = value;
                }
            }
        }

        /// <summary>
        /// Indicates whether a trip instance has been deleted from the database.
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
            set
            {
                if (_isDeleted != value)
                {
                    _isDirty = true;
                    _isDeleted = value;
                }
            }
        }

        /// <summary>
        /// User given start latitude.
        /// </summary>
        public double? StartLatitude
        {
            get { return _startLatitude; }
            set
            {
                // Nullable comparison: null versus null is equal, and null versus a number is
                // unequal. Clearing a coordinate that was set therefore marks the trip dirty.
                if (_startLatitude != value)
                {
                    _isDirty = true;
                    _startLatitude = value;
                }
            }
        }

        /// <summary>
        /// User given start longitude.
        /// </summary>
        public double? StartLongitude
        {
            get { return _startLongitude; }
            set
            {
                if (_startLongitude != value)
                {
                    _isDirty = true;
                    _startLongitude = value;
                }
            }
        }

        /// <summary>
        /// User given end latitude.
        /// </summary>
        public double? EndLatitude
        {
            get { return _endLatitude; }
            set
            {
                if (_endLatitude != value)
                {
                    _isDirty = true;
                    _endLatitude = value;
                }
            }
        }

        /// <summary>
        /// User given end longitude.
        /// </summary>
        public double? EndLongitude
        {
            get { return _endLongitude; }
            set
            {
                if (_endLongitude != value)
                {
                    _isDirty = true;
                    _endLongitude = value;
                }
            }
        }

        /// <summary>
        /// The device's time zone identifier.
        /// </summary>
        public string StartTimeZoneId
        {
            get { return _startTimeZoneId; }
            set
            {
                if (_startTimeZoneId != value)
                {
                    _isDirty = true;
                    _startTimeZoneId = value;
                    // A time-zone change also counts as a chronology change, so the notification
                    // fires exactly as it does for StartDate and EndDate.
                    OnChronologyChanged();
                }
            }
        }

        /// <summary>
        /// The device's time zone identifier.
        /// </summary>
        public string EndTimeZoneId
        {
            get { return _endTimeZoneId; }
            set
            {
                if (_endTimeZoneId != value)
                {
                    _isDirty = true;
                    _endTimeZoneId = value;
                    // Mirrors StartTimeZoneId: the value is stored and the trip marked dirty
                    // before OnChronologyChanged is called.
                    OnChronologyChanged();
                }
            }
        }

        /// <summary>
        /// Current User setting, indicating whether a trip is going to be included in Stats
        /// </summary>
        public bool IsInvalid
        {
            get {return _isInvalid;}
            set {
                    if (_isInvalid != value)
                    {
                        _isDirty = true;
                        _isInvalid = value;
                    }
                }
        }

        /// <summary>
        /// Indicates whether the trip was marked as a work trip/vacation trip/business trip/etc, automatically during import or manually by the user.
        /// </summary>
        public bool IsAutoMarked
        {
            get { return _isAutoMarked; }
            set
            {
                if (_isAutoMarked != value)
                {
                    _isAutoMarked = value;
                    _isDirty = true;
                }
            }
        }

        /// <summary>
        /// Indicates whether the start tag is personal/unpinned/registered or vehicle service tag.
        /// </summary>
        public int StartTagState
        {
            get
            {
                return _startTagState;
            }
            set
            {
                if (_startTagState != value)
                {
                    _isDirty = true;
                    _startTagState = value;
                }
            }
        }

        /// <summary>
        /// Indicates whether the end tag is personal/unpinned/registered or vehicle service tag.
        /// </summary>
        public int EndTagState
        {
            get
            {
                return _endTagState;
            }
            set
            {
                if (_endTagState != value)
                {
                    _isDirty = true;
                    _endTagState = value;
                }
            }
        }

        /// <summary>
        /// The number of POI within the trip.
        /// </summary>
        public int PoiCount
        {
            get
            {
                return _poiCount;
            }
            set
            {
                if (_poiCount != value)
                {
                    _isDirty = true;
                    _poiCount = value;
                }
            }
        }

        #endregion

        #region CONSTRUCTORS // -------------------------------------------------------------------------

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public TripAbstract()
        {
        }

        /// <summary>
        /// Parametrized constructor.
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="DeviceId"></param>
        public TripAbstract(int UserId, int DeviceId)
        {
            // UserId and DeviceId are auto-properties with no change tracking, so this constructor
            // leaves _isDirty false. The parameters shadow the property names, which is why this.
            // is needed.
            this.UserId = UserId;
            this.DeviceId = DeviceId;
        }

        #endregion

        #region METHODS // -------------------------------------------------------------------------

        /// <summary>
        /// Performs DB update.
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // TripId 0 marks a trip that has never been stored. A successful Insert assigns the
            // new row id, so a second Save on the same object goes to Update.
            return TripId == 0 ? Insert() : Update();
        }

        public static byte[] GetTripData(int TripId, SQLiteConnection Connection)
        {
            // Same query as the overload below, but run on the connection the caller supplies. The
            // caller can then use a connection it already has open instead of whatever DataHandler
            // picks by itself.
            object tripData = DataHandler.CallSqlScalar(@"SELECT TripData FROM Trip WHERE TripId = @TripId",

                new Dictionary<string, object>
                  {
                      {"@TripId", TripId}
                  }, Connection);

            // A direct cast: a null result passes through as null, but any scalar that is not a
            // byte array throws InvalidCastException here.
            return (byte[])tripData;
        }

        public static byte[] GetTripData(int TripId)
        {
            // Used by the GeoData getter. No connection is passed, so DataHandler chooses the
            // connection.
            object tripData = DataHandler.CallSqlScalar(@"SELECT TripData FROM Trip WHERE TripId = @TripId",

                new Dictionary<string, object>
                  {
                      {"@TripId", TripId}
                  });

            return (byte[])tripData;
        }

        /// <summary>
        /// Performs an UPDATE statement on the table Trip.
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            // UserId, DeviceId, TripData and HasTripData are not in the SET list, so an ordinary
            // update cannot move a trip to another user or device or touch its blob. Each
            // placeholder has a same-named dictionary entry, and the dictionary order does not
            // follow the SQL order. The row is written whether or not the trip is dirty.
            var success = DataHandler.CallSqlText("UPDATE [Trip] SET " +
                                                        "[StartDate] = @StartDate," +
                                                        "[StartTimeZoneId] = @StartTimeZoneId," +
                                                        "[EndDate] = @EndDate," +
                                                        "[EndTimeZoneId] = @EndTimeZoneId," +
                                                        "[StartDescription] = @StartDescription," +
                                                        "[EndDescription] = @EndDescription," +
                                                        "[TripTypeId] = @TripTypeId," +
                                                        "[TripType] = @TripType," +
                                                        "[Distance] = @Distance," +
                                                        "[Duration] = @Duration," +
                                                        "[TripReason] = @TripReason," +
                                                        "[IsDeleted] = @IsDeleted," +
                                                        "[StartTagId] = @StartTagId," +
                                                        "[EndTagId] = @EndTagId," +
                                                        "[StartLatitude] = @StartLatitude," +
                                                        "[StartLongitude] = @StartLongitude," +
                                                        "[EndLatitude] = @EndLatitude," +
                                                        "[EndLongitude] = @EndLongitude," +
                                                        "[StartTagState] = @StartTagState," +
                                                        "[EndTagState] = @EndTagState," +
                                                        "[IsInvalid] = @IsInvalid," +
                                                        "[IsAutoMarked] = @IsAutoMarked," +
                                                        "[PoiCount] = @PoiCount" +
                                                    " WHERE [TripId] = @TripId",

            new Dictionary<string, object>
                {
                    { "@StartDate",StartDate},
                    { "@EndDate",EndDate},
                    { "@StartDescription",StartDescription},
                    { "@StartTagId",StartTagId},
                    { "@EndDescription",EndDescription},
                    { "@EndTagId",EndTagId},
                    { "@TripTypeId",TripTypeId},
                    { "@TripType",TripType},
                    { "@Distance",Distance},
                    { "@Duration",Duration},
                    { "@TripReason", TripReason},
                    { "@IsDeleted", IsDeleted},
                    { "@StartLatitude", StartLatitude},
                    { "@StartLongitude", StartLongitude},
                    { "@EndLatitude", EndLatitude},
                    { "@EndLongitude", EndLongitude},
                    { "@StartTimeZoneId", StartTimeZoneId},
                    { "@EndTimeZoneId", EndTimeZoneId},
                    { "@StartTagState", StartTagState},
                    { "@EndTagState", EndTagState},
                    { "@IsInvalid", IsInvalid},
                    { "@IsAutoMarked", IsAutoMarked},
                    { "@TripId", TripId},
                    { "@PoiCount", PoiCount}
                });

            // The dirty flag is cleared only when the statement succeeds. After a failure the trip
            // stays marked, and a later Save tries again.
            if (success) _isDirty = false;
            return success;
        }

        /// <summary>
        /// Performs an administrative type of UPDATE statement on the table Trip.
        /// </summary>
        /// <returns></returns>
        public bool AdminUpdate()
        {
            // Differs from Update only by also writing DeviceId and UserId, which lets a trip be
            // reassigned. Like Update it leaves TripData and HasTripData unchanged.
            var success = DataHandler.CallSqlText("UPDATE [Trip] SET " +
                                                        "[StartDate] = @StartDate," +
                                                        "[EndDate] = @EndDate," +
                                                        "[StartDescription] = @StartDescription," +
                                                        "[StartTagId] = @StartTagId," +
                                                        "[EndDescription] = @EndDescription," +
                                                        "[EndTagId]= @EndTagId," +
                                                        "[TripTypeId] = @TripTypeId," +
                                                        "[DeviceId] = @DeviceId," +
                                                        "[UserId] = @UserId," +
                                                        "[TripType] = @TripType," +
                                                        "[Distance] = @Distance," +
                                                        "[Duration] = @Duration," +
                                                        "[TripReason] = @TripReason," +
                                                        "[IsDeleted] = @IsDeleted," +
                                                        "[StartLatitude] = @StartLatitude," +
                                                        "[StartLongitude] = @StartLongitude," +
                                                        "[EndLatitude] = @EndLatitude," +
                                                        "[EndLongitude] = @EndLongitude," +
                                                        "[StartTimeZoneId] = @StartTimeZoneId," +
                                                        "[EndTimeZoneId] = @EndTimeZoneId," +
                                                        "[StartTagState] = @StartTagState," +
                                                        "[EndTagState] = @EndTagState," +
                                                        "[IsInvalid] = @IsInvalid," +
                                                        "[IsAutoMarked] = @IsAutoMarked," +
                                                        "[PoiCount] = @PoiCount" +
                                                    " WHERE [TripId] = @TripId",

            new Dictionary<string, object>
                {
                    { "@StartDate",StartDate},
                    { "@EndDate",EndDate},
                    { "@StartDescription",StartDescription},
                    { "@StartTagId",StartTagId},
                    { "@EndDescription",EndDescription},
                    { "@EndTagId",EndTagId},
                    { "@TripTypeId",TripTypeId},
                    { "@DeviceId",DeviceId},
                    { "@UserId",UserId},
                    { "@TripType",TripType},
                    { "@Distance",Distance},
                    { "@Duration",Duration},
                    { "@TripReason", TripReason},
                    { "@IsDeleted", IsDeleted},
                    { "@StartLatitude", StartLatitude},
                    { "@StartLongitude", StartLongitude},
                    { "@EndLatitude", EndLatitude},
                    { "@EndLongitude", EndLongitude},
                    { "@StartTimeZoneId", StartTimeZoneId},
                    { "@EndTimeZoneId", EndTimeZoneId},
                    { "@StartTagState", StartTagState},
                    { "@EndTagState", EndTagState},
                    { "@IsInvalid", IsInvalid},
                    { "@IsAutoMarked", IsAutoMarked},
                    { "@TripId", TripId},
                    { "@PoiCount", PoiCount}
                });

            // Success clears the dirty flag, the same as in Update.
            if (success) _isDirty = false;
            return success;
        }

        

        /// <summary>
        /// Performs SQL UPDATE statement.
        /// </summary>
        /// <returns></returns>
        public bool UpdateGeoDataAdmin()
        {
            // Reads GeoData through the property, so a blob that is not yet in memory is first
            // loaded from the database and then written back. The dirty flag is not cleared here.
            return UpdateGeoDataAdmin(TripId, GeoData, PoiCount);
        }

        public static bool UpdateGeoDataAdmin(int TripId, byte[] GeoData, int PoiCount)
        {
            // Writes only the blob, its flag and PoiCount. Here HasTripData is true only for more
            // than 18 bytes: an 18-byte blob stores false, and a 19-byte blob stores true.
            return DataHandler.CallSqlText("UPDATE [Trip] SET TripData = @TripData,HasTripData = @HasTripData,PoiCount = @PoiCount WHERE TripId = @TripId", new Dictionary<string, object>
                {
                    {"@TripData", GeoData},
                    {"@HasTripData", GeoData != null && GeoData.Length > 18},
                    {"@PoiCount", PoiCount},
                    {"@TripId", TripId}
                });
        }

        /// <summary>
        /// Performs INSERT statement.s
        /// </summary>
        /// <returns></returns>
        public bool Insert()
        {
            // One command inserts the row and then runs SELECT last_insert_rowid() to return its
            // generated key. GeoData is read twice through the property getter, so when no blob
            // was set the lazy load runs with TripId 0. In this statement HasTripData is true at
            // 18 bytes or more, so an 18-byte blob stores true.
            var result = DataHandler.CallSqlScalar("INSERT INTO [Trip] ([UserId],[DeviceId],[StartDate],[StartTimeZoneId],[EndDate],[EndTimeZoneId],[StartDescription],[EndDescription],[TripTypeId],[TripType],[Distance],[Duration],[TripData],[HasTripData],[TripReason],[IsDeleted],[StartTagId],[EndTagId],[StartLatitude],[StartLongitude],[EndLatitude],[EndLongitude],[StartTagState],[EndTagState],[IsInvalid],[IsAutoMarked],[PoiCount])" +
                                                    " VALUES (@UserId,@DeviceId,@StartDate,@StartTimeZoneId,@EndDate,@EndTimeZoneId,@StartDescription,@EndDescription,@TripTypeId,@TripType,@Distance,@Duration,@TripData,@HasTripData,@TripReason,@IsDeleted,@StartTagId,@EndTagId,@StartLatitude,@StartLongitude,@EndLatitude,@EndLongitude,@StartTagState,@EndTagState,@IsInvalid,@IsAutoMarked,@PoiCount);" +
                                                    "SELECT last_insert_rowid()",

               new Dictionary<string, object>
                  {
                      {"@UserId", UserId},
                      {"@DeviceId", DeviceId},
                      {"@StartDate",StartDate},
                      {"@StartTimeZoneId", StartTimeZoneId},
                      {"@EndDate",EndDate},
                      {"@EndTimeZoneId", EndTimeZoneId},
                      {"@StartDescription",StartDescription},
                      {"@EndDescription",EndDescription},
                      {"@TripTypeId",TripTypeId},
                      {"@TripType",TripType},
                      {"@Distance",Distance},
                      {"@Duration",Duration},
                      {"@TripData", GeoData},
                      {"@HasTripData", GeoData !=null && GeoData.Length >= 18},
                      {"@TripReason", TripReason},
                      {"@IsDeleted", IsDeleted},
                      {"@StartTagId", StartTagId},
                      {"@EndTagId", EndTagId},
                      {"@StartLatitude", StartLatitude},
                      {"@StartLongitude", StartLongitude},
                      {"@EndLatitude", EndLatitude},
                      {"@EndLongitude", EndLongitude},
                      {"@StartTagState", StartTagState},
                      {"@EndTagState", EndTagState},
                      {"@IsInvalid", IsInvalid},
                      {"@IsAutoMarked", IsAutoMarked},
                      {"@PoiCount", PoiCount}
                  });

            // A null scalar is taken as failure: TripId stays 0 and the trip stays dirty, so the
            // next Save calls Insert again.
            if (result != null)
            {
                // The boxed result must be unboxed as Int64 before it is narrowed to int, because
                // unboxing straight to int would throw InvalidCastException.
                TripId = (int)(Int64)result;
                _isDirty = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Marks the trip in the DB with IsDeleted = true.
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            // A soft delete: the row stays in the table and only its IsDeleted column is set to 1,
            // whatever the other fields hold in memory.
            bool success =  DataHandler.CallSqlText("UPDATE Trip SET IsDeleted = 1 WHERE [TripId] = @TripId",
                   new Dictionary<string, object>
                  {
                      {"@TripId", TripId }
                  });

            // Goes through the IsDeleted property, so on success the trip is also marked dirty. A
            // later Save then writes the whole row again, with IsDeleted true.
            if (success) IsDeleted = true;
            return success;
        }

        #endregion
    }
}
