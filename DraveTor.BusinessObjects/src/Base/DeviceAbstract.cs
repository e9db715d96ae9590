/*
 * Persists one device row to the Device table through DataHandler, using parameterized SQL whose
 * parameter names mirror the properties. Save picks Insert while DeviceId is 0. Insert fills
 * DeviceId from SQLite's last_insert_rowid(), so later Save calls go to Update for that same row.
 * Delete clears the device's rows from dependent tables, then the device itself, then the owning
 * user's settings and user row. Two properties normalize their values before they reach the SQL:
 * the registration number is trimmed, and the serial is read back with commas turned into periods.
 */
using System.Collections.Generic;
using DraveTor.BusinessObjects.Manager;
using DraveTor.Utilities;
using System;

namespace DraveTor.BusinessObjects.Base
{
    [Serializable]
    public abstract class DeviceAbstract : BaseEntity
    {
        #region Members
        private string _deviceSerial;
        private string _timeZoneId;
        private string _registrationNumber;
        #endregion

        #region Properties
        public int DeviceId { get; set; }

        public int VehicleUid { get; set; }

        public int UserId { get; set; }

        public string RegistrationDate { get; set; }

        public string RegistrationNumber
        {
            // Trimmed on both set and get, so "  AB12 " is stored and returned as "AB12". Null
            // stays null rather than becoming an empty string.
            get { return _registrationNumber?.Trim(); }
            set { _registrationNumber = value?.Trim(); }
        }

        public string Password { get; set; }

        public string Make { get; set; }

        public string Year { get; set; }

        public float OdometerStart { get; set; }

        public int PurchaseValue { get; set; }

        public bool Closed { get; set; }

        public bool AutoUpdate { get; set; }

        public int LastPointer { get; set; }

        public bool PasswordSaved { get; set; }

        public string TimeZoneId
        {
            get { return _timeZoneId; }
            set
            {
                // String == compares by value, so assigning the same zone id again, or null over
                // null, returns without calling OnChronologyChanged.
                if (_timeZoneId == value)
                    return;

                _timeZoneId = value;
                OnChronologyChanged();
            }
        }
        
        public int HasAgps { get; set; }

        public int AutoAgps { get; set; }

	    public string DeviceSerial
	    {
		    get
		    {
			    // A null serial is replaced by an empty string and kept in the field, so later
			    // reads and the SQL parameters built from this getter never see null.
			    if (_deviceSerial == null)
			    {
					_deviceSerial = "";
			    }

			    // Only the returned copy is altered and the field keeps its commas. For example,
			    // "12,5" is stored as set, but is read, inserted and updated as "12.5".
			    return _deviceSerial.Replace(",", ".");
		    }
			set
			{
				_deviceSerial = value;
			}
	    }

        /// <summary>
        /// New instances start with 1, and both Insert and Update write this value.
        /// </summary>
        public int DistanceUnit { get; set; } = 1;

        #endregion

        #region Constructor
        public DeviceAbstract()
        {
        }

        /// <summary>
        /// Sets only UserId; DeviceId stays 0, so the first Save takes the Insert path.
        /// </summary>
        public DeviceAbstract(int UserId)
        {
            this.UserId = UserId;
        }
        #endregion


        #region Methods
        /// <summary>
        /// Overwrites every listed column of the row matching DeviceId and returns DataHandler's
        /// result. VehicleUid is not in the SET list, so the stored value keeps whatever Insert
        /// wrote.
        /// </summary>
        public bool Update()
        {
            return DataHandler.CallSqlText(@"UPDATE [Device] SET
				[DeviceSerial] = @DeviceSerial,
				[UserId] = @UserId,
				[RegistrationDate] = @RegistrationDate,
				[RegistrationNumber] = @RegistrationNumber,
				[Password] = @Password,
				[Make] = @Make,
				[Year] = @Year,
				[OdometerStart] = @OdometerStart,
				[PurchaseValue] = @PurchaseValue,
				[Closed] = @Closed,
				[AutoUpdate] = @AutoUpdate,
				[LastPointer] = @LastPointer,
				[PasswordSaved] = @PasswordSaved,
                [TimeZoneId] = @TimeZoneId,
				[HasAgps] = @HasAgps,
				[AutoAgps] = @AutoAgps,
				[DistanceUnit] = @DistanceUnit
				WHERE [DeviceId] = @DeviceId",
                new Dictionary<string, object>
                {           
					{"@DeviceSerial", DeviceSerial},
                    {"@UserId", UserId},
                    {"@RegistrationDate", RegistrationDate},
                    {"@RegistrationNumber", RegistrationNumber},
                    {"@Password", Password},
                    {"@Make", Make},
                    {"@Year", Year},
                    {"@OdometerStart", OdometerStart},
                    {"@PurchaseValue", PurchaseValue},
                    {"@Closed", Closed},
                    {"@AutoUpdate", AutoUpdate},
                    {"@LastPointer", LastPointer},
                    {"@PasswordSaved", PasswordSaved},
                    {"@TimeZoneId", TimeZoneId},
                    {"@HasAgps", HasAgps},
                    {"@AutoAGPS", AutoAgps},
                    {"@DistanceUnit", DistanceUnit},
                    {"@DeviceId", DeviceId}
				});
        }

        /// <summary>
        /// Inserts a new row and, in the same batch, selects SQLite's last_insert_rowid() so the
        /// scalar result is the new row's id.
        /// </summary>
        public bool Insert()
        {
            var o = DataHandler.CallSqlScalar(@"INSERT INTO Device (UserId, VehicleUid, DeviceSerial, RegistrationDate, RegistrationNumber, Password, Make, Year, OdometerStart, PurchaseValue, Closed, AutoUpdate, LastPointer, PasswordSaved, TimeZoneId, HasAgps, AutoAgps, DistanceUnit) VALUES (@UserId, @VehicleUid, @DeviceSerial, @RegistrationDate, @RegistrationNumber, @Password, @Make, @Year, @OdometerStart, @PurchaseValue, @Closed, @AutoUpdate, @LastPointer, @PasswordSaved, @TimeZoneId, @HasAgps, @AutoAgps, @DistanceUnit); SELECT last_insert_rowid()",
                new Dictionary<string, object>
				{
                    {"@UserId", UserId},
                    {"@VehicleUid", VehicleUid},
					{"@DeviceSerial", DeviceSerial},
                    {"@RegistrationDate", RegistrationDate},
                    {"@RegistrationNumber", RegistrationNumber},
                    {"@Password", Password},
                    {"@Make", Make},
                    {"@Year", Year},
                    {"@OdometerStart", OdometerStart},
                    {"@PurchaseValue", PurchaseValue},
                    {"@Closed", Closed},
                    {"@AutoUpdate", AutoUpdate},
                    {"@LastPointer", LastPointer},
                    {"@PasswordSaved", PasswordSaved},
                    {"@TimeZoneId", TimeZoneId},
                    {"@HasAgps", HasAgps},
                    {"@AutoAgps", AutoAgps },
                    {"@DistanceUnit", DistanceUnit}
				});

            // A null scalar means no id came back, so DeviceId is left unchanged and the method
            // returns false.
            if (o == null)
                return false;

            // The id arrives boxed as a 64-bit integer, so it must be unboxed to Int64 before
            // narrowing to int; unboxing a boxed long straight to int would throw.
            DeviceId = (int)(Int64)o;

            return true;
        }

        /// <summary>
        /// Removes Trip, Odometer, GeoName, Expenses, Rules and Reminders rows for this DeviceId
        /// before the Device row, then the UserSettings and SystemUser rows for UserId. Each
        /// statement is a separate call, and only the final SystemUser delete decides the returned
        /// value.
        /// </summary>
        public bool Delete()
        {
            DataHandler.CallSqlText("DELETE FROM Trip where [DeviceId] = @DeviceId",
                new Dictionary<string, object>
				{
					{"@DeviceId", DeviceId}
				});

            DataHandler.CallSqlText("DELETE FROM Odometer where [DeviceId] = @DeviceId",
                new Dictionary<string, object>
                {
                    {"@DeviceId", DeviceId}
                });

            DataHandler.CallSqlText("DELETE FROM GeoName where [DeviceId] = @DeviceId",
                new Dictionary<string, object>
                {
                    {"@DeviceId", DeviceId}
                });

            DataHandler.CallSqlText("DELETE FROM Expenses where [DeviceId] = @DeviceId",
                new Dictionary<string, object>
                {
                    {"@DeviceId", DeviceId}
                });

            DataHandler.CallSqlText("DELETE FROM Rules where [DeviceId] = @DeviceId",
                new Dictionary<string, object>
                {
                    {"@DeviceId", DeviceId}
                });

            DataHandler.CallSqlText("DELETE FROM Reminders where [DeviceId] = @DeviceId",
                new Dictionary<string, object>
                {
                    {"@DeviceId", DeviceId}
                });

            DataHandler.CallSqlText("DELETE FROM Device where [DeviceId] = @DeviceId",
                new Dictionary<string, object>
                {
                    {"@DeviceId", DeviceId}
                });

            DataHandler.CallSqlText("DELETE FROM UserSettings where [UserId] = @UserId",
                new Dictionary<string, object>
                {
                    {"@UserId", UserId}
                });

            return DataHandler.CallSqlText("DELETE FROM SystemUser where [UserId] = @UserId",
                new Dictionary<string, object>
                {
                    {"@UserId", UserId}
                });
        }

        public void Save()
        {
            // DeviceId 0 marks an object not yet stored. After a successful Insert, DeviceId holds
            // the new id, so the next Save updates instead of inserting again.
            if (DeviceId == 0)
            {
                Insert();
            }
            else
            {
                Update();
            }
        }
        #endregion
    }
}
