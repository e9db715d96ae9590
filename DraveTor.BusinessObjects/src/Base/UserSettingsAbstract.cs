using System;
using System.Collections.Generic;

namespace DraveTor.BusinessObjects.Base
{
    /// <summary>
    /// Holds the current user's settings.
    /// </summary>
    [Serializable]
    public abstract class UserSettingsAbstract: BaseEntity
    {
        #region FIELDS // -------------------------------------------------------------------------

        /// <summary>
        /// The default reports path is built once, when the object is created, from the data folder
        /// plus a Reports subfolder with a trailing backslash.
        /// </summary>
        private string _reportsFolder = DataHandler.DataFolder + "Reports\\";
        private int _stopInterval = 5;
        private int _yearStartMonth = 1;
        /// <summary>
        /// The default provider id is used until a stored setting overrides it.
        /// </summary>
        private int _mapProviderId = 21;
        private string _alternativeReportsFolder;
        private string _currencyIsoSymbol;
        private bool _useGallons;
        private int _mileageCostDecimalDigits= 2;
        private string _currencySymbol;
        private string _timeZoneId;

        #endregion

        #region PROPERTIES // -------------------------------------------------------------------------

        /// <summary>
        /// The primary key.
        /// </summary>
        public int SettingId { get; set; }

        /// <summary>
        /// The user to whom the settings belong.
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// Date/time from the server DB backend.
        /// </summary>
        public DateTime DbDate { get; set; }

        /// <summary>
        /// Indicates whether the device supports time zones.
        /// </summary>
        public bool IncludeTimeZone { get; set; }

        /// <summary>
        /// Minutes by which Visits are counted.
        /// </summary>
        public int StopInterval
        {
            get { return _stopInterval; }
            set { _stopInterval = value; }
        }

        /// <summary>
        /// The number of Month when the year period starts.
        /// </summary>
        public int YearStartMonth
        {
            // A stored month of zero or less is replaced on read and written back into the field.
            // This means Update and Insert always save a positive month.
            get { if (_yearStartMonth <= 0) _yearStartMonth = 3; return _yearStartMonth; }
            set { _yearStartMonth = value; }
        }

        /// <summary>
        /// The last selected map provider id.
        /// </summary>
        public int MapProviderId
        {
            get { return _mapProviderId; }
            set { _mapProviderId = value; }
        }

        /// <summary>
        /// Localization currency symbol.
        /// </summary>
        public string CurrencySymbol
        {
            get { return _currencySymbol; }
            set { _currencySymbol = value; }
        }

        /// <summary>
        /// Localization currency ISO symbol.
        /// </summary>
        public string CurrencyIsoSymbol
        {
            get { return _currencyIsoSymbol; }
            set { _currencyIsoSymbol = value; }
        }

        /// <summary>
        /// Indicates whether gallons are used.
        /// </summary>
        public bool UseGallons
        {
            get { return _useGallons; }
            set { _useGallons = value; }
        }

        /// <summary>
        /// The number of decimal digits for fuel cost.
        /// </summary>
        public int MileageCostDecimalDigits
        {
            get { return _mileageCostDecimalDigits; }
            set { _mileageCostDecimalDigits = value; }
        }

        /// <summary>
        /// The time zone under which to display all trips information. If no TimeZoneId is chosen, then device time is used instead.
        /// </summary>
        public string TimeZoneId
        {
            get { return _timeZoneId; }
            set 
            { 
                // OnChronologyChanged is raised only on a real change, because every listener
                // recomputes displayed trip times.
                if (_timeZoneId != value)
                {
                    _timeZoneId = value;
                    OnChronologyChanged();
                }
            }
        }

        /// <summary>
        /// If defined, the exported files are saved on this path.
        /// </summary>
        public string ReportsFolder
        {
            get {

                // The getter normalizes the stored value: it trims it and appends a trailing
                // backslash. For example, " C:\Out " becomes "C:\Out\". An empty string stays
                // empty, and null stays null.
                if (_reportsFolder != null)
                {
                    _reportsFolder = _reportsFolder.Trim();

                    if (_reportsFolder.Length > 0 && !_reportsFolder.EndsWith(@"\"))
                        _reportsFolder += @"\";
                }
                return _reportsFolder; 
            }
            // The setter only trims. The trailing backslash is added on the next read, so the
            // value saved to the database is always the normalized form.
            set { _reportsFolder = value != null ? value.Trim() : null; }
        }

        /// <summary>
        /// The alternative Reports folder. Used for development purposes.
        /// </summary>
        public string AlternativeReportsFolder
        {
            get
            {

                // This uses the same normalization as ReportsFolder, except that here the setter
                // stores the raw value and all trimming happens on read.
                if (_alternativeReportsFolder != null)
                {
                    _alternativeReportsFolder = _alternativeReportsFolder.Trim();

                    if (_alternativeReportsFolder.Length > 0 && !_alternativeReportsFolder.EndsWith(@"\"))
                        _alternativeReportsFolder += @"\";
                }
                return _alternativeReportsFolder;
            }
            set { _alternativeReportsFolder = value; }
        }

        #endregion

        #region CONSTRUCTORS // -------------------------------------------------------------------------

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public UserSettingsAbstract()
        {
        }

        /// <summary>
        /// Constructor used for updating settings.
        /// </summary>
        /// <param name="UserId"></param>
        public UserSettingsAbstract(int UserId)
        {
            this.UserId = UserId;
        }

        #endregion

        #region METHODS // -------------------------------------------------------------------------

        /// <summary>
        /// Performs UPDATE statement.
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            // Settings have no dirty tracking. Every call writes all columns, including the
            // normalized folder paths and the corrected YearStartMonth.
            return DataHandler.CallSqlText("UPDATE UserSettings " +
                "SET IncludeTimeZone = @IncludeTimeZone, " +
                "TimeZoneId = @TimeZoneId, " +
                "CurrencySymbol = @CurrencySymbol, " +
                "CurrencyIsoSymbol = @CurrencyIsoSymbol, " +
                "MileageCostDecimalDigits = @MileageCostDecimalDigits, " +
                "UseGallons = @UseGallons, " +
                "StopInterval = @StopInterval, " +
                "ReportsFolder = @ReportsFolder, " +
                "AlternativeReportsFolder = @AlternativeReportsFolder, " +
                "YearStartMonth = @YearStartMonth, " +
                "MapProviderId = @MapProviderId, " +
                "DbDate = @DbDate " +
                "WHERE SettingId = @SettingId",
                        new Dictionary<string, object>()
                {
                    {"@IncludeTimeZone", IncludeTimeZone},
                    {"@TimeZoneId", TimeZoneId},
                    {"@CurrencySymbol", CurrencySymbol},
                    {"@CurrencyIsoSymbol", CurrencyIsoSymbol},
                    {"@MileageCostDecimalDigits", MileageCostDecimalDigits},
                    {"@UseGallons", UseGallons},
                    {"@StopInterval", StopInterval},
                    {"@ReportsFolder", ReportsFolder},
                    {"@AlternativeReportsFolder", AlternativeReportsFolder},
                    {"@YearStartMonth", YearStartMonth},
                    {"@MapProviderId", MapProviderId},
                    {"@DbDate", DbDate},
                    {"@SettingId", SettingId}
                });
        }

        /// <summary>
        /// Executes an INSERT statement.
        /// </summary>
        /// <returns></returns>
        public bool Insert()
        { 
                // UserId is written only on insert. Update never moves a settings row to another
                // user.
                var result = DataHandler.CallSqlScalar("INSERT INTO UserSettings (UserId, IncludeTimeZone, TimeZoneId, CurrencySymbol, CurrencyIsoSymbol, MileageCostDecimalDigits, UseGallons, StopInterval, ReportsFolder, AlternativeReportsFolder, YearStartMonth, MapProviderId, DbDate)" +
                                " VALUES (@UserId, @IncludeTimeZone, @TimeZoneId, @CurrencySymbol, @CurrencyIsoSymbol, @MileageCostDecimalDigits, @UseGallons, @StopInterval, @ReportsFolder, @AlternativeReportsFolder, @YearStartMonth, @MapProviderId, @DbDate); SELECT last_insert_rowid()",

                new Dictionary<string, object>
                    {
                        {"@UserId", UserId},
                        {"@IncludeTimeZone", IncludeTimeZone },
                        {"@TimeZoneId", TimeZoneId},
                        {"@CurrencySymbol", CurrencySymbol},
                        {"@CurrencyIsoSymbol", CurrencyIsoSymbol},
                        {"@MileageCostDecimalDigits", MileageCostDecimalDigits},
                        {"@UseGallons", UseGallons},
                        {"@StopInterval", StopInterval},
                        {"@ReportsFolder", ReportsFolder},
                        {"@AlternativeReportsFolder", AlternativeReportsFolder},
                        {"@YearStartMonth", YearStartMonth},
                        {"@MapProviderId", MapProviderId},
                        {"@DbDate", DbDate}
                    });

                if (result != null)
                {
                    // last_insert_rowid() comes back as a 64-bit integer, and it is narrowed to
                    // the int primary key.
                    SettingId = (int)(Int64)result;
                    return true;
                }
                return false;
        }

        /// <summary>
        /// Although defined, this one currently does not do nothing except executing the delete statement. We don't want to delete this data from here.
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            // This is a physical delete, unlike the soft delete that the other objects use.
            return DataHandler.CallSqlText("DELETE FROM UserSettings WHERE SettingId = @SettingId",
                 new Dictionary<string, object>
                  {
                      {"@SettingId", SettingId }
                  });
        }

        #endregion
    }
}
