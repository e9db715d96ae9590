// Namespaces that files of this project import but that hold none of the types those files use.
// One internal type in each makes the namespace exist, so the using directives compile.
namespace DraveTor.BusinessObjects.Collections { internal static class NamespacePlaceholder { } }
namespace DraveTor.BusinessObjects.Filters { internal static class NamespacePlaceholder { } }
namespace DraveTor.BusinessObjects.Sentry { internal static class NamespacePlaceholder { } }
namespace DraveTor.DeviceManagement.Decoder { internal static class NamespacePlaceholder { } }
namespace DraveTor.Geometrics.WindowsMapForPoint { internal static class NamespacePlaceholder { } }
namespace DraveTor.Sentient.BusinessObjects { internal static class NamespacePlaceholder { } }
namespace DraveTor.Sentient.Device { internal static class NamespacePlaceholder { } }
namespace DraveTor.UI.Classes.Schedule { internal static class NamespacePlaceholder { } }
namespace DraveTor.UI.Forms.ApplicationWizards { internal static class NamespacePlaceholder { } }
namespace DraveTor.UI.Forms.Base { internal static class NamespacePlaceholder { } }
namespace DraveTor.UI.Forms.DesktopAlerts { internal static class NamespacePlaceholder { } }
namespace DraveTor.UI.Models { internal static class NamespacePlaceholder { } }
namespace DraveTor.UI.Reports.Classes { internal static class NamespacePlaceholder { } }
namespace DraveTor.UI.Reports.Trips.Footprints { internal static class NamespacePlaceholder { } }
namespace DraveTor.UI.Resources.DraveTorIcons { internal static class NamespacePlaceholder { } }
namespace DraveTor.UI.Resources.Icons_32x32 { internal static class NamespacePlaceholder { } }
namespace DraveTor.UI.UserControls.Base { internal static class NamespacePlaceholder { } }
namespace DraveTor.Utilities.CloudEarth { internal static class NamespacePlaceholder { } }
namespace DraveTor.Windows.Forms.Classes { internal static class NamespacePlaceholder { } }
namespace DraveTor.Windows.Forms.DateRanges { internal static class NamespacePlaceholder { } }
namespace DraveTor.Windows.Forms.Maps { internal static class NamespacePlaceholder { } }
namespace DraveTor.Windows.Forms.UserControls { internal static class NamespacePlaceholder { } }
namespace ScriptDatabase { internal static class NamespacePlaceholder { } }
