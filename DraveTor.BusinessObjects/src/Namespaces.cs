// Namespaces that files import without using a type from them. Inside this assembly an empty
// declaration is enough; another assembly sees a namespace only through a type in it.
namespace DraveTor.BusinessObjects.Manager
{
}

namespace DraveTor.BusinessObjects.EntityAttributes
{
}

namespace DraveTor.BusinessObjects.Collections
{
    internal static class NamespaceMarker
    {
    }
}

namespace DraveTor.BusinessObjects.Filters
{
    internal static class NamespaceMarker
    {
    }
}
