/*
 * Finds stored place names near a coordinate, drawing on a static in-memory list loaded from
 * GeoName.GetAll. Before searching, the public methods may download the 5-degree block file
 * covering the point, then null the cache so the next GeoNames read reloads it with the new block.
 * Private entries (negative GeoNameId) belong to one device, and public ones have positive ids.
 * Candidates are ranked by squared degree difference, and GeoDistance is used only for the cut-off
 * tests in GetClosestGeoName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraveTor.Geometrics;

namespace DraveTor.BusinessObjects
{
    public class Proximity
    {
        private static List<GeoName> _geoNamesCache;

        public Proximity()
        {
        }

        public static List<GeoName> GeoNames
        {
            get
            {
                // An empty list counts as unloaded, so when there are no rows GetAll runs again on
                // every read.
                if (_geoNamesCache == null || _geoNamesCache.Count == 0)
                    _geoNamesCache = GeoName.GetAll();
                return _geoNamesCache;
            }
        }


        public static List<GeoName> GetList(double Latitude, double Longitude, long DeviceId)
        {
            // For 51.5, -0.1 this yields P050M000_P055M005.gz: each part is a sign letter plus the
            // coordinate truncated toward zero to a multiple of 5, and the second pair is the
            // point moved 5 degrees further from zero.
            var blockName = Proximity.Sign(Latitude) + Proximity.Limit(Latitude) + Proximity.Sign(Longitude) + Proximity.Limit(Longitude) + "_" + Proximity.Sign((Latitude > 0) ? Latitude + 5 : Latitude - 5) + Proximity.Limit((Latitude > 0) ? Latitude + 5 : Latitude - 5) + Proximity.Sign((Longitude > 0) ? Longitude + 5 : Longitude - 5) + Proximity.Limit((Longitude > 0) ? Longitude + 5 : Longitude - 5) + ".gz";

            // A block is downloaded only when no cached entry carries its name, and unlike
            // GetClosestGeoName this runs without an internet check.
            if ((from c in GeoNames where c.BlockName == blockName select c).Count() == 0)
            {
                GeoName.DownloadBlock(blockName);
                _geoNamesCache = null;
            }

            // && binds tighter than ||, so this keeps the device's own private entries and all
            // public ones, excludes deleted rows and id zero, and returns at most the 10 nearest.
            List<GeoName> results = (from c in GeoNames where c.GeoNameId < 0 && c.DeviceId == DeviceId && c.IsDeleted == false || c.GeoNameId > 0 && c.IsDeleted == false orderby (Latitude - c.Latitude) * (Latitude - c.Latitude) + (Longitude - c.Longitude) * (Longitude - c.Longitude) select c).Take(10).Where(c => c.IsDeleted == false).ToList();


            return results;

        }


        public static GeoName GetClosestGeoName(bool IncludePublicGeoNames, double Latitude, double Longitude, int DeviceId, bool HasInternetConnection)
        {
            if (IncludePublicGeoNames && HasInternetConnection)
            {
                var downloadFilename = Proximity.Sign(Latitude) + Proximity.Limit(Latitude) + Proximity.Sign(Longitude) + Proximity.Limit(Longitude) + "_" + Proximity.Sign( (Latitude > 0) ? Latitude+5 : Latitude-5) + Proximity.Limit( (Latitude > 0) ? Latitude+5 : Latitude-5) + Proximity.Sign((Longitude > 0) ? Longitude+5 : Longitude-5) + Proximity.Limit((Longitude > 0) ? Longitude+5 : Longitude-5) + ".gz";

                if ((from c in GeoNames where c.BlockName == downloadFilename select c).ToList().Count == 0)
                {
                    GeoName.DownloadBlock(downloadFilename);
                    _geoNamesCache = null;
                }
            }

            var result = GetImmediate(Latitude, Longitude, DeviceId, true);
            // A private entry wins whenever it lies within 400 GeoDistance units, even if a public
            // one is closer; the public fallback below allows up to 10000.
            if (result != null) { if (Geometry.GeoDistance(Latitude, Longitude, result.Latitude, result.Longitude) <= 400) return result; }

            if (IncludePublicGeoNames)
            {
                var result2 = GetImmediate(Latitude, Longitude, DeviceId, false);
                if (result2 != null) { if (Geometry.GeoDistance(Latitude, Longitude, result2.Latitude, result2.Longitude) <= 10000) return result2; }
            }
            return null;
        }

        private static GeoName GetImmediate(double Latitude, double Longitude, int DeviceId, bool IsPrivate)
        {
            GeoName[] results = null;
                
            if (IsPrivate)
                results = (GeoName[])(from c in GeoNames where c.GeoNameId < 0 && c.DeviceId == DeviceId && c.IsDeleted == false orderby SquaredDegreeDistance(Latitude, Longitude, c.Latitude, c.Longitude) select c).ToArray<GeoName>();
            else
                results = (GeoName[])(from c in GeoNames where c.GeoNameId > 0 && c.IsDeleted == false orderby SquaredDegreeDistance(Latitude, Longitude, c.Latitude, c.Longitude) select c).ToArray<GeoName>();
            
            return results.FirstOrDefault();
        }

        /* Measure the distance between two points. You don't have to
           * use Pythagoras' theorem - Euclid will do! */
        private static double SquaredDegreeDistance(double SourceX, double SourceY, double targetX, double targetY)
        {
            double result =  Math.Pow((targetX - SourceX),2) +  Math.Pow((targetY - SourceY), 2);
            return result;
        }

        private static string Sign(double Number)
        {
           return (Number > 0) ? "P" : "M";
        }

        private static string Limit(double Number)
        {
            // Truncates toward zero to a multiple of 5, drops the sign and pads to three digits,
            // so -12.3 gives "010".
            return  Convert.ToInt32(Math.Abs(Math.Truncate(Number / 5) * 5)).ToString("000");
        }




        public static void Refresh()
        {
            _geoNamesCache = null;
        }
    }
}
