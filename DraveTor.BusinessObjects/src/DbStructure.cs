using DraveTor.Geometrics;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;

namespace DraveTor.BusinessObjects
{
    public class DbStructure
    {
        private static readonly ILogger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Zero-based position of the column within its table.
        /// </summary>
        public long cid { get; set; }

        public string name { get; set; }

        public string type { get; set; }

        /// <summary>
        /// 1 when the column is declared NOT NULL, 0 otherwise.
        /// </summary>
        public long notnull { get; set; }

        /// <summary>
        /// Text of the column's default expression, or null when it has none.
        /// </summary>
        public string dflt_value { get; set; }

        /// <summary>
        /// 0 when the column is not part of the primary key; otherwise its 1-based position within
        /// the key.
        /// </summary>
        public long pk { get; set; }

        public static List<DbStructure> GetStructure(string tableName)
        {
            return DataHandler.LoadCollectionFromSql<List<DbStructure>, DbStructure>("PRAGMA table_info(" + tableName + ");");
        }

        /// <summary>
        /// Static and never reset, so it holds for the life of the process and across repeated
        /// CheckFields calls.
        /// </summary>
        private static bool _upgradeRequiredInvoked;

        /// <summary>
        /// A null callback still sets the flag. If the callback throws, the flag stays false and
        /// the next stage calls it again.
        /// </summary>
        private static void InvokeUpgradeRequired(Action UpgradeRequired)
        {
            if (!_upgradeRequiredInvoked)
            {
                if (UpgradeRequired != null)
                {
                    UpgradeRequired();
                }
                _upgradeRequiredInvoked = true;
            }
        }

        /// <summary>
        /// Progress and BeforeLongProcessUpgrade are passed only to the trip time-zone update at
        /// the end. TheMomentUserSettingsAvailable is called once the schema stages are done.
        /// </summary>
        public static void CheckFields(Action<int, string> Progress, Action<CancelEventArgs> BeforeLongProcessUpgrade, Action UpgradeRequired, Action TheMomentUserSettingsAvailable)
        {
            // SystemSetting has to exist before anything else because it holds the migration
            // number read below.
            if (GetStructure("SystemSetting").Count == 0)
            {
                DataHandler.CallSqlText(@"CREATE TABLE [SystemSetting] (
                    [SettingId] INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
                    [BackupAuto] BOOLEAN NOT NULL DEFAULT 1,
                    [BackupKeep] INTEGER NOT NULL DEFAULT 20,
					[BackupLocation] VARCHAR(255) NOT NULL DEFAULT 'C:\Little LogBook Global\Backup\',
					[CheckForUpdatesOnStartup] BOOLEAN NOT NULL DEFAULT 1,
                    [Proxy_User] VARCHAR(255) NULL,
                    [Proxy_Pass] VARCHAR(255)  NULL,
                    [Proxy_Server] VARCHAR(255) NULL,
                    [Proxy_Port] INTEGER NULL,
                    [Proxy_Use] BOOLEAN NOT NULL DEFAULT 0,
					[Proxy_UseDefaultCredentials] BOOLEAN NOT NULL DEFAULT 0,
					[InstallDate] DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
					[IsDeleted] BOOLEAN NOT NULL DEFAULT 0
                    )");
            }

            // The default of 0 makes an existing settings row read as version 0, so every stage
            // runs for it.
            if (GetStructure("SystemSetting").Where(c => c.name == "DatabaseMigrationVersion").Count() == 0)
            {
                DataHandler.CallSqlText(@"ALTER TABLE [SystemSetting] ADD COLUMN [DatabaseMigrationVersion] INT NOT NULL DEFAULT 0;");
            }

            // oldDbVersion stays unchanged, so it can later show whether any stage ran.
            // newAttachmentMigration records whether stage 4 created an attachment table.
            int dbVersion = SystemSettings.GetDatabaseMigrationVersion();
            int oldDbVersion = dbVersion;
            bool newAttachmentMigration = false;

            // Stage 1. The test uses "< 1", so any number below 1, including 0, enters here and
            // leaves at version 1.
            if (dbVersion < 1)
            {
                // Notifies the caller before the first schema change of the run.
                InvokeUpgradeRequired(UpgradeRequired);

                if (GetStructure("Device").Where(c => c.name == "DistanceUnit").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [Device] ADD COLUMN [DistanceUnit] INT NOT NULL DEFAULT 1;");
                }

                if (GetStructure("Device").Where(c => c.name == "UseSystemSettings").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [Device] ADD COLUMN [UseSystemSettings] BOOLEAN NOT NULL DEFAULT TRUE;");
                }

                if (GetStructure("Expenses").Where(c => c.name == "ItemTypeId").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [Expenses] ADD COLUMN [ItemTypeId] INTEGER NOT NULL DEFAULT '2';");
                }

                if (GetStructure("SystemSetting").Where(c => c.name == "CloudRememberMe").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [SystemSetting] ADD COLUMN [CloudRememberMe] BOOLEAN NULL;");
                }

                if (GetStructure("SystemSetting").Where(c => c.name == "LastUsedCloudEmailAddress").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [SystemSetting] ADD COLUMN [LastUsedCloudEmailAddress] VARCHAR(255) NULL;");
                }

                if (GetStructure("SystemSetting").Where(c => c.name == "LastUsedCloudPassword").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [SystemSetting] ADD COLUMN [LastUsedCloudPassword] VARCHAR(50) NULL;");
                }

                if (GetStructure("SystemSetting").Where(c => c.name == "IsCloudAccountRegistered").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [SystemSetting] ADD COLUMN [IsCloudAccountRegistered] BOOLEAN NOT NULL DEFAULT 0;");
                }

                if (GetStructure("SystemSetting").Where(c => c.name == "UseSystemLocale").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [SystemSetting] ADD COLUMN [UseSystemLocale] BOOLEAN NOT NULL DEFAULT TRUE;");
                }

                if (GetStructure("SystemSetting").Where(c => c.name == "LocaleThreeLetterIsoCode").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [SystemSetting] ADD COLUMN [LocaleThreeLetterIsoCode] VARCHAR(10);");
                }

                // One GUID is used both as the column default and in the UPDATE, so every existing
                // row gets the same id. A row inserted later writes its own.
                if (GetStructure("SystemSetting").Where(c => c.name == "InstallationId").Count() == 0)
                {
                    var id = Guid.NewGuid().ToString();
                    DataHandler.CallSqlText(String.Format(@"ALTER TABLE [SystemSetting] ADD COLUMN [InstallationId] VARCHAR(60) NOT NULL DEFAULT '{0}';", id));
                    DataHandler.CallSqlText(String.Format(@"UPDATE [SystemSetting] SET [InstallationId] = '{0}';", id));
                }

                if (GetStructure("Reminders").Where(c => c.name == "ServiceTimeIntervalDateUnit").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [Reminders] ADD COLUMN [ServiceTimeIntervalDateUnit] VARCHAR(15);");
                }

                if (GetStructure("Reminders").Where(c => c.name == "RecurInterval").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [Reminders] ADD COLUMN [RecurInterval] VARCHAR(15);");
                }

                if (GetStructure("Reminders").Where(c => c.name == "RecurIntervalTime").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [Reminders] ADD COLUMN [RecurIntervalTime] INT;");
                }

                if (GetStructure("Reminders").Where(c => c.name == "MustRecurTime").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [Reminders] ADD COLUMN [MustRecurTime] BIT;");
                }

                if (GetStructure("Reminders").Where(c => c.name == "MustRecurMileage").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [Reminders] ADD COLUMN [MustRecurMileage] BIT;");
                }

                if (GetStructure("Reminders").Where(c => c.name == "RecurIntervalMileage").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [Reminders] ADD COLUMN [RecurIntervalMileage] INT;");
                }

                if (GetStructure("Trip").Where(c => c.name == "HasTripData").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [Trip] ADD COLUMN [HasTripData] BOOLEAN NULL;");
                }

                if (GetStructure("VersionControl").Count == 0)
                {
                    DataHandler.CallSqlText(@"CREATE TABLE [VersionControl] (
                    [VersionControlId] INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
					[VersionKey] VARCHAR(20) NOT NULL,
					[Version] VARCHAR(20) NOT NULL,
					[DateTimeDownloaded] DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP)");
                }

                if (GetStructure("VersionControl").Where(c => c.name == "IsDeleted").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [VersionControl] ADD COLUMN [IsDeleted] BIT NOT NULL DEFAULT 0;");
                }

                if (GetStructure("VersionControl").Where(c => c.name == "FileLength").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [VersionControl] ADD COLUMN [FileLength] INT;");
                }

                // The current region's symbol becomes both the column default and the value of
                // every existing row. For example, a region whose symbol is "$" gets '$' in all
                // UserSettings rows. SQLite does not enforce the NVARCHAR length.
                if (GetStructure("UserSettings").Where(c => c.name == "CurrencySymbol").Count() == 0)
                {
                    var currency = System.Globalization.RegionInfo.CurrentRegion.CurrencySymbol;
                    DataHandler.CallSqlText(string.Format(@"ALTER TABLE [UserSettings] ADD COLUMN [CurrencySymbol] NVARCHAR(1) NOT NULL DEFAULT '{0}';", currency));
                    DataHandler.CallSqlText(string.Format(@"UPDATE [UserSettings] SET [CurrencySymbol] = '{0}';", currency));
                }

                if (GetStructure("UserSettings").Where(c => c.name == "UseGallons").Count() == 0)
                {
                    // A metric region gives 0 and a non-metric region gives 1. The value is used
                    // as the default and written to every existing row.
                    var useGallons = System.Globalization.RegionInfo.CurrentRegion.IsMetric ? 0 : 1;
                    DataHandler.CallSqlText(string.Format(@"ALTER TABLE [UserSettings] ADD COLUMN [UseGallons] BIT NOT NULL DEFAULT {0};", useGallons));
                    DataHandler.CallSqlText(string.Format(@"UPDATE [UserSettings] SET [UseGallons] = {0};", useGallons));
                }

                if (GetStructure("SupportTicket").Count() == 0)
                {
                    DataHandler.CallSqlText(@"CREATE TABLE [SupportTicket] (
                    [SupportTicketId] INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
                    [EmailAddress] VARCHAR(255) NOT NULL,
                    [ExternalReferenceId] VARCHAR(50) NULL,
                    [Message] NVARCHAR(1024),
                    [Name] NVARCHAR(100),
                    [Phone] VARCHAR(50),
                    [ProductId] VARCHAR (50),
                    [Status] INT,
                    [Priority] INT,
                    [Subject] NVARCHAR(100),
                    [Type] VARCHAR(50),
					[DateCreated] DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
					[DateModified] DATETIME NULL
                    )");
                }

                #region 2.1.8.20

                // Computed once and used both as the column defaults below and in the UPDATE after
                // the column checks.
                var tz = Geometry.GetDefaultTimeZoneId();
                var cur = Geometry.GetDefaultCurrencyIsoSymbol();

                if (GetStructure("UserSettings").Where(c => c.name == "TimeZoneId").Count() == 0)
                {
                    DataHandler.CallSqlText(string.Format(@"ALTER TABLE [UserSettings] ADD COLUMN [TimeZoneId] NVARCHAR(255) NOT NULL DEFAULT '{0}';", tz));
                }

                if (GetStructure("UserSettings").Where(c => c.name == "IncludeTimeZone").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [UserSettings] ADD COLUMN [IncludeTimeZone] BIT NOT NULL DEFAULT 0;");
                }

                if (GetStructure("UserSettings").Where(c => c.name == "CurrencyIsoSymbol").Count() == 0)
                {
                    DataHandler.CallSqlText(string.Format(@"ALTER TABLE [UserSettings] ADD COLUMN [CurrencyIsoSymbol] NVARCHAR(3) NOT NULL DEFAULT '{0}';", cur));
                }

                if (GetStructure("UserSettings").Where(c => c.name == "MileageCostDecimalDigits").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [UserSettings] ADD COLUMN [MileageCostDecimalDigits] INT NOT NULL DEFAULT 2;");
                }

                if (GetStructure("Trip").Where(c => c.name == "StartTimeZoneId").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [Trip] ADD COLUMN [StartTimeZoneId] NVARCHAR(100) NULL;");
                }

                if (GetStructure("Trip").Where(c => c.name == "EndTimeZoneId").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [Trip] ADD COLUMN [EndTimeZoneId] NVARCHAR(100) NULL;");
                }

                if (GetStructure("Expenses").Where(c => c.name == "TimeZoneId").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [Expenses] ADD COLUMN [TimeZoneId] NVARCHAR(100) NULL;");
                }

                if (GetStructure("Device").Where(c => c.name == "TimeZoneId").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [Device] ADD COLUMN [TimeZoneId] NVARCHAR(100) NULL;");
                }

                if (GetStructure("Odometer").Where(c => c.name == "TimeZoneId").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [Odometer] ADD COLUMN [TimeZoneId] NVARCHAR(100) NULL;");
                }

                // Runs whether or not the columns were just added. Any values already in these
                // UserSettings columns are replaced with tz, cur, 0 and 2.
                DataHandler.CallSqlText(string.Format(@"UPDATE [UserSettings] SET [TimeZoneId] = '{0}', [IncludeTimeZone] = 0, [CurrencyIsoSymbol] = '{1}', [MileageCostDecimalDigits] = 2;", tz, cur));
                // Derives the flag from TripData. For example, a NULL or zero-length TripData
                // gives 0, and any other value gives 1.
                DataHandler.CallSqlText(@"UPDATE [Trip] SET HasTripData = CASE WHEN TripData IS NULL OR LENGTH(TripData) = 0 THEN 0 ELSE 1 END;");

                #endregion

                // The number is saved at the end of each stage. A run cut off mid-stage keeps the
                // old number and repeats that stage next time, and the existence checks turn
                // already-applied steps into no-ops.
                dbVersion = 1;
                SystemSettings.SetDatabaseMigrationVersion(dbVersion);
            }

            // Stage 2. The "==" tests follow one after another, so a database just raised to 1
            // falls straight through to 2, then 3, then 4.
            if (dbVersion == 1)
            {
                InvokeUpgradeRequired(UpgradeRequired);

                if (GetStructure("SystemSetting").Where(c => c.name == "CloudRememberMe").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [SystemSetting] ADD COLUMN [CloudRememberMe] BOOLEAN NULL;");
                }

                if (GetStructure("SystemSetting").Where(c => c.name == "CloudRememberMe").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [SystemSetting] ADD COLUMN [CloudRememberMe] VARCHAR(255) NULL;");
                }

                if (GetStructure("SystemSetting").Where(c => c.name == "LastUsedCloudPassword").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [SystemSetting] ADD COLUMN [LastUsedCloudPassword] VARCHAR(50) NULL;");
                }

                if (GetStructure("SystemSetting").Where(c => c.name == "IsCloudAccountRegistered").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [SystemSetting] ADD COLUMN [IsCloudAccountRegistered] BOOLEAN NOT NULL DEFAULT 0;");
                }

                if (GetStructure("SystemSetting").Where(c => c.name == "UseSystemLocale").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [SystemSetting] ADD COLUMN [UseSystemLocale] BOOLEAN NOT NULL DEFAULT TRUE;");
                }

                if (GetStructure("SystemSetting").Where(c => c.name == "LocaleThreeLetterIsoCode").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [SystemSetting] ADD COLUMN [LocaleThreeLetterIsoCode] VARCHAR(10);");
                }

                // Adds SubRegionName, a column stage 1 does not add.
                if (GetStructure("SystemSetting").Where(c => c.name == "SubRegionName").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [SystemSetting] ADD COLUMN [SubRegionName] VARCHAR(50);");
                }

                dbVersion = 2;
                SystemSettings.SetDatabaseMigrationVersion(dbVersion);
            }

            // Stage 3 adds the two Windows management columns to SystemSetting.
            if (dbVersion == 2)
            {
                InvokeUpgradeRequired(UpgradeRequired);

                if (GetStructure("SystemSetting").Where(c => c.name == "CanUseWindowsManagement").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [SystemSetting] ADD COLUMN [CanUseWindowsManagement] BOOLEAN NULL;");
                }

                if (GetStructure("SystemSetting").Where(c => c.name == "WindowsManagementLastChecked").Count() == 0)
                {
                    DataHandler.CallSqlText(@"ALTER TABLE [SystemSetting] ADD COLUMN [WindowsManagementLastChecked] DATETIME NULL;");
                }

                dbVersion = 3;
                SystemSettings.SetDatabaseMigrationVersion(dbVersion);
            }

            // Stage 4 creates the attachment store and the table linking expenses to attachments.
            if (dbVersion == 3)
            {
                InvokeUpgradeRequired(UpgradeRequired);

                if (GetStructure("Attachment").Count == 0)
                {
                    DataHandler.CallSqlText(@"CREATE TABLE [Attachment] (
                    [AttachmentId] INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL,
					[AttachmentFilename] VARCHAR(255) NOT NULL,
                    [AttachmentFileExtension] VARCHAR(10) NOT NULL,
                    [Content] BLOB NOT NULL,
					[Date] DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
                    )");
                    // Set when either table is created, so the attachment move further down runs
                    // once, on the call that creates them.
                    newAttachmentMigration = true;
                }

                if (GetStructure("ExpenseAttachment").Count == 0)
                {
                    // The composite key stores each expense and attachment pair at most once.
                    DataHandler.CallSqlText(@"CREATE TABLE [ExpenseAttachment] (
                    [ExpenseId] INTEGER NOT NULL,
                    [AttachmentId] INTEGER  NOT NULL,
					PRIMARY KEY ([ExpenseId], [AttachmentId])
                    )");
                    newAttachmentMigration = true;
                }

                dbVersion = 4;
                SystemSettings.SetDatabaseMigrationVersion(dbVersion);
            }

            // Reached only when some stage ran. A database that was already at version 4 skips
            // this block.
            if (oldDbVersion != dbVersion)
            {
                SystemSettings.EnsureDefaultSettings();
                // A new database gets its settings row only here, so its version is saved again.
                SystemSettings.SetDatabaseMigrationVersion(dbVersion);
            }

            // A failure here is logged and the migration goes on to the data fix-ups.
            try
            {
                //This forces anything requiring UserSettings to work
                TheMomentUserSettingsAvailable();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

            // Runs after the settings callback, so the move can rely on user settings being
            // available.
            if (newAttachmentMigration)
            {
                try
                {
                    // Normally does nothing here, since stage 4 has already fired the callback. It
                    // fires again only if that earlier call threw, and a failure is logged instead
                    // of stopping the move.
                    InvokeUpgradeRequired(UpgradeRequired);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }

                // Not wrapped in a try, so an exception from the move ends CheckFields before the
                // fix-ups below.
                Expenses.MoveAttachmentsToExpenseAttachments();
            }

            // These fix-ups run on every call, at any stored version. Only the trip update gets
            // the progress and long-process callbacks.
            Trip.UpdateTimeZoneGlobalisation(Progress, BeforeLongProcessUpgrade);
            Device.UpdateTimeZoneGlobalisation();
            Odometer.UpdateTimeZoneGlobalisation();
            Expenses.UpdateExpenseTimeZoneGlobalisation();
            Trip.FixGpsRollover();
            Rule.RemoveDeletedRules();
        }

        /// <summary>
        /// Adds up COUNT(*) over each user table listed in sqlite_master. The LIKE filter leaves
        /// out SQLite's internal tables, such as sqlite_sequence, which AUTOINCREMENT creates.
        /// </summary>
        public static long GetTotalDatabaseRowCount()
        {
            var total = (long)0;

            // The reader stays open while each table is counted, so each table costs one more
            // query.
            using (IDataReader nameReader = DataHandler.CallSqlReader("Select name FROM sqlite_master WHERE type='table' and name not like 'sqlite_%'"))
            {
                while (nameReader.Read())
                {
                    string columnName = "name";
                    int index = nameReader.GetOrdinal(columnName);

                    // A row with a NULL name is skipped and adds nothing to the total.
                    if (!nameReader.IsDBNull(index))
                    {
                        var name = nameReader.GetString(index);
                        var count = GetTableRowCount(name);
                        total += count;
                    }
                }
            }

            return total;
        }

        /// <summary>
        /// The unboxing cast succeeds only when the scalar comes back as a boxed long. The table
        /// name is joined into the SQL unquoted.
        /// </summary>
        public static long GetTableRowCount(string TableName)
        {
            return (long)DataHandler.CallSqlScalar("Select COUNT(*) FROM " + TableName);
        }

        /// <summary>
        /// Size in bytes of the database file in DataFolder. The file name is appended directly, so
        /// DataFolder must end with a path separator, and FileInfo.Length throws
        /// FileNotFoundException if the file is missing.
        /// </summary>
        public static long GetDatabaseSize()
        {
            FileInfo info = new FileInfo(DataHandler.DataFolder + @"llb.s3db");
            return info.Length;
        }
    }
}
