using Microsoft.Extensions.DependencyInjection;
using NUnit.Framework;
using TalraVia.Bootstrap;
using TalraVia.Infrastructure.Net.Client;
using TalraVia.Infrastructure.Net.Windows;

namespace DraneDex.Tests.ServicePrograms
{
    [TestFixture]
    public class ServiceProviderInitializerTests
    {
        [Test]
        public void TheHttpClientIsRegisteredOnceAndEachProxyWindowIsNew()
        {
            var services = ServiceProviderInitializer.AddServices();

            Assert.That(services.GetRequiredService<AppHttpClient>(), Is.SameAs(services.GetRequiredService<AppHttpClient>()));
            Assert.That(services.GetRequiredService<ProxyConfigWindow>(), Is.Not.SameAs(services.GetRequiredService<ProxyConfigWindow>()));
        }
    }
}
