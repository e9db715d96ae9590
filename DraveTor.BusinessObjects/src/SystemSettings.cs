/*
 * Keeps the application's single settings record in a static cache. GetSystemSettings loads the
 * non-deleted SystemSetting row on first use and, if none exists, creates and saves a default one;
 * Save writes the instance and makes it the cached copy. The database migration version is read
 * and written with direct SQL against the same table, bypassing the cache.
 */
using System;
using System.Xml.Serialization;
using System.Globalization;
using System.Data.SQLite;




using DraveTor.Geometrics;

namespace DraveTor.BusinessObjects
{
    public class SystemSettings : Base.SystemSettingAbstract
    {
        /// <summary>
        /// Shared by all callers and replaced only by Save, so database changes made elsewhere are
        /// not seen once it is loaded.
        /// </summary>
        private static SystemSettings _currentSystemSettings = null;

        public static SystemSettings GetSystemSettings()
        {
            if (_currentSystemSettings == null)
            {
                _currentSystemSettings = DataHandler.LoadFromSql<SystemSettings>("SELECT * FROM SystemSetting WHERE IsDeleted=0");
                // EnsureDefaultSettings repeats the same query before creating defaults, so a row
                // inserted in between is reused.
                if (_currentSystemSettings == null) _currentSystemSettings = EnsureDefaultSettings();
            }
            return _currentSystemSettings;
        }

        #region Database Operations
        /// <summary>
        /// Returns the existing row if present, and otherwise saves a new one with a fresh
        /// InstallationId, the current region's three-letter code and 20 backups kept; the cache is
        /// set through Save rather than here.
        /// </summary>
        public static SystemSettings EnsureDefaultSettings()
        {
            var settings = DataHandler.LoadFromSql<SystemSettings>("SELECT * FROM SystemSetting WHERE IsDeleted=0");

            if (settings == null)
            {
                settings = new SystemSettings
                {
                    InstallationId = Guid.NewGuid(),
                    UseSystemLocale = true,
                    LocaleThreeLetterIsoCode = RegionInfo.CurrentRegion.ThreeLetterISORegionName,
                    InstallDate = DateTime.UtcNow,
                    CheckForUpdatesOnStartup = true,
                    BackupKeep = 20,
                    BackupAuto = true
                };

                settings.Save();
            }

            return settings;
        }
        #endregion

        public SystemSettings()
        {
           
        }

        public bool Save()
        {
            bool result = false;
            // A positive SettingId means the row already exists; any other value inserts.
            if (this.SettingId > 0) { result = this.Update(); }
            else { result = this.Insert(); }

            // The cache is replaced even if the write returned false.
            _currentSystemSettings = this;
            return result;
        }

        public override string ToString()
        {
            return
                "BackupAuto: " + this.BackupAuto + ", " +
                "BackupKeep: " + this.BackupKeep + ", " +
                "BackupLocation: " + this.BackupLocation + ", " +
                "CheckForUpdatesOnStartup: " + this.CheckForUpdatesOnStartup + ", " +
                "CloudRememberMe: " + this.CloudRememberMe + ", " +
                "InstallationId: " + this.InstallationId + ", " +
                "InstallDate: " + this.InstallDate + ", " +
                "IsCloudAccountRegistered: " + this.IsCloudAccountRegistered + ", " +
                "IsDeleted: " + this.IsDeleted + ", " +
                "LastUsedCloudEmailAddress: " + this.LastUsedCloudEmailAddress + ", " +
                "LocaleThreeLetterIsoCode: " + this.LocaleThreeLetterIsoCode + ", " +
                "Proxy_Port: " + this.Proxy_Port + ", " +
                "Proxy_Server: " + this.Proxy_Server + ", " +
                "Proxy_Use: " + this.Proxy_Use + ", " +
                "Proxy_UseDefaultCredentials: " + this.Proxy_UseDefaultCredentials + ", " +
                "Proxy_User: " + this.Proxy_User + ", " +
                "SettingId: " + this.SettingId + ", " +
                "SubRegionName: " + this.SubRegionName + ", " +
                "UseSystemLocale: " + this.UseSystemLocale;
        }

        public static int GetDatabaseMigrationVersion()
        {
            object result = DataHandler.CallSqlScalar("SELECT DatabaseMigrationVersion FROM SystemSetting WHERE IsDeleted=0");
            // Returns 0 when the query yields no value, for example before any settings row
            // exists.
            return (result == null) ? 0 : (int)result;
        }

        public static void SetDatabaseMigrationVersion(int DatabaseMigrationVersion)
        {
            // Invariant culture keeps the number as plain digits in the SQL text; every
            // non-deleted row is updated.
            DataHandler.CallSqlText("UPDATE SystemSetting SET DatabaseMigrationVersion = " + DatabaseMigrationVersion.ToString(System.Globalization.CultureInfo.InvariantCulture) + " WHERE IsDeleted=0");
        }

    }
}
