using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DraveTor.BusinessObjects.Base
{
    /// <summary>
    /// Represents version of the update distribution file.
    /// </summary>
    public abstract class VersionControlAbstract
    {
        #region FIELDS

        /// <summary>
        /// Set only by the property setters when a value really changes, and cleared only after a
        /// successful Update or Insert.
        /// </summary>
        private bool _isDirty;
        private int _versionControlId;
        private string _versionKey;
        private string _version;
        private DateTime? _dateTimeDownloaded;
        private long _fileLength;
        private bool _isDeleted;

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Indicates whether an operation should be performed on the object.
        /// </summary>
        public bool IsDirty
        {
            get { return _isDirty; }
            set { _isDirty = value; }
        }

        /// <summary>
        /// Denotes whether this is a new instance. If yes, an SQL insert has to be performed on the DB.
        /// </summary>
        public bool IsNew
        {
            // An id of 0 means no row has been inserted yet. Insert assigns the id from the new
            // row.
            get { return VersionControlId == 0; }
        }

        /// <summary>
        /// Primary key.
        /// </summary>
        public int VersionControlId
        {
            get { return _versionControlId; }
            set
            {
                if (_versionControlId != value)
                {
                    _versionControlId = value;
                    // Marks dirty only on a real change, so assigning the same value twice never
                    // forces a needless save. All setters below follow this rule.
                    _isDirty = true;
                }
            }
        }

        /// <summary>
        /// The version's key by which an update is mapped.
        /// </summary>
        public string VersionKey
        {
            get { return _versionKey; }
            set
            {
                if (_versionKey != value)
                {
                    _versionKey = value;
                    _isDirty = true;
                }
            }
        }

        /// <summary>
        /// The current version.
        /// </summary>
        public string Version
        {
            get { return _version; }
            set
            {
                if (_version != value)
                {
                    _version = value;
                    _isDirty = true;
                }
            }
        }

        /// <summary>
        /// The date/time when the update has been downloaded. This value may be null.
        /// </summary>
        public DateTime? DateTimeDownloaded
        {
            get { return _dateTimeDownloaded; }
            set 
            { 
                if (_dateTimeDownloaded != value)
                {
                    _dateTimeDownloaded = value;
                    _isDirty = true;
                }
            }
        }

        /// <summary>
        /// The length of the downloaded file.
        /// </summary>
        public long FileLength
        {
            get { return _fileLength; }
            set 
            {
                if (_fileLength != value)
                {
                    _fileLength = value;
                    _isDirty = true;
                }
            }
        }

        /// <summary>
        /// Indicates whether this version control object has been deleted from the database table.
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public VersionControlAbstract()
        {
        }

        /// <summary>
        /// Parametrized constructor. Created for new objects.
        /// </summary>
        public VersionControlAbstract(string VersionKey, string Version, DateTime? DateTimeDownloaded, long FileLength)
        {
            // Assigning through the properties rather than the fields means a new object with any
            // non-default value starts out dirty.
            this.VersionKey = VersionKey;
            this.Version = Version;
            this.DateTimeDownloaded = DateTimeDownloaded;
            this.FileLength = FileLength;
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Updates VersionControl table.
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            // UPDATE does not touch IsDeleted. A soft-deleted row stays deleted when it is
            // updated.
            var success = DataHandler.CallSqlText("UPDATE VersionControl SET VersionKey = @VersionKey, " +
                                                "Version = @Version, " +
                                                "DateTimeDownloaded = @DateTimeDownloaded, " +
                                                "FileLength = @FileLength" +
                                                " WHERE VersionControlId=@VersionControlId",

                new Dictionary<string, object>
                {
                    {"@VersionKey", VersionKey },
                    {"@Version", Version },
                    {"@DateTimeDownloaded", DateTimeDownloaded},
                    {"@VersionControlId", VersionControlId },
                    {"@FileLength", FileLength }
                });

            // Dirty is cleared only on success, so a failed update leaves the object marked for
            // another attempt.
            if (success) _isDirty = false;
            return success;
        }

        /// <summary>
        /// Inserts a new VersionControl row.
        /// </summary>
        /// <returns></returns>
        public bool Insert()
        {
            // The INSERT and last_insert_rowid() run as one command. The scalar result is the new
            // row's id, which SQLite returns as a 64-bit integer.
            var result = DataHandler.CallSqlScalar("INSERT INTO VersionControl (VersionKey, " +
                                                    "Version, " +
                                                    "DateTimeDownloaded, " +
                                                    "FileLength)" +
                                                    " VALUES (@VersionKey, " +
                                                    "@Version, " +
                                                    "@DateTimeDownloaded, " +
                                                    "@FileLength);" +
                                                    " SELECT last_insert_rowid()",

                new Dictionary<string, object>
                {   {"@VersionKey", VersionKey },
                    {"@Version", Version },
                    {"@DateTimeDownloaded", DateTimeDownloaded},
                    {"@FileLength", FileLength }
                });

            if (result != null)
            {
                // The id is set through the property, which marks the object dirty. Dirty must be
                // cleared after this line, not before, or a saved object would still look unsaved.
                VersionControlId = (int)(Int64)result;
                _isDirty = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes the instance from the database.
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            // This is a soft delete. The row stays in the table with IsDeleted = 1, so it can
            // still be read back.
            bool success =  DataHandler.CallSqlText("UPDATE VersionControl SET IsDeleted = 1 WHERE VersionControlId=@VersionControlId",
              new Dictionary<string, object>
                  {
                      {"@VersionControlId", VersionControlId }
                  });

            // The local flag is set only after the database call succeeds. This keeps the object
            // and the row in agreement.
            if (success) IsDeleted = true;
            return success;
        }

        #endregion
    }
}
