using System.Drawing;
using System.Resources;

namespace DraveTor.UI.Resources.Properties
{
    /// <summary>
    /// The trip list and rule editor icons (blank placeholders: the art is not in the tree), from
    /// Resources.resx.
    /// </summary>
    internal static class Resources
    {
        internal static ResourceManager ResourceManager { get; } = new ResourceManager("DraveTor.UI.Resources.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap blank_18x18 => (Bitmap)ResourceManager.GetObject(nameof(blank_18x18));
        internal static Bitmap manual_trip_business => (Bitmap)ResourceManager.GetObject(nameof(manual_trip_business));
        internal static Bitmap manual_trip_private => (Bitmap)ResourceManager.GetObject(nameof(manual_trip_private));
        internal static Bitmap marker_business_automark => (Bitmap)ResourceManager.GetObject(nameof(marker_business_automark));
        internal static Bitmap marker_private_automark => (Bitmap)ResourceManager.GetObject(nameof(marker_private_automark));
        internal static Bitmap marker_unknown => (Bitmap)ResourceManager.GetObject(nameof(marker_unknown));
        internal static Bitmap automark_business => (Bitmap)ResourceManager.GetObject(nameof(automark_business));
        internal static Bitmap automark_private => (Bitmap)ResourceManager.GetObject(nameof(automark_private));
        internal static Bitmap marker_business => (Bitmap)ResourceManager.GetObject(nameof(marker_business));
        internal static Bitmap marker_private => (Bitmap)ResourceManager.GetObject(nameof(marker_private));
        internal static Bitmap _business => (Bitmap)ResourceManager.GetObject(nameof(_business));
        internal static Bitmap _home => (Bitmap)ResourceManager.GetObject(nameof(_home));
        internal static Bitmap _unknown => (Bitmap)ResourceManager.GetObject(nameof(_unknown));
        internal static Bitmap Chain => (Bitmap)ResourceManager.GetObject(nameof(Chain));
        internal static Bitmap SmallMinus => (Bitmap)ResourceManager.GetObject(nameof(SmallMinus));
        internal static Bitmap SmallPlus => (Bitmap)ResourceManager.GetObject(nameof(SmallPlus));
        internal static Bitmap SmallBlank => (Bitmap)ResourceManager.GetObject(nameof(SmallBlank));
        internal static Bitmap checkmark => (Bitmap)ResourceManager.GetObject(nameof(checkmark));
    }
}
