using System;
using System.Configuration;
using System.Net;
using System.Reflection;
using LocalServices;
using NUnit.Framework;

namespace DraneDex.Tests
{
    /// <summary>
    /// Starts the local stand-in services (stubs/LocalServices) once for the test run, on a free
    /// loopback port, and points this run's appSettings (DraneDex.Tests.dll.config) at them; the
    /// settings are removed at the end of the run.
    /// </summary>
    [SetUpFixture]
    public class LocalServicesSetUp
    {
        private static readonly string[] Keys = { "CurveServiceUrl", "UpdateServerUrl", "StatsUrl" };

        public static LocalServer Server { get; private set; }

        [OneTimeSetUp]
        public void StartServer()
        {
            // The free port may be taken again before the server opens it: then another is tried.
            for (var attempt = 1; ; attempt++)
            {
                Server = new LocalServer(LocalServer.GetFreePort());
                try
                {
                    Server.Start();
                    break;
                }
                catch (HttpListenerException) when (attempt < 5)
                {
                    Server.Dispose();
                }
            }
            SetSettings(Server.CurveServiceUrl, Server.UpdateServerUrl, Server.StatsUrl);
        }

        [OneTimeTearDown]
        public void StopServer()
        {
            SetSettings(null, null, null);
            Server.Dispose();
        }

        private static void SetSettings(params string[] values)
        {
            for (var i = 0; i < Keys.Length; i++) SetSetting(Keys[i], values[i]);
        }

        /// <summary>
        /// A null value removes the setting.
        /// </summary>
        public static void SetSetting(string key, string value)
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            var config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove(key);
            if (value != null) config.AppSettings.Settings.Add(key, value);
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");

            // Mono's RefreshSection does nothing and keeps the configuration it loaded first: it is
            // dropped here, so the next read loads the file again.
            var configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null);
            configSystem?.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(configSystem, null);
        }
    }
}
