using System;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using NLog;
using DraveTor.BusinessObjects;

namespace DraveTor.UI
{
    /// <summary>
    /// Database backup and restore, and the online registration report (AppUtil.Online.cs).
    /// </summary>
    public static partial class AppUtil
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Copies the database file as it is into the backup folder, as LittleBackup_&lt;timestamp&gt;.lbk,
        /// and returns the path of the copy. A missing folder throws DirectoryNotFoundException
        /// unless CreateFolder is set.
        /// </summary>
        public static string BackupDatabase(string DatabaseFile, string BackupFolder, bool CreateFolder)
        {
            if (CreateFolder)
            {
                Directory.CreateDirectory(BackupFolder);
            }
            string backupFile = Path.Combine(BackupFolder, "LittleBackup_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".lbk");
            File.Copy(DatabaseFile, backupFile, true);
            _logger.Info("Database '{0}' backed up to '{1}'", DatabaseFile, backupFile);
            return backupFile;
        }

        /// <summary>
        /// Writes the database held in the zip (its first .s3db entry) over the live database and
        /// deletes the zip. Returns false, and keeps the zip, when it holds no database.
        /// </summary>
        public static bool RestoreDatabaseFromZipFile(string ZipFileName)
        {
            using (var zip = new ZipFile(ZipFileName))
            {
                ZipEntry entry = zip.Cast<ZipEntry>().FirstOrDefault(item => item.IsFile && item.Name.EndsWith(".s3db", StringComparison.OrdinalIgnoreCase));
                if (entry == null)
                {
                    return false;
                }
                DataHandler.Disconnect();
                using (Stream input = zip.GetInputStream(entry))
                using (Stream output = File.Create(DataHandler.DataFolder + "llb.s3db"))
                {
                    input.CopyTo(output);
                }
            }
            File.Delete(ZipFileName);
            return true;
        }
    }
}
