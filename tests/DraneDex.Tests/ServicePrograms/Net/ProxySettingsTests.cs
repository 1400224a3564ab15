/*
 * Checks GlobalProxySettings: saving settings to the file at SytaDorController.ProxySettingPath,
 * reading them back, applying them to the HTTP client handler and default web proxy, and moving an
 * old file from beside the assembly. SetUp keeps any existing settings file. TearDown restores
 * that file, or deletes the one the test made, and clears the applied proxy, so each test starts
 * without a proxy.
 */
using System.IO;
using System.Linq;
using System.Net;
using DraneDex.Controllers;
using DraneDex.ServicePrograms.Net;
using MihaZupan;
using NUnit.Framework;
using ServicePrograms.NetworkRequests;

namespace DraneDex.Tests.ServicePrograms.Net
{
    [TestFixture]
    public class ProxySettingsTests
    {
        private string _savedSettings;

        [SetUp]
        public void SetUp()
        {
            var path = SytaDorController.ProxySettingPath;
            _savedSettings = File.Exists(path) ? File.ReadAllText(path) : null;
        }

        [TearDown]
        public void TearDown()
        {
            var path = SytaDorController.ProxySettingPath;
            if (_savedSettings != null) File.WriteAllText(path, _savedSettings);
            else if (File.Exists(path)) File.Delete(path);
            GlobalProxySettings.SetProxy(null);
        }

        [Test]
        public void SavedHttpProxyIsReadBackAndAppliedWithItsDecryptedPassword()
        {
            // Saves a mixed-case host with an encrypted password. Saving alone marks a restart as
            // required, and applying the settings read back clears that flag.
            GlobalProxySettings.SaveProxySettingsToFile(ProxyType.Http, "HTTP://Proxy.Lan", 3128, "user", Encryption.Encrypt("secret"));
            Assert.That(GlobalProxySettings.IsRestartRequired, Is.True);

            GlobalProxySettings.SetProxy(GlobalProxySettings.ReadProxySettingsFromFile());

            Assert.That(GlobalProxySettings.IsRestartRequired, Is.False);
            var proxy = (WebProxy)GlobalProxySettings.GetHttpClientHandler().Proxy;
            // System.Uri lowercases the scheme and host, and the saved port is added to the
            // address.
            Assert.That(proxy.Address, Is.EqualTo(new System.Uri("http://proxy.lan:3128")));
            var credential = proxy.Credentials.GetCredential(proxy.Address, "Basic");
            // The password comes back decrypted as the plain text that was encrypted.
            Assert.That((credential.UserName, credential.Password), Is.EqualTo(("user", "secret")));
        }

        [Test]
        public void SavedSocks5ProxyCarriesAnAppHttpClientRequestThroughTheSocks5ServerWithItsLogin()
        {
            // A local SOCKS5 server that records each connection's login and target.
            using (var socks5Server = new Socks5TestServer())
            {
                GlobalProxySettings.SaveProxySettingsToFile(ProxyType.Socks5, "127.0.0.1", socks5Server.Port, "user", Encryption.Encrypt("secret"));
                GlobalProxySettings.SetProxy(GlobalProxySettings.ReadProxySettingsFromFile());
                Assert.That(GlobalProxySettings.GetDefaultWebProxy(), Is.TypeOf<HttpToSocks5Proxy>());
                var appKey = "Socks5" + System.Guid.NewGuid().ToString("N");

                // A real post through AppHttpClient to the local stats service; the unique key
                // picks this request out among all stats received.
                var accepted = new AppHttpClient().PostJsonAsync(LocalServicesSetUp.Server.StatsUrl, "{\"AppKey\":\"" + appKey + "\",\"Stats\":[]}").Result;

                Assert.That(accepted, Is.True);
                Assert.That(LocalServicesSetUp.Server.ReceivedStats.Select(n => (string)n["AppKey"]), Contains.Item(appKey));
                var server = new System.Uri(LocalServicesSetUp.Server.StatsUrl);
                // Exactly one connection is made, carrying the saved login and the stats server's
                // host and port as its target.
                Assert.That(socks5Server.Connections, Is.EqualTo(new[] { $"user:secret@{server.Host}:{server.Port}" }));
            }
        }

        [Test]
        public void NoSavedSettingsOrTypeNoneMeansNoProxy()
        {
            if (File.Exists(SytaDorController.ProxySettingPath)) File.Delete(SytaDorController.ProxySettingPath);
            GlobalProxySettings.SetProxy(GlobalProxySettings.ReadProxySettingsFromFile());
            Assert.That(GlobalProxySettings.GetHttpClientHandler().Proxy, Is.Null);

            // Type None gives no default proxy even though a host and port are saved.
            GlobalProxySettings.SaveProxySettingsToFile(ProxyType.None, "proxy.lan", 3128, "user", Encryption.Encrypt("secret"));
            GlobalProxySettings.SetProxy(GlobalProxySettings.ReadProxySettingsFromFile());
            Assert.That(GlobalProxySettings.GetDefaultWebProxy(), Is.Null);
        }

        [Test]
        public void OldProxyFileBesideTheAssemblyIsMovedToTheSettingsPath()
        {
            if (File.Exists(SytaDorController.ProxySettingPath)) File.Delete(SytaDorController.ProxySettingPath);
            var oldFile = Path.Combine(Path.GetDirectoryName(typeof(GlobalProxySettings).Assembly.Location), "proxy.json");
            // An old-format file with a numeric type, where 1 is read back as ProxyType.Http.
            File.WriteAllText(oldFile, "{\"ProxyType\":1,\"Host\":\"old.lan\",\"Port\":8080}");

            var settings = GlobalProxySettings.ReadProxySettingsFromFile();

            // The file is moved, not copied: it no longer exists beside the assembly.
            Assert.That(File.Exists(oldFile), Is.False);
            Assert.That(File.Exists(SytaDorController.ProxySettingPath), Is.True);
            Assert.That((settings.ProxyType, settings.Host, settings.Port), Is.EqualTo((ProxyType.Http, "old.lan", 8080)));
        }
    }
}
