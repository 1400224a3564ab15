/*
 * Builds the dependency container for networking, login, cookie, proxy and browser services, then
 * returns the finished provider that callers resolve these types from.
 */
using Microsoft.Extensions.DependencyInjection;
using TalraVia.Infrastructure.Net;
using TalraVia.Infrastructure.Net.Auth;
using TalraVia.Infrastructure.Net.Client;
using TalraVia.Infrastructure.Net.Cookie;
using TalraVia.Infrastructure.Net.Proxy;
using TalraVia.Infrastructure.Net.WebBrowser;
using TalraVia.Infrastructure.Net.Windows;
using System;

namespace TalraVia.Bootstrap;

public static class ServiceProviderInitializer
{
    public static IServiceProvider AddServices()
    {
        var services = new ServiceCollection();

        //仅一个且生命周期与系统生命周期相同
        //服务不会随着请求变化结束而结束
        services.AddSingleton<AppHttpClient>();
        // A singleton here is shared by every service and window resolved from the same provider.
        services.AddSingleton<AuthService>();
        services.AddSingleton<CefInitializer>();
        services.AddSingleton<CookieStorage>();
        services.AddSingleton<NetPath>();
        services.AddSingleton<ProxyStorage>();

        //不定期创建
        //服务会随着请求变化结束而结束
        services.AddTransient<CefSharpBrowser>();
        services.AddTransient<VersionService>();
        services.AddTransient<ProxyConfigViewModel>();
        services.AddTransient<ProxyConfigWindow>();

        // Each call builds a separate provider with its own singleton instances, so callers should
        // keep one provider.
        return services.BuildServiceProvider();
    }
}
