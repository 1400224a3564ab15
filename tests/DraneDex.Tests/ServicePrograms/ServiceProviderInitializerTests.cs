using Microsoft.Extensions.DependencyInjection;
using NUnit.Framework;
using TalraVia.Bootstrap;
using TalraVia.Infrastructure.Net.Auth;
using TalraVia.Infrastructure.Net.Client;
using TalraVia.Infrastructure.Net.Windows;

namespace DraneDex.Tests.ServicePrograms
{
    [TestFixture]
    public class ServiceProviderInitializerTests
    {
        [Test]
        public void SingletonsAreSharedWithinAContainerAndWindowsAreNew()
        {
            var services = ServiceProviderInitializer.AddServices();

            Assert.That(services.GetRequiredService<AppHttpClient>(), Is.SameAs(services.GetRequiredService<AppHttpClient>()));
            Assert.That(services.GetRequiredService<AuthService>(), Is.Not.SameAs(ServiceProviderInitializer.AddServices().GetRequiredService<AuthService>()));
            Assert.That(services.GetRequiredService<ProxyConfigWindow>(), Is.Not.SameAs(services.GetRequiredService<ProxyConfigWindow>()));
        }
    }
}
