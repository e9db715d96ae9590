// Stand-in for GMap.NET (namespace GMap.NET.MapProviders), written from DraveTor's callers; not
// GMap.NET's code. No tile can be fetched here, so a provider is only a named instance.
using System;
using System.Net;

namespace GMap.NET.MapProviders
{
    /// <summary>A source of map tiles. Derive from it for a custom provider.</summary>
    public abstract class GMapProvider
    {
        /// <summary>The proxy tile requests would use.</summary>
        public static IWebProxy WebProxy { get; set; }

        /// <summary>The credentials tile requests would use.</summary>
        public static ICredentials Credential { get; set; }

        /// <summary>The provider's name; the class name unless a provider overrides it.</summary>
        public virtual string Name
        {
            get { return GetType().Name; }
        }
    }

    /// <summary>The stock providers.</summary>
    public static class GMapProviders
    {
        public static readonly GMapProvider BingMap = new NamedProvider(nameof(BingMap));
        public static readonly GMapProvider BingSatelliteMap = new NamedProvider(nameof(BingSatelliteMap));
        public static readonly GMapProvider BingHybridMap = new NamedProvider(nameof(BingHybridMap));
        public static readonly GMapProvider GoogleSatelliteMap = new NamedProvider(nameof(GoogleSatelliteMap));
        public static readonly GMapProvider GoogleHybridMap = new NamedProvider(nameof(GoogleHybridMap));
        public static readonly GMapProvider GoogleTerrainMap = new NamedProvider(nameof(GoogleTerrainMap));
        public static readonly GMapProvider GoogleChinaMap = new NamedProvider(nameof(GoogleChinaMap));
        public static readonly GMapProvider GoogleChinaSatelliteMap = new NamedProvider(nameof(GoogleChinaSatelliteMap));
        public static readonly GMapProvider GoogleChinaHybridMap = new NamedProvider(nameof(GoogleChinaHybridMap));
        public static readonly GMapProvider GoogleChinaTerrainMap = new NamedProvider(nameof(GoogleChinaTerrainMap));
        public static readonly GMapProvider GoogleKoreaMap = new NamedProvider(nameof(GoogleKoreaMap));
        public static readonly GMapProvider GoogleKoreaSatelliteMap = new NamedProvider(nameof(GoogleKoreaSatelliteMap));
        public static readonly GMapProvider GoogleKoreaHybridMap = new NamedProvider(nameof(GoogleKoreaHybridMap));
        public static readonly GMapProvider NearMap = new NamedProvider(nameof(NearMap));
        public static readonly GMapProvider NearSatelliteMap = new NamedProvider(nameof(NearSatelliteMap));
        public static readonly GMapProvider NearHybridMap = new NamedProvider(nameof(NearHybridMap));
        public static readonly GMapProvider OpenStreetMap = new NamedProvider(nameof(OpenStreetMap));
        public static readonly GMapProvider YandexMap = new NamedProvider(nameof(YandexMap));
        public static readonly GMapProvider YandexSatelliteMap = new NamedProvider(nameof(YandexSatelliteMap));
        public static readonly GMapProvider YandexHybridMap = new NamedProvider(nameof(YandexHybridMap));

        private sealed class NamedProvider : GMapProvider
        {
            private readonly string _name;

            public NamedProvider(string name)
            {
                _name = name;
            }

            public override string Name
            {
                get { return _name; }
            }
        }
    }

    /// <summary>A proxy that sends every request directly.</summary>
    public sealed class EmptyWebProxy : IWebProxy
    {
        public static readonly EmptyWebProxy Instance = new EmptyWebProxy();

        private EmptyWebProxy()
        {
        }

        public ICredentials Credentials { get; set; }

        public Uri GetProxy(Uri destination)
        {
            return destination;
        }

        public bool IsBypassed(Uri host)
        {
            return true;
        }
    }
}
