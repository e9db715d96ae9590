using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using DraveTor.Device;
using DraveTor.Geometrics;
using Xunit;

namespace DraveTor.Tests
{
    /// <summary>GT730New against the stick stand-in (stubs/GT730), run as its own process on a pseudo-terminal.</summary>
    public class DeviceTests
    {
        private static readonly DateTime FirstTripStart = new DateTime(2024, 3, 1, 8, 0, 0, DateTimeKind.Utc);
        private static readonly DateTime SecondTripStart = FirstTripStart.AddMinutes(20);

        /// <summary>
        /// The stand-in plugged in with a track of two 300-point trips (one a second, on one road) split by a
        /// 15 minute stop, found and checked the way form_Main finds a stick and checks it on insertion.
        /// </summary>
        private sealed class PluggedStick : IDisposable
        {
            private readonly string _track = Path.GetTempFileName();
            private readonly Process _process;
            public readonly GT730New Stick = new GT730New();

            public PluggedStick(string options = "")
            {
                File.WriteAllLines(_track, new[] { FirstTripStart, SecondTripStart }.SelectMany((start, trip) => Enumerable.Range(0, 300).Select(i =>
                    string.Format(CultureInfo.InvariantCulture, "{0:s}Z, {1}, {2}, 50", start.AddSeconds(i), -33.9 + (trip * 300 + i) * 1e-4, 18.4 + (trip * 300 + i) * 1e-4))));
                string standIn = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GT730.exe");
                _process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", standIn, options, _track))
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true
                });
                string port = _process.StandardOutput.ReadLine()?.Split(' ').Last();

                Assert.Contains(port, SerialPort.GetPortNames());
                UsbDeviceInfo usb = UsbHelper.GetRegisteredComPorts().FirstOrDefault(item => item.Name.Equals(port, StringComparison.OrdinalIgnoreCase));
                Assert.True(GT730New.IsVendorStringSupported(usb?.Vpid));
                Stick.DetectDevice(port);
                Assert.True(Stick.IsPresent);
                Assert.True(Stick.NMEADisable());
                Assert.True(Stick.IsSupported);
            }

            public void Dispose()
            {
                Stick.Dispose();
                _process.StandardInput.Close();
                _process.WaitForExit(10000);
                File.Delete(_track);
            }
        }

        [Fact]
        public void LogDownloadsIntoItsTripsOnlyAfterLoginAndClears()
        {
            using (var plugged = new PluggedStick())
            {
                GT730New stick = plugged.Stick;
                bool cancel = false;
                skytraq_config config = stick.LogConfigureGet();
                // one long record, then short ones: 18 + 599 * 8 bytes in two sectors
                Assert.Equal(4810, config.log_wr_ptr);
                Assert.Equal(config.total_sectors - 2, config.sectors_left);
                Assert.Null(stick.LogDataGet(ref cancel, config, null));

                Assert.True(stick.Login(""));
                byte[] log = stick.LogDataGet(ref cancel, config, null);
                DeviceTrip[] trips = TripDecode.SplitTripsByStopInterval(TripDecode.ProcessBuffer(EnumBufferType.Log, log, null, ref cancel).ToArray(), 300, false, ref cancel);
                Assert.Equal(new[] { FirstTripStart, SecondTripStart }, trips.Select(trip => trip.UniqueIdentifier));
                GeoPoint last = trips[1].Points.Last();
                Assert.Equal(-33.9 + 599e-4, last.Latitude, 4);
                Assert.Equal(18.4 + 599e-4, last.Longitude, 4);
                // the second trip starts on a short record and is given a long one
                Assert.Equal(64, trips[1].Data[0]);

                Assert.True(stick.LogDataClear());
                config = stick.LogConfigureGet();
                Assert.Equal(0, config.log_wr_ptr);
                Assert.Equal(config.total_sectors, config.sectors_left);
            }
        }

        [Fact]
        public void SectorFailingItsChecksumIsReported()
        {
            using (var plugged = new PluggedStick("--corrupt-sector 1"))
            {
                bool cancel = false;
                Assert.True(plugged.Stick.Login(""));
                IOException error = Assert.Throws<IOException>(() => plugged.Stick.LogDataGet(ref cancel, null, null));
                Assert.Contains("Sector 1", error.Message);
            }
        }

        [Fact]
        public void OldGenerationStickTakesAgpsData()
        {
            using (var plugged = new PluggedStick("--old"))
            {
                string source = Path.GetTempFileName();
                string folder = Directory.CreateDirectory(source + ".agps").FullName;
                // more than 64 KiB, so that both checksums count
                File.WriteAllBytes(source, Enumerable.Range(0, 70000).Select(i => (byte)(i * 7)).ToArray());

                Assert.True(plugged.Stick.IsOldGenerationDevice);
                Assert.True(plugged.Stick.AGPSUpdate(new Uri(source).AbsoluteUri, folder));
                Assert.Equal(71, plugged.Stick.AGPSStatus());
                Directory.Delete(folder, true);
                File.Delete(source);
            }
        }

        [Fact]
        public void LongRecordRoundTrip()
        {
            var time = new DateTime(2024, 3, 1, 8, 0, 7, DateTimeKind.Utc);
            byte[] record = Geometry.EncodeLongPoint(EnumFixType.Driving, 18.4241, -33.9249, 25, time, 87);
            int wno = 0, tow = 0, x = 0, y = 0, z = 0, speed = 0;
            TripDecode.DecodeLongEntry(record, ref wno, ref tow, ref x, ref y, ref z, ref speed);
            double longitude = 0, latitude = 0, altitude = 0;
            Geometry.Ecef2Geo(x, y, z, ref longitude, ref latitude, ref altitude);

            Assert.Equal(time, Geometry.GpsTime2DateTime(wno, tow));
            Assert.Equal(87, speed);
            Assert.Equal(-33.9249, latitude, 4);
            Assert.Equal(18.4241, longitude, 4);
            Assert.InRange(altitude, 24, 26);
            // A log cut short inside its last record still decodes the records before it.
            bool cancel = false;
            Assert.Equal(time, TripDecode.GetTripPoints(record.Concat(record.Take(10)).ToArray(), null, ref cancel).First().Time);
        }
    }
}
