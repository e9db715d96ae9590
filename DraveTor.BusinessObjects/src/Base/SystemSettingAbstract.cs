/*
 * Holds the single application settings row in memory and saves it to a SystemSetting table
 * through DataHandler. The properties wrap private fields and do no validation. Two getters,
 * BackupLocation and InstallationId, fill in a default the first time they are read and keep it,
 * so the value a caller sees before saving is the value saved. Insert writes every column,
 * including InstallationId, and takes SettingId back from SQLite's last_insert_rowid(). Update and
 * Delete match on SettingId, so they only reach the intended row once SettingId holds that row's
 * id, as Insert sets it.
 */
using System;
using DraveTor.Geometrics;
using System.Collections.Generic;


namespace DraveTor.BusinessObjects.Base
{
    /// <summary>
    /// Base for the single application settings row. The field initialisers are the defaults for a
    /// new install: backup on, keep 20, check for updates, use the system locale.
    /// </summary>
    public abstract class SystemSettingAbstract
    {
        /// <summary>
        /// Stays 0 until Insert assigns it from the new rowid; Update and Delete use it as their
        /// WHERE key.
        /// </summary>
        private int _settingId;
        private bool _backupAuto = true;
        private int _backupKeep = 20;
        private string _backupLocation;
        private string _proxy_User;
        private string _proxy_Pass;
        private string _proxy_Server;
        /// <summary>
        /// Defaults to 0; no range check is made here, and Update and Insert pass the value on as
        /// it is.
        /// </summary>
        private int _proxy_Port;
        private bool _proxy_Use;
        private bool _proxy_UseDefaultCredentials;
        private bool _checkForUpdatesOnStartup = true;
        /// <summary>
        /// Constants.MIN_DATE marks an install date that has not been set.
        /// </summary>
        private DateTime _installDate = Constants.MIN_DATE;
        /// <summary>
        /// Nullable so that an id that was never set can be told apart; the InstallationId getter
        /// replaces both null and Guid.Empty.
        /// </summary>
        private Guid? _installationId;
        private string _localeThreeLetterIsoCode;
        private bool _useSystemLocale = true;
        private string _subRegionName;
        private bool _cloudRememberMe;
        private bool _isCloudAccountRegistered;
        private string _lastUsedCloudEmailAddress;
        private string _lastUsedCloudPassword;
        private bool _isDeleted;
        /// <summary>
        /// Three states: null (not checked yet), true or false.
        /// </summary>
        private bool? _canUseWindowsManagement;
        /// <summary>
        /// Stays null until a check time is assigned; Update and Insert pass null through as it is.
        /// </summary>
        private DateTime? _windowsManagementLastChecked;

        #region Fields

        /// <summary>
        /// The setter is public, so changing this value sends a later Update or Delete to a
        /// different row.
        /// </summary>
        public int SettingId
        {
            get
            {
                return _settingId;
            }
            set
            {
                _settingId = value;
            }
        }

        public bool BackupAuto
        {
            get
            {
                return _backupAuto;
            }
            set
            {
                _backupAuto = value;
            }
        }

        /// <summary>
        /// No lower or upper bound is enforced; 0 or a negative count is stored as given.
        /// </summary>
        public int BackupKeep
        {
            get
            {
                return _backupKeep;
            }
            set
            {
                _backupKeep = value;
            }
        }

        /// <summary>
        /// Falls back to a Backup subfolder under DataHandler.DataFolder the first time it is read.
        /// DataFolder has to end with a path separator for the concatenation to form a valid path.
        /// </summary>
        public string BackupLocation
        {
            get
            {
                // Only null triggers the default, so an empty string set by a caller is kept and
                // saved as empty. With DataFolder "C:\Data\" the default becomes
                // "C:\Data\Backup\".
                if (_backupLocation == null)
                {
                    // The default is cached in the field, so Update and Insert store a real path
                    // rather than NULL.
                    _backupLocation = DataHandler.DataFolder + @"Backup\";
                }
                return _backupLocation;
            }
            set
            {
                _backupLocation = value;
            }
        }

        public bool CheckForUpdatesOnStartup
        {
            get
            {
                return _checkForUpdatesOnStartup;
            }
            set
            {
                _checkForUpdatesOnStartup = value;
            }
        }

        public bool UseSystemLocale
        {
            get
            {
                return _useSystemLocale;
            }
            set
            {
                _useSystemLocale = value;
            }
        }

        /// <summary>
        /// The getter is lazy: a missing or empty id is replaced with a new Guid on first read and
        /// kept in the field. Saving therefore stores the same id that callers have already seen.
        /// </summary>
        public Guid InstallationId
        {
            get
            {
                // Guid.Empty is treated the same as no value, so an empty id loaded from storage
                // gets replaced.
                if (!_installationId.HasValue || _installationId.Equals(Guid.Empty))
                {
                    _installationId = Guid.NewGuid(); // No value found so generate one
                }
                // Value cannot throw here, because the branch above has just ensured there is a
                // non-empty id.
                return _installationId.Value;
            }
            // Any Guid is accepted, but if Guid.Empty is assigned, the next read replaces it with
            // a fresh id and stores that id in the field.
            set
            {
                _installationId = value;
            }
        }

        public string LocaleThreeLetterIsoCode
        {
            get
            {
                return _localeThreeLetterIsoCode;
            }
            set
            {
                _localeThreeLetterIsoCode = value;
            }
        }

        public string SubRegionName
        {
            get
            {
                return _subRegionName;
            }
            set
            {
                _subRegionName = value;
            }
        }

        public string Proxy_User
        {
            get
            {
                return _proxy_User;
            }
            set
            {
                _proxy_User = value;
            }
        }

        public string Proxy_Pass
        {
            get
            {
                return _proxy_Pass;
            }
            set
            {
                _proxy_Pass = value;
            }
        }

        public string Proxy_Server
        {
            get
            {
                return _proxy_Server;
            }
            set
            {
                _proxy_Server = value;
            }
        }

        public int Proxy_Port
        {
            get
            {
                return _proxy_Port;
            }
            set
            {
                _proxy_Port = value;
            }
        }

        public bool Proxy_Use
        {
            get
            {
                return _proxy_Use;
            }
            set
            {
                _proxy_Use = value;
            }
        }

        public bool Proxy_UseDefaultCredentials
        {
            get
            {
                return _proxy_UseDefaultCredentials;
            }
            set
            {
                _proxy_UseDefaultCredentials = value;
            }
        }

        /// <summary>
        /// No check is made; a value equal to Constants.MIN_DATE is written by Update and Insert
        /// just like any other date.
        /// </summary>
        public DateTime InstallDate
        {
            get
            {
                return _installDate;
            }
            set
            {
                _installDate = value;
            }
        }
        public bool CloudRememberMe
        {
            get
            {
                return _cloudRememberMe;
            }
            set
            {
                _cloudRememberMe = value;
            }
        }
        public bool IsCloudAccountRegistered
        {
            get
            {
                return _isCloudAccountRegistered;
            }
            set
            {
                _isCloudAccountRegistered = value;
            }
        }
        public string LastUsedCloudEmailAddress
        {
            get
            {
                return _lastUsedCloudEmailAddress;
            }
            set
            {
                _lastUsedCloudEmailAddress = value;
            }
        }
        public string LastUsedCloudPassword
        {
            get
            {
                return _lastUsedCloudPassword;
            }
            set
            {
                _lastUsedCloudPassword = value;
            }
        }
        /// <summary>
        /// The setter changes memory only. Update writes whatever value is in memory, so Update can
        /// also set the column back to false, while Delete only ever writes true.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return _isDeleted;
            }
            set
            {
                _isDeleted = value;
            }
        }
        /// <summary>
        /// Null means not yet checked; it is stored as NULL alongside WindowsManagementLastChecked.
        /// </summary>
        public bool? CanUseWindowsManagement
        {
            get
            {
                return _canUseWindowsManagement;
            }
            set
            {
                _canUseWindowsManagement = value;
            }
        }
        /// <summary>
        /// Paired with CanUseWindowsManagement; the two properties are set independently, and
        /// nothing here keeps them in step.
        /// </summary>
        public DateTime? WindowsManagementLastChecked
        {
            get
            {
                return _windowsManagementLastChecked;
            }
            set
            {
                _windowsManagementLastChecked = value;
            }
        }
        #endregion
        #region Update
        /// <summary>
        /// Writes every setting back to the row matched by SettingId. The order of the dictionary
        /// has no effect because the parameters are bound by name.
        /// </summary>
        public bool Update()
        {
            // InstallationId is not in the SET list, so Update neither writes a changed id nor
            // triggers id generation. Reading BackupLocation for its parameter stores the default
            // path if none was set. The result is whatever CallSqlText reports; this method does
            // not itself check how many rows matched SettingId.
            bool sucess = DataHandler.CallSqlText("UPDATE SystemSetting" +
                                                " SET [LastUsedCloudPassword]=@LastUsedCloudPassword" +
                                                    ", [LastUsedCloudEmailAddress]=@LastUsedCloudEmailAddress" +
                                                    ", [IsCloudAccountRegistered]=@IsCloudAccountRegistered" +
                                                    ", [CloudRememberMe]=@CloudRememberMe" +
                                                    ", [BackupAuto]=@BackupAuto" +
                                                    ", [BackupKeep]=@BackupKeep, [BackupLocation]=@BackupLocation" +
                                                    ", [Proxy_User]=@Proxy_User" +
                                                    ", [Proxy_Pass]=@Proxy_Pass" +
                                                    ", [Proxy_Server]=@Proxy_Server" +
                                                    ", [Proxy_Port]=@Proxy_Port" +
                                                    ", [Proxy_Use]=@Proxy_Use" +
                                                    ", [Proxy_UseDefaultCredentials]=@Proxy_UseDefaultCredentials" +
                                                    ", [CheckForUpdatesOnStartup]=@CheckForUpdatesOnStartup" +
                                                    ", [InstallDate]=@InstallDate" +
                                                    ", [IsDeleted]=@IsDeleted" +
                                                    ", UseSystemLocale=@UseSystemLocale" +
                                                    ", LocaleThreeLetterIsoCode=@LocaleThreeLetterIsoCode" +
                                                    ", SubRegionName=@SubRegionName" +
                                                    ", CanUseWindowsManagement=@CanUseWindowsManagement" +
                                                    ", WindowsManagementLastChecked=@WindowsManagementLastChecked" +
                                                " WHERE SettingId = @SettingId", 
                                                    new Dictionary<string, object>
							{
								{ "@LastUsedCloudPassword", this.LastUsedCloudPassword },
								{ "@LastUsedCloudEmailAddress", this.LastUsedCloudEmailAddress },
								{ "@IsCloudAccountRegistered", this.IsCloudAccountRegistered },
								{ "@CloudRememberMe", this.CloudRememberMe },
								{ "@BackupAuto", this.BackupAuto },
								{ "@BackupKeep", this.BackupKeep },
								{ "@BackupLocation", this.BackupLocation },
								{ "@Proxy_User", this.Proxy_User },
								{ "@Proxy_Pass", this.Proxy_Pass },
								{ "@Proxy_Server", this.Proxy_Server },
								{ "@Proxy_Port", this.Proxy_Port },
								{ "@Proxy_Use", this.Proxy_Use },
								{ "@Proxy_UseDefaultCredentials", this.Proxy_UseDefaultCredentials },
								{ "@CheckForUpdatesOnStartup", this.CheckForUpdatesOnStartup },
								{ "@InstallDate", this.InstallDate },
								{ "@IsDeleted", this.IsDeleted },
								{ "@UseSystemLocale", this.UseSystemLocale },
								{ "@LocaleThreeLetterIsoCode", this.LocaleThreeLetterIsoCode },
								{ "@SubRegionName", this.SubRegionName },
								{ "@SettingId", this.SettingId },
								{ "@CanUseWindowsManagement", this.CanUseWindowsManagement },
								{ "@WindowsManagementLastChecked", this.WindowsManagementLastChecked },
							});

            // Passed back unchanged. No in-memory state is altered by Update except the
            // BackupLocation default being stored in its field.
            return sucess;
        }
        #endregion

        #region Insert
        /// <summary>
        /// Inserts the settings row and sets SettingId from the new rowid; the InstallationId
        /// written is the one already in use.
        /// </summary>
        public bool Insert()
        {
            // The command holds two statements, and the returned scalar comes from the trailing
            // SELECT last_insert_rowid(). SettingId is left out of the column list. Reading
            // this.InstallationId here generates and keeps a new id if none exists yet. The id is
            // sent as text through Guid.ToString(), which produces the hyphenated 8-4-4-4-12 hex
            // form.
            object val = DataHandler.CallSqlScalar("INSERT INTO SystemSetting " + 
                                                    "([LastUsedCloudPassword], [LastUsedCloudEmailAddress], [IsCloudAccountRegistered], [CloudRememberMe], [BackupAuto], [BackupKeep], [BackupLocation], [Proxy_User], [Proxy_Pass], [Proxy_Server], [Proxy_Port], [Proxy_Use], [Proxy_UseDefaultCredentials], [CheckForUpdatesOnStartup], [InstallDate], [IsDeleted], [UseSystemLocale], [LocaleThreeLetterIsoCode], [SubRegionName], [CanUseWindowsManagement], [WindowsManagementLastChecked], [InstallationId]) VALUES " + 
                                                    "(@LastUsedCloudPassword, @LastUsedCloudEmailAddress, @IsCloudAccountRegistered, @CloudRememberMe, @BackupAuto, @BackupKeep, @BackupLocation, @Proxy_User, @Proxy_Pass, @Proxy_Server, @Proxy_Port, @Proxy_Use, @Proxy_UseDefaultCredentials, @CheckForUpdatesOnStartup, @InstallDate, @IsDeleted, @UseSystemLocale, @LocaleThreeLetterIsoCode, @SubRegionName, @CanUseWindowsManagement, @WindowsManagementLastChecked, @InstallationId); SELECT last_insert_rowid()",
                                                        new Dictionary<string, object>
							{
								{ "@LastUsedCloudPassword", this.LastUsedCloudPassword },
								{ "@LastUsedCloudEmailAddress", this.LastUsedCloudEmailAddress },
								{ "@IsCloudAccountRegistered", this.IsCloudAccountRegistered },
								{ "@CloudRememberMe", this.CloudRememberMe },
								{ "@BackupAuto", this.BackupAuto },
								{ "@BackupKeep", this.BackupKeep },
								{ "@BackupLocation", this.BackupLocation },
								{ "@Proxy_User", this.Proxy_User },
								{ "@Proxy_Pass", this.Proxy_Pass },
								{ "@Proxy_Server", this.Proxy_Server },
								{ "@Proxy_Port", this.Proxy_Port },
								{ "@Proxy_Use", this.Proxy_Use },
								{ "@Proxy_UseDefaultCredentials", this.Proxy_UseDefaultCredentials },
								{ "@CheckForUpdatesOnStartup", this.CheckForUpdatesOnStartup },
								{ "@InstallDate", this.InstallDate },
								{ "@IsDeleted", this.IsDeleted },
								{ "@UseSystemLocale", this.UseSystemLocale },
								{ "@LocaleThreeLetterIsoCode", this.LocaleThreeLetterIsoCode },
								{ "@SubRegionName", this.SubRegionName },
								{ "@CanUseWindowsManagement", this.CanUseWindowsManagement },
								{ "@WindowsManagementLastChecked", this.WindowsManagementLastChecked },
								{ "@InstallationId", this.InstallationId.ToString() }
							});


            // A null scalar leaves SettingId unchanged and makes Insert report failure.
            if (val != null)
            {
                // The boxed long must be unboxed before it is narrowed to int.
                SettingId = (int)(long)val;

                // Success here means a rowid came back and SettingId now points at the new row, so
                // Update and Delete can follow.
                return true;
            }

            // Even on failure, the reads above may already have stored a generated InstallationId
            // and the default BackupLocation in their fields.
            return false;
        }
        #endregion


        /// <summary>
        /// Writes a fixed true to IsDeleted in storage; the flag is set in memory
        /// only after the update reports success.
        /// </summary>
        public bool Delete()
        {
            // Only the IsDeleted column changes. Other properties edited in memory are not saved
            // by this call, and the row itself is not removed from the table.
            bool updateSuccess = DataHandler.CallSqlText("UPDATE SystemSetting SET [IsDeleted]=@IsDeleted WHERE SettingId = @SettingId",
                                                            new Dictionary<string, object>
							{
								{ "@IsDeleted", true },
								{ "@SettingId", this.SettingId }
							});


            // On failure, the in-memory flag keeps its previous value, so memory matches what
            // storage last accepted.
            if (updateSuccess)
                this.IsDeleted = true;
            // The boolean from CallSqlText is returned as it is.
            return updateSuccess;
        }
    }

}
