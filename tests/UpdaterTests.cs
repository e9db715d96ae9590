using System.Diagnostics;
using System.IO;
using DraveTor.Updater;
using Xunit;

namespace DraveTor.Tests
{
    public class UpdaterTests
    {
        [Fact]
        public void UpdaterCopiesUpdateCacheIntoPlaceAndSkipsMsi()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string cache = Path.Combine(folder, "UpdateCache");
            Directory.CreateDirectory(cache);
            try
            {
                File.Copy(typeof(UpdateForm).Assembly.Location, Path.Combine(folder, "DraveTor.Updater.exe"));
                File.WriteAllText(Path.Combine(folder, "DraveTor.Geometrics.dll"), "old");
                File.WriteAllText(Path.Combine(cache, "DraveTor.Geometrics.dll"), "new");
                File.WriteAllText(Path.Combine(cache, "DraveTor.msi"), "installer");
                ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "DraveTor.Updater.exe") + "\" /ApplicationPath:\"" + folder + "/\"") { UseShellExecute = false };
                info.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (Process updater = Process.Start(info))
                {
                    Assert.True(updater.WaitForExit(60000));
                }
                Assert.Equal("new", File.ReadAllText(Path.Combine(folder, "DraveTor.Geometrics.dll")));
                Assert.False(File.Exists(Path.Combine(cache, "DraveTor.Geometrics.dll")));
                Assert.True(File.Exists(Path.Combine(cache, "DraveTor.msi")));
                Assert.False(File.Exists(Path.Combine(folder, "DraveTor.msi")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
