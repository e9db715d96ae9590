using GMap.NET.MapProviders;

namespace DraveTor.UI.Classes
{
    /// <summary>
    /// The Google road map provider the application uses, and its default provider.
    /// </summary>
    public class GoogleMapProviderEx : GMapProvider
    {
        public static readonly GoogleMapProviderEx Instance = new GoogleMapProviderEx();
    }
}
