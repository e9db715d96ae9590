using DraveTor.Geometrics;
using System;
using System.Linq;
using Xunit;

namespace DraveTor.Tests
{
    public class GeometricsTests
    {
        private static readonly GeoPoint London = new GeoPoint(EnumFixType.Full, 51.5074, -0.1278);
        private static readonly GeoPoint Paris = new GeoPoint(EnumFixType.Full, 48.8566, 2.3522);

        [Fact]
        public void InitialiseSetsTheUnitUsedByTheConversions()
        {
            var raised = 0;
            InitialisedHandler handler = e => raised++;
            Geometry.Initialised += handler;
            Geometry.Initialise(EnumDistanceUnit.Miles, "Europe/London", "£", "GBP", true);
            Geometry.Initialised -= handler;

            Assert.Equal(1, raised);
            Assert.Equal("Europe/London", Geometry.TimeZone.IanaTimeZone);
            Assert.Equal("mi", Geometry.DistanceSymbol);
            Assert.Equal(62.137, Geometry.KilometersToDistance(100), 3);
            Assert.Equal(100, Geometry.DistanceToKilometers(62.137), 2);

            Geometry.Initialise(EnumDistanceUnit.Kilometers, "Europe/London", null, null, false);
            Assert.Equal(100, Geometry.KilometersToDistance(100));
        }

        [Fact]
        public void DistancesAreMetresForGeoDistanceAndKilometresAlongATrack()
        {
            Assert.Equal(343.5, Geometry.GeoDistance(London.Latitude, London.Longitude, Paris.Latitude, Paris.Longitude) / 1000, 0);
            // The repeated point adds nothing rather than turning the sum into NaN.
            Assert.Equal(687.1, Geometry.CalculateDistance(new[] { London, Paris, Paris, London }), 0);
        }

        [Fact]
        public void CleanPointsMarksAJumpASpikeAndAStandstillButNotAMoveAfterAStop()
        {
            var start = new DateTime(2024, 3, 1, 8, 0, 0, DateTimeKind.Utc);
            var track = Enumerable.Range(0, 10).Select(i => new GeoPoint(EnumFixType.Full, 51.5, -0.1 + i * 0.0014) { Time = start.AddSeconds(i * 10) }).ToList();
            track[3].Latitude += 0.004;   // 445 m out and back: a switch-back
            track[6].Latitude += 0.5;     // 55 km in 10 s: a jump
            track[8].Longitude = track[7].Longitude;   // standing still
            track.Add(new GeoPoint(EnumFixType.Full, 55.0, -0.1) { Time = start.AddSeconds(1000) });
            track.Add(new GeoPoint(EnumFixType.Full, 55.0, -0.0986) { Time = start.AddSeconds(1010) });

            var changed = false;
            Geometry.CleanPoints(track.ToArray(), 300, ref changed);

            Assert.True(changed);
            Assert.Equal(new[] { 3, 6, 8 }, Enumerable.Range(0, track.Count).Where(i => track[i].IsSpurious));
        }
    }
}
