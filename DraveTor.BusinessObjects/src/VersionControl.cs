/*
 * Records of versioned downloads stored in the VersionControl table, loadable by id or all at
 * once, and saved by insert or update.
 */
using System;
using System.Collections.Generic;
using System.Linq;



namespace DraveTor.BusinessObjects
{
    public class VersionControl : Base.VersionControlAbstract
    {
        public VersionControl()
        {

        }

        public VersionControl(string VersionKey, string Version, DateTime? DateTimeDownloaded, long FileLength)
            : base(VersionKey, Version, DateTimeDownloaded, FileLength)
        {

        }

        #region Database Operations

        public static VersionControl GetVersionControl(int VersionControlId)
        {
            return DataHandler.LoadFromSql<VersionControl>("SELECT * FROM VersionControl WHERE VersionControlId=@VersionControlId", "@VersionControlId", VersionControlId);
        }

        #endregion

        public void Save()
        {
            // IsNew decides between insert and update, rather than an id check as in the settings
            // classes.
            if (this.IsNew)
            {
                Insert();
            }
            else
            {
                this.Update();
            }
        }

       
        public static List<VersionControl> GetAll()
        {
            var data = DataHandler.LoadCollectionFromSql<List<VersionControl>, VersionControl>("SELECT VersionControl.* FROM VersionControl").ToList<VersionControl>();
            // Clears IsDirty on each loaded item so freshly read records start out unmodified.
            data.ForEach(item => item.IsDirty = false );
            return data;
        }


    }
}
