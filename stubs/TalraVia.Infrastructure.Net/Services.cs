/*
 * Stand-in for TalraVia.Infrastructure.Net, the organisation's network library (HTTP client, sign-in,
 * embedded browser, cookies, proxy, version service) that 056's ServiceProviderInitializer
 * registers; it is not available here. Only the ten registered types, each with the public
 * parameterless constructor the container uses; they do nothing.
 */
namespace TalraVia.Infrastructure.Net
{
    public class NetPath
    {
    }

    public class VersionService
    {
    }
}

namespace TalraVia.Infrastructure.Net.Client
{
    public class AppHttpClient
    {
    }
}

namespace TalraVia.Infrastructure.Net.Auth
{
    public class AuthService
    {
    }
}

namespace TalraVia.Infrastructure.Net.Cookie
{
    public class CookieStorage
    {
    }
}

namespace TalraVia.Infrastructure.Net.Proxy
{
    public class ProxyStorage
    {
    }

    public class ProxyConfigViewModel
    {
    }
}

namespace TalraVia.Infrastructure.Net.WebBrowser
{
    public class CefInitializer
    {
    }

    public class CefSharpBrowser
    {
    }
}

namespace TalraVia.Infrastructure.Net.Windows
{
    public class ProxyConfigWindow
    {
    }
}
