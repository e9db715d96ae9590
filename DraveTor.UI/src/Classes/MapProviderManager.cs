/*
 * Maps integer map provider ids from EnumMapProvider to GMap.NET providers.
 * GetAvailableMapProviders builds a 12-entry dictionary once and caches it in a static field for
 * later calls, and GetMapProviderById looks ids up in it. ActiveProvider resolves the user's saved
 * id through ProviderFromCode, which also knows ids absent from the dictionary and falls back to
 * GoogleMapProviderEx.Instance. ProviderIdIsActiveMapId compares an id with the saved one,
 * treating alternate and grouped ids as the same provider.
 */
using System.Collections.Generic;
using System.Linq;
using GMap.NET.MapProviders;

namespace DraveTor.UI.Classes
{
    public static class MapProviderManager
    {
        /// <summary>
        /// Null until the first GetAvailableMapProviders call. After that the same instance is
        /// returned every time, so changes a caller makes to it persist.
        /// </summary>
        private static Dictionary<int, GMapProvider> _availableMapProviders;
        /// <summary>
        /// The dictionary offers only these 12 ids. Alt ids, the Korea and Near providers, Google
        /// satellite and hybrid, and Yandex satellite are absent, though ProviderFromCode still
        /// resolves them.
        /// </summary>
        public static Dictionary<int, GMapProvider> GetAvailableMapProviders()
        {
            if (_availableMapProviders == null)
            {
                _availableMapProviders = new Dictionary<int, GMapProvider>();
                // Add throws on a repeated key, so each enum value used here must be distinct.
                _availableMapProviders.Add((int)EnumMapProvider.BingMap, GMapProviders.BingMap);

                _availableMapProviders.Add((int)EnumMapProvider.BingSatelliteMap, GMapProviders.BingSatelliteMap);
                _availableMapProviders.Add((int)EnumMapProvider.BingHybridMap, GMapProviders.BingHybridMap);
                // GoogleMap uses GoogleMapProviderEx.Instance rather than a GMapProviders entry,
                // which matches ProviderFromCode.
                _availableMapProviders.Add((int)EnumMapProvider.GoogleMap, GoogleMapProviderEx.Instance);

                _availableMapProviders.Add((int)EnumMapProvider.GoogleTerrainMap, GMapProviders.GoogleTerrainMap);
                _availableMapProviders.Add((int)EnumMapProvider.GoogleChinaMap, GMapProviders.GoogleChinaMap);
                _availableMapProviders.Add((int)EnumMapProvider.GoogleChinaSatelliteMap, GMapProviders.GoogleChinaSatelliteMap);
                _availableMapProviders.Add((int)EnumMapProvider.GoogleChinaHybridMap, GMapProviders.GoogleChinaHybridMap);
                _availableMapProviders.Add((int)EnumMapProvider.GoogleChinaTerrainMap, GMapProviders.GoogleChinaTerrainMap);


                _availableMapProviders.Add((int)EnumMapProvider.OpenStreetMap, GMapProviders.OpenStreetMap);
                _availableMapProviders.Add((int)EnumMapProvider.Yandex, GMapProviders.YandexMap);
                _availableMapProviders.Add((int)EnumMapProvider.YandexHybrid, GMapProviders.YandexHybridMap);
            }
            return _availableMapProviders;
        }
        /// <summary>
        /// First throws InvalidOperationException when the id is not a key, for example a
        /// BingHybridMapAlt id, so callers must pass one of the dictionary's ids.
        /// </summary>
        public static GMapProvider GetMapProviderById(int MapProviderId)
        {
            return GetAvailableMapProviders().Where(item => item.Key == MapProviderId).First().Value;
        }



        /// <summary>
        /// Falls back to id 0 when settings are not loaded. ProviderFromCode then returns whatever
        /// 0 maps to, or GoogleMapProviderEx.Instance if 0 matches no case.
        /// </summary>
        public static GMapProvider ActiveProvider
        {
            get
            {
                int ActiveMapProviderId = 0;
                if (Program.UserSettings != null)
                {
                    ActiveMapProviderId = Program.UserSettings.MapProviderId;
                }
                return ProviderFromCode(ActiveMapProviderId);
            }
        }

        /// <summary>
        /// Reads Program.UserSettings without a null check, so settings must be loaded first. Each
        /// rule below runs only while no earlier rule has matched, and it makes two ids count as
        /// equal when both belong to one group.
        /// </summary>
        public static bool ProviderIdIsActiveMapId(int MapProviderId)
        {
            int ActiveMapProviderId = Program.UserSettings.MapProviderId;

            bool Value = (MapProviderId == ActiveMapProviderId);

            // A hybrid id and its Alt id resolve to the same provider in ProviderFromCode, so
            // either one matches the other. The Korea, Near and Yandex lines follow the same
            // pattern.
            if (!Value) Value |= ((MapProviderId == (int)EnumMapProvider.BingHybridMap || MapProviderId == (int)EnumMapProvider.BingHybridMapAlt) && (ActiveMapProviderId == (int)EnumMapProvider.BingHybridMap || ActiveMapProviderId == (int)EnumMapProvider.BingHybridMapAlt));
            if (!Value) Value |= ((MapProviderId == (int)EnumMapProvider.GoogleKoreaHybridMap || MapProviderId == (int)EnumMapProvider.GoogleKoreaHybridMapAlt) && (ActiveMapProviderId == (int)EnumMapProvider.GoogleKoreaHybridMap || ActiveMapProviderId == (int)EnumMapProvider.GoogleKoreaHybridMapAlt));
            if (!Value) Value |= ((MapProviderId == (int)EnumMapProvider.NearHybrid || MapProviderId == (int)EnumMapProvider.NearHybridAlt) && (ActiveMapProviderId == (int)EnumMapProvider.NearHybrid || ActiveMapProviderId == (int)EnumMapProvider.NearHybridAlt));
            // This group is a numeric range: every id whose value lies from OpenStreetMap to
            // OpernCycleMapLandscape inclusive matches any other id in it. ProviderFromCode maps
            // the four named ids in this range to the OpenStreetMap provider.
            if (!Value) Value |= (MapProviderId >= (int)EnumMapProvider.OpenStreetMap && MapProviderId <= (int)EnumMapProvider.OpernCycleMapLandscape && ActiveMapProviderId >= (int)EnumMapProvider.OpenStreetMap && ActiveMapProviderId <= (int)EnumMapProvider.OpernCycleMapLandscape);
            if (!Value) Value |= ((MapProviderId == (int)EnumMapProvider.YandexHybrid || MapProviderId == (int)EnumMapProvider.YandexHybridAlt) && (ActiveMapProviderId == (int)EnumMapProvider.YandexHybrid || ActiveMapProviderId == (int)EnumMapProvider.YandexHybridAlt));

            return Value;
        }



        /// <summary>
        /// Resolves any id, including Alt ids and ids missing from the dictionary. Several ids
        /// share one provider, and an id matching no case gets GoogleMapProviderEx.Instance. The
        /// parameter is a long, so int ids widen implicitly.
        /// </summary>
        private static GMapProvider ProviderFromCode(long providerCode)
        {
            switch (providerCode)
            {
                case (long)EnumMapProvider.BingMap: return GMapProviders.BingMap;
                case (long)EnumMapProvider.BingSatelliteMap: return GMapProviders.BingSatelliteMap;
                case (long)EnumMapProvider.BingHybridMap: return GMapProviders.BingHybridMap;
                case (long)EnumMapProvider.BingHybridMapAlt: return GMapProviders.BingHybridMap;
                case (long)EnumMapProvider.GoogleMap: return GoogleMapProviderEx.Instance;
                case (long)EnumMapProvider.GoogleSatellite: return GMapProviders.GoogleSatelliteMap;
                case (long)EnumMapProvider.GoogleHybrid: return GMapProviders.GoogleHybridMap;
                case (long)EnumMapProvider.GoogleTerrainMap: return GMapProviders.GoogleTerrainMap;
                case (long)EnumMapProvider.GoogleChinaMap: return GMapProviders.GoogleChinaMap;
                case (long)EnumMapProvider.GoogleChinaSatelliteMap: return GMapProviders.GoogleChinaSatelliteMap;
                case (long)EnumMapProvider.GoogleChinaHybridMap: return GMapProviders.GoogleChinaHybridMap;
                case (long)EnumMapProvider.GoogleChinaTerrainMap: return GMapProviders.GoogleChinaTerrainMap;
                case (long)EnumMapProvider.GoogleKoreaMap: return GMapProviders.GoogleKoreaMap;
                case (long)EnumMapProvider.GoogleKoreaSatelliteMap: return GMapProviders.GoogleKoreaSatelliteMap;
                case (long)EnumMapProvider.GoogleKoreaHybridMap: return GMapProviders.GoogleKoreaHybridMap;
                case (long)EnumMapProvider.GoogleKoreaHybridMapAlt: return GMapProviders.GoogleKoreaHybridMap;
                case (long)EnumMapProvider.NearMap: return GMapProviders.NearMap;
                case (long)EnumMapProvider.NearSatellite: return GMapProviders.NearSatelliteMap;
                case (long)EnumMapProvider.NearHybrid: return GMapProviders.NearHybridMap;
                case (long)EnumMapProvider.NearHybridAlt: return GMapProviders.NearHybridMap;
                case (long)EnumMapProvider.OpenStreetMap: return GMapProviders.OpenStreetMap;
                case (long)EnumMapProvider.OpenCycleMap: return GMapProviders.OpenStreetMap;
                case (long)EnumMapProvider.OpernCycleMapTransport: return GMapProviders.OpenStreetMap;
                case (long)EnumMapProvider.OpernCycleMapLandscape: return GMapProviders.OpenStreetMap;
                case (long)EnumMapProvider.Yandex: return GMapProviders.YandexMap;
                case (long)EnumMapProvider.YandexSatellite: return GMapProviders.YandexSatelliteMap;
                case (long)EnumMapProvider.YandexHybrid: return GMapProviders.YandexHybridMap;
                case (long)EnumMapProvider.YandexHybridAlt: return GMapProviders.YandexHybridMap;
                default: return GoogleMapProviderEx.Instance;
            }
        }
    }
}
