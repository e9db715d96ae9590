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
            string program = Path.Combine(folder, "Program");
            Directory.CreateDirectory(cache);
            Directory.CreateDirectory(program);
            try
            {
                File.Copy(typeof(UpdateForm).Assembly.Location, Path.Combine(folder, "DraveTor.Updater.exe"));
                File.WriteAllText(Path.Combine(program, "DraveTor.Geometrics.dll"), "old");
                File.WriteAllText(Path.Combine(cache, "DraveTor.Geometrics.dll"), "new");
                File.WriteAllText(Path.Combine(cache, "DraveTor.msi"), "installer");
                ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "DraveTor.Updater.exe") + "\" /ApplicationPath:\"" + program + "/\"") { UseShellExecute = false };
                info.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (Process updater = Process.Start(info))
                {
                    Assert.True(updater.WaitForExit(60000));
                }
                // The update lands in the program's folder, not the updater's (the data folder).
                Assert.Equal("new", File.ReadAllText(Path.Combine(program, "DraveTor.Geometrics.dll")));
                Assert.False(File.Exists(Path.Combine(cache, "DraveTor.Geometrics.dll")));
                Assert.True(File.Exists(Path.Combine(cache, "DraveTor.msi")));
                Assert.False(File.Exists(Path.Combine(program, "DraveTor.msi")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
