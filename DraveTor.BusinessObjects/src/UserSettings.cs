/*
 * Per-user settings with a one-entry static cache that holds the settings of the last user
 * requested or saved. GetSettings reloads only when the requested UserId differs from the cached
 * one, and a missing row yields a new unsaved instance for that user.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using DraveTor.Geometrics;
using TimeZone = DraveTor.Geometrics.TimeZone;


namespace DraveTor.BusinessObjects
{
    [Serializable()]
    public class UserSettings : Base.UserSettingsAbstract
    {
        private static UserSettings _currentSettings;
        /// <summary>
        /// Resolved from TimeZoneId on the first read of TimeZone, falling back to TimeZone.Default
        /// when no match is found, then kept for this instance.
        /// </summary>
        private TimeZone _timeZone;


        public UserSettings()
        {

        }

        public UserSettings(int UserId)
            : base(UserId)
        {

        }



        #region Read Only Properties

        /// <summary>
        /// Derived from TimeZoneId, so it is left out of XML and JSON serialization and carries
        /// AutoDataPersistOffAttribute.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOffAttribute]
        public TimeZone TimeZone
        {
            get
            {
                if(_timeZone == null )
                    _timeZone = TimeZone.FindTimeZone(this.TimeZoneId) ??  TimeZone.Default;
                return _timeZone;
            }
        }
        #endregion

        #region Database Operations


        public static UserSettings GetSettings(int UserId)
        {
            
            // Alternating between users reloads from the database on each switch, replacing the
            // cached settings.
            if (_currentSettings == null || _currentSettings.UserId != UserId) Load(UserId);
            return _currentSettings;
        }

        public void Save()
        {
            if (this.SettingId > 0) { this.Update(); }
            else { Insert(); }

            // Saving any instance makes it the cached one, even for a different user.
            _currentSettings = this;
        }

        private static void Load(int UserId)
        {
            
            _currentSettings = DataHandler.LoadFromSql<UserSettings>("SELECT * FROM UserSettings WHERE UserId=@UserId", "@UserId", UserId);
            if (_currentSettings == null) _currentSettings = new UserSettings(UserId);
        }

        public static List<UserSettings> GetSettings()
        {
            // Reads all rows straight from the database without touching the cache.
            return DataHandler.LoadCollectionFromSql<List<UserSettings>, UserSettings>("SELECT * FROM UserSettings");
        }
        #endregion
        public override string ToString()
        {
            return
                "CurrencySymbol: " + this.CurrencySymbol + ", " +
                "DbDate: " + this.DbDate + ", " +
                "IncludeTimeZone: " + this.IncludeTimeZone + ", " +
                "MileageCostDecimalDigits: " + this.MileageCostDecimalDigits + ", " +
                "ReportsFolder: " + this.ReportsFolder + ", " +
                "StopInterval: " + this.StopInterval + ", " +
                "TimeZoneId: " + this.TimeZoneId + ", " +
                "UseGallons: " + this.UseGallons + ", " +
                "CurrencyIsoSymbol: " + this.CurrencyIsoSymbol + ", " +
                "YearStartMonth: " + this.YearStartMonth;
        }
    }
}
