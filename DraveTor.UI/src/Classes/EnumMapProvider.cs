namespace DraveTor.UI.Classes
{
    /// <summary>
    /// The map providers a user can pick; UserSettings.MapProviderId stores these values. Zero is
    /// unset and resolves to the default provider. OpenStreetMap to OpernCycleMapLandscape must
    /// stay consecutive.
    /// </summary>
    public enum EnumMapProvider
    {
        BingMap = 1,
        BingSatelliteMap,
        BingHybridMap,
        BingHybridMapAlt,
        GoogleMap,
        GoogleSatellite,
        GoogleHybrid,
        GoogleTerrainMap,
        GoogleChinaMap,
        GoogleChinaSatelliteMap,
        GoogleChinaHybridMap,
        GoogleChinaTerrainMap,
        GoogleKoreaMap,
        GoogleKoreaSatelliteMap,
        GoogleKoreaHybridMap,
        GoogleKoreaHybridMapAlt,
        NearMap,
        NearSatellite,
        NearHybrid,
        NearHybridAlt,
        OpenStreetMap,
        OpenCycleMap,
        OpernCycleMapTransport,
        OpernCycleMapLandscape,
        Yandex,
        YandexSatellite,
        YandexHybrid,
        YandexHybridAlt
    }
}
