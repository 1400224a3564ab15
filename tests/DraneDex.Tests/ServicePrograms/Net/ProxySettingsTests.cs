using System.IO;
using System.Net;
using DraneDex.Controllers;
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
            GlobalProxySettings.SaveProxySettingsToFile(ProxyType.Http, "HTTP://Proxy.Lan", 3128, "user", Encryption.Encrypt("secret"));
            Assert.That(GlobalProxySettings.IsRestartRequired, Is.True);

            GlobalProxySettings.SetProxy(GlobalProxySettings.ReadProxySettingsFromFile());

            Assert.That(GlobalProxySettings.IsRestartRequired, Is.False);
            var proxy = (WebProxy)GlobalProxySettings.GetHttpClientHandler().Proxy;
            Assert.That(proxy.Address, Is.EqualTo(new System.Uri("http://proxy.lan:3128")));
            var credential = proxy.Credentials.GetCredential(proxy.Address, "Basic");
            Assert.That((credential.UserName, credential.Password), Is.EqualTo(("user", "secret")));
        }

        [Test]
        public void SavedSocks5ProxyWithoutUserIsAppliedWithoutCredentials()
        {
            GlobalProxySettings.SaveProxySettingsToFile(ProxyType.Socks5, "socks.lan", 1080, null, null);

            GlobalProxySettings.SetProxy(GlobalProxySettings.ReadProxySettingsFromFile());

            var proxy = GlobalProxySettings.GetDefaultWebProxy();
            Assert.That(proxy, Is.TypeOf<HttpToSocks5Proxy>());
            Assert.That(proxy.GetProxy(new System.Uri("https://updates.example/")), Is.EqualTo(new System.Uri("socks5://socks.lan:1080")));
            Assert.That(proxy.Credentials, Is.Null);
        }

        [Test]
        public void NoSavedSettingsOrTypeNoneMeansNoProxy()
        {
            if (File.Exists(SytaDorController.ProxySettingPath)) File.Delete(SytaDorController.ProxySettingPath);
            GlobalProxySettings.SetProxy(GlobalProxySettings.ReadProxySettingsFromFile());
            Assert.That(GlobalProxySettings.GetHttpClientHandler().Proxy, Is.Null);

            GlobalProxySettings.SaveProxySettingsToFile(ProxyType.None, "proxy.lan", 3128, "user", Encryption.Encrypt("secret"));
            GlobalProxySettings.SetProxy(GlobalProxySettings.ReadProxySettingsFromFile());
            Assert.That(GlobalProxySettings.GetDefaultWebProxy(), Is.Null);
        }

        [Test]
        public void OldProxyFileBesideTheAssemblyIsMovedToTheSettingsPath()
        {
            if (File.Exists(SytaDorController.ProxySettingPath)) File.Delete(SytaDorController.ProxySettingPath);
            var oldFile = Path.Combine(Path.GetDirectoryName(typeof(GlobalProxySettings).Assembly.Location), "proxy.json");
            File.WriteAllText(oldFile, "{\"ProxyType\":1,\"Host\":\"old.lan\",\"Port\":8080}");

            var settings = GlobalProxySettings.ReadProxySettingsFromFile();

            Assert.That(File.Exists(oldFile), Is.False);
            Assert.That(File.Exists(SytaDorController.ProxySettingPath), Is.True);
            Assert.That((settings.ProxyType, settings.Host, settings.Port), Is.EqualTo((ProxyType.Http, "old.lan", 8080)));
        }
    }
}
