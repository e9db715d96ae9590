/*
 * Models a named geographic point owned by a user and optionally by a device, and persists it to
 * the GeoName table with change tracking. The point has a description, a type, coordinates and a
 * block name. The setters of Description, Type, Latitude, Longitude and Altitude raise a dirty
 * flag only when the value really changes, and a successful Update, AdminUpdate or Insert clears
 * that flag. Save takes an id from GeoName.GetNextPrivateId before inserting a new record, and
 * makes no database call for a clean existing one. Update writes the editable columns, AdminUpdate
 * also rewrites the owning user and device, and Delete only flags the row as deleted.
 */
using System;

namespace DraveTor.BusinessObjects.Base
{
    /// <summary>
    /// Represents the foundation of the GeoName object.
    /// </summary>
    [Serializable]
    public abstract class GeoNameAbstract
    {
        /// <summary>
        /// Set by the tracked setters and cleared after a successful write; Save reads it through
        /// IsDirty to decide whether an existing record needs an update.
        /// </summary>
        private bool _isDirty;
        private string _description;
        private string _type;
        private double _latitude;
        private double _longitude;
        private double _altitude;

        public bool IsDirty
        {
            get => _isDirty;

            // Assigning directly lets callers force a write (true) or discard pending changes
            // (false) without changing any value.
            set
            {
                _isDirty = value;
            }
        }

        /// <summary>
        /// Zero means not stored yet; Save relies on this to choose between allocating an id and
        /// updating.
        /// </summary>
        public bool IsNew => GeoNameId == 0;

        public string Description
        {
            get => _description;
            set
            {
                if (_description != value)
                {
                    _description = value;
                    _isDirty = true;
                }
            }
        }
        public string Type
        {
            get => _type;
            set
            {
                if (_type != value)
                {
                    _type = value;
                    _isDirty = true;
                }
            }
        }

        public double Latitude
        {
            get => _latitude;
            set
            {
                // Plain double comparison: setting the same coordinate again leaves the flag
                // alone, while NaN never equals itself, so assigning NaN marks the object dirty
                // every time.
                if (_latitude != value)
                {
                    _latitude = value;
                    _isDirty = true;
                }
            }
        }

        public double Longitude
        {
            get => _longitude;
            set
            {
                if (_longitude != value)
                {
                    _longitude = value;
                    _isDirty = true;
                }
            }
        }

        public double Altitude
        {
            get => _altitude;
            set
            {
                if (_altitude != value)
                {
                    _altitude = value;
                    _isDirty = true;
                }
            }
        }

        /// <summary>
        /// GeoNameId, UserId, BlockName, DeviceId and IsDeleted are plain properties. Changing only
        /// these does not mark the object dirty, so Save on an existing record will not write them
        /// unless IsDirty is set or a tracked property also changed.
        /// </summary>
        public int GeoNameId { get; set; }
        public int UserId { get; set; }
        public string BlockName { get; set; }
        /// <summary>
        /// Nullable so a geo name can exist without a device; Insert and AdminUpdate pass null as
        /// the parameter value in that case.
        /// </summary>
        public int? DeviceId { get; set; }
        public bool IsDeleted { get; set; }

        #region --  Methods to do CLR Operations on the type  --

        public GeoNameAbstract()
        { }

        /// <summary>
        /// The int DeviceId is widened to int?, so records built this way always carry a device.
        /// </summary>
        public GeoNameAbstract(int UserId, int DeviceId)
        {
            this.UserId = UserId;
            this.DeviceId = DeviceId;
        }

        /// <summary>
        /// Updates the geo name in the system
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            // A GeoNameId of int.MinValue short-circuits: the method reports success without
            // touching the database or the dirty flag.
            if (GeoNameId == int.MinValue)
            {
                return true;
            }

            // UserId and DeviceId are not in the SET list; AdminUpdate is the variant that
            // rewrites them.
            var result = DataHandler.CallSqlText("UPDATE GeoName " +
                                                    "SET Description = @Description, " +
                                                    "    Type = @Type, " +
                                                    "    Longitude = @Longitude, " +
                                                    "    Latitude = @Latitude, " +
                                                    "    BlockName = @BlockName, " +
                                                    "    Altitude = @Altitude, " +
                                                    "    IsDeleted = @IsDeleted " +
                                                    "WHERE GeoNameId = @GeoNameId", new System.Collections.Generic.Dictionary<string, object> {
                                                                                                                { "@GeoNameId", GeoNameId },
                                                                                                                { "@Description", Description },
                                                                                                                { "@Type", Type },
                                                                                                                { "@Longitude", Longitude },
                                                                                                                { "@Latitude", Latitude },
                                                                                                                { "@BlockName", BlockName },
                                                                                                                { "@Altitude", Altitude },
                                                                                                                { "@IsDeleted", IsDeleted }
                                                                                                            });
            // The dirty flag is cleared only on success, so a failed write leaves the changes
            // pending for the next Save.
            if (result)
            {
                _isDirty = false;
            }
            return result;
        }

        /// <summary>
        /// This method checks if the object is new and then does and insert or otherwise it will re-run the update
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // The insert statement writes GeoNameId explicitly, so the id has to be allocated
            // before Insert runs.
            if (IsNew)
            {
                GeoNameId = GeoName.GetNextPrivateId();
                if (Insert())
                {
                    return true;
                }
                // On failure the id goes back to 0, so IsNew stays true and a later Save allocates
                // a fresh id instead of updating a row that was never written.
                GeoNameId = 0;
                return false;
            }

            // For a stored record, a clean object returns true with no database call, while a
            // dirty one runs Update and returns its result. Example: load a record, set Latitude
            // to its current value, and Save makes no call.
            return !IsDirty || Update();
        }

        /// <summary>
        /// This will do an update that can include the deviceid and the userid.  This is usually not varied from
        /// but just used in an administrative mode.  Update will typically only set the DeviceId, Type etc.
        /// </summary>
        /// <returns></returns>
        public bool AdminUpdate()
        {
            if (GeoNameId == int.MinValue)
            {
                return true;
            }

            // Same as Update plus UserId and DeviceId, so this call can move the record to another
            // owner or device.
            var result = DataHandler.CallSqlText("UPDATE GeoName " +
                                                    "SET Description = @Description, " +
                                                    "    UserId = @UserId, " +
                                                    "    DeviceId = @DeviceId, " +
                                                    "    Type = @Type, " +
                                                    "    Longitude = @Longitude, " +
                                                    "    Latitude = @Latitude, " +
                                                    "    BlockName = @BlockName, " +
                                                    "    Altitude = @Altitude, " +
                                                    "    IsDeleted = @IsDeleted " +
                                                    "WHERE GeoNameId = @GeoNameId", new System.Collections.Generic.Dictionary<string, object> {
                                                                                                                    { "@GeoNameId", GeoNameId },
                                                                                                                    { "@Description", Description },
                                                                                                                    { "@UserId", UserId },
                                                                                                                    { "@DeviceId", DeviceId.HasValue ? DeviceId : null },
                                                                                                                    { "@Type", Type },
                                                                                                                    { "@Longitude", Longitude },
                                                                                                                    { "@Latitude", Latitude },
                                                                                                                    { "@BlockName", BlockName },
                                                                                                                    { "@Altitude", Altitude },
                                                                                                                    { "@IsDeleted", IsDeleted }
                                                                                                                });
            if (result)
            {
                _isDirty = false;
            }
            return result;
        }

        /// <summary>
        /// Inserts a new geo name
        /// </summary>
        /// <returns></returns>
        public bool Insert()
        {
            // Same int.MinValue short-circuit as Update; Insert then reports success and leaves
            // the id and dirty flag as they are.
            if (GeoNameId == int.MinValue)
            {
                return true;
            }

            // The row is inserted with the caller-supplied GeoNameId, and the trailing SELECT
            // last_insert_rowid() returns the row id SQLite recorded for it.
            var result = DataHandler.CallSqlScalar("INSERT INTO GeoName (GeoNameId, UserId, DeviceId, Description, Type, Longitude, " +
                                                   "                     Latitude, BlockName, Altitude, IsDeleted) " +
                                                   "VALUES (@GeoNameId, @UserId, @DeviceId, @Description, @Type, @Longitude, @Latitude, " +
                                                   "        @BlockName, @Altitude, @IsDeleted); " +
                                                   "SELECT last_insert_rowid()", new System.Collections.Generic.Dictionary<string, object> {
                                                                                                            { "@GeoNameId", GeoNameId },
                                                                                                            { "@UserId", UserId },
                                                                                                            { "@DeviceId", DeviceId.HasValue ? DeviceId : null },
                                                                                                            { "@Description", Description },
                                                                                                            { "@Type", Type },
                                                                                                            { "@Longitude", Longitude },
                                                                                                            { "@Latitude", Latitude },
                                                                                                            { "@BlockName", BlockName },
                                                                                                            { "@Altitude", Altitude },
                                                                                                            { "@IsDeleted", IsDeleted }
                                                                                                        });
            // A null scalar means no id was returned; the method returns false, and Save then
            // restores the id to 0.
            if (result != null)
            {
                // Unboxed to long first because SQLite yields 64-bit row ids. The id is then
                // replaced by that value and the pending changes count as written.
                GeoNameId = (int)(long)result;
                _isDirty = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Marks the geo name as deleted.
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            // The parameter is named @TagId but is bound to GeoNameId; the row is kept and only
            // flagged as deleted.
            var result = DataHandler.CallSqlText("UPDATE GeoName " +
                                            "SET IsDeleted = 1 " +
                                            "WHERE GeoNameId = @TagId", new System.Collections.Generic.Dictionary<string, object> {
                                                                                                            { "@TagId", GeoNameId }
                                                                                                        });
            // The in-memory IsDeleted follows the database only on success, and the dirty flag is
            // not touched.
            if (result)
            {
                IsDeleted = true;
            }
            return result;
        }
        #endregion
    }
}
