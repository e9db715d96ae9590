using System;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// A database backup file offered by form_Restore.
    /// </summary>
    public class DatabaseBackup
    {
        public string Filename { get; set; }

        public DateTime BackupDate { get; set; }
    }
}
