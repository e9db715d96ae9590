using System;
using System.IO;
using DraveTor.BusinessObjects;
using DraveTor.UI;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace DraveTor.Tests
{
    /// <summary>
    /// The UI's database backup and restore, and the data templates shipped beside DraveTor.UI, in a temp data folder.
    /// </summary>
    public class UiTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;

        public UiTests()
        {
            Directory.CreateDirectory(_folder);
            DataHandler.Initialise(_folder);
        }

        public void Dispose()
        {
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        private static string Shipped(string Name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Name);
        }

        [Fact]
        public void BackupIsRestoredFromCloudZip()
        {
            File.Copy(Shipped("blank.s3db"), _folder + "llb.s3db");
            string backup = AppUtil.BackupDatabase(_folder + "llb.s3db", _folder + "Backup", true);
            Assert.Equal(_folder + "Backup", Path.GetDirectoryName(backup));
            Assert.Matches(@"^LittleBackup_\d{8}_\d{6}\.lbk$", Path.GetFileName(backup));
            // The upgrade the backup is made for changes the live database.
            DbStructure.CheckFields(null, null, null, () => { });

            // Packed the way the cloud backup packs a copy of the database.
            File.Copy(backup, _folder + "llbTemp.s3db");
            new FastZip().CreateZip(_folder + "llbarchive_restore.zip", _folder, false, "llbTemp.s3db");

            Assert.True(AppUtil.RestoreDatabaseFromZipFile(_folder + "llbarchive_restore.zip"));
            Assert.False(File.Exists(_folder + "llbarchive_restore.zip"));
            Assert.Equal(File.ReadAllBytes(backup), File.ReadAllBytes(_folder + "llb.s3db"));
        }

        [Fact]
        public void BackupToMissingFolderThrowsWhenNotCreated()
        {
            File.Copy(Shipped("blank.s3db"), _folder + "llb.s3db");
            Assert.Throws<DirectoryNotFoundException>(() => AppUtil.BackupDatabase(_folder + "llb.s3db", _folder + "Missing", false));
        }
    }
}
