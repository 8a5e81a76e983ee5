// Stand-in for namespaces of Xamarin.Android's Org.Apache.Http that DroidNativeHttpClient imports but uses
// nothing from: one internal placeholder each, so the using directives resolve.
namespace Org.Apache.Http.Conn
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Org.Apache.Http.Conn.Scheme
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Org.Apache.Http.Conn.Ssl
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Org.Apache.Http.Impl.Conn.Tsccm
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Org.Apache.Http.Params
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Org.Apache.Http.Util
{
    internal static class NamespacePlaceholder
    {
    }
}
