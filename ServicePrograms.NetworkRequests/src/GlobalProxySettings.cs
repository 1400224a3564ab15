/*
 * Loads proxy settings from a JSON file into process-wide static state, then builds proxies and
 * HttpClient handlers from that state. InitializeProxy forces TLS 1.2 and reads the file, first
 * moving any legacy proxy.json from beside the assembly to SytaDorController.ProxySettingPath.
 * SetProxy then copies the values into the static properties and decrypts the stored password.
 * GetDefaultWebProxy and GetHttpClientHandler read those properties. SaveProxySettingsToFile
 * writes new values but leaves the active ones alone, flagging IsRestartRequired until SetProxy
 * runs again.
 */
using DraneDex.Controllers;
using DraneDex.ServicePrograms.Logger;
using MihaZupan;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using System.IO;
using System.Reflection;

namespace ServicePrograms.NetworkRequests
{
    public static class GlobalProxySettings
    {
        public static ProxyType ProxyType { get; private set; }
        public static string Host { get; private set; }
        public static int Port { get; private set; }
        public static string UserName { get; private set; }
        public static string Password { get; private set; }
        /// <summary>
        /// Set by SaveProxySettingsToFile and cleared by SetProxy, so it is true while the saved
        /// file differs from the applied values.
        /// </summary>
        public static bool IsRestartRequired { get; set; }
        private static string ExecutingAssemblyDirectory
        {
            get
            {
                var assembly = Assembly.GetExecutingAssembly();
                // CodeBase is a file URI; its local path is a plain path for Path.GetDirectoryName.
                string codeBase = new Uri(assembly.CodeBase).LocalPath;

                return Path.GetDirectoryName(codeBase);
            }
        }

        public static void InitializeProxy()
        {
            try
            {
                // Any failure in this method is logged and swallowed. The properties then keep
                // their defaults, with ProxyType None and Host null.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                var proxySettings = ReadProxySettingsFromFile();
                SetProxy(proxySettings);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        public static ProxySettingsDto ReadProxySettingsFromFile()
        {
            // File.Move throws if the destination already exists; when called from
            // InitializeProxy, that exception is caught there.
            var oldFilePath = Path.Combine(ExecutingAssemblyDirectory, "proxy.json");
            if (File.Exists(oldFilePath))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(SytaDorController.ProxySettingPath));
                File.Move(oldFilePath, SytaDorController.ProxySettingPath);
            }
            var filePath = SytaDorController.ProxySettingPath;
            // A missing file yields null, which SetProxy treats as no proxy.
            return File.Exists(filePath)
                ? JsonConvert.DeserializeObject<ProxySettingsDto>(File.ReadAllText(filePath))
                : null;
        }

        public static void SetProxy(ProxySettingsDto proxySettings)
        {
            if (proxySettings == null)
            {
                ProxyType = ProxyType.None;
                Host = string.Empty;
                Port = 0;
                UserName = null;
                Password = null;
            }
            else
            {
                ProxyType = proxySettings.ProxyType;
                Host = !string.IsNullOrEmpty(proxySettings.Host)
                    ? proxySettings.Host.ToLower().Replace("http://", string.Empty).Replace("https://", string.Empty)
                    : string.Empty;
                Port = proxySettings.Port;
                UserName = proxySettings.UserName;
                // Decrypt maps a null or empty value to an empty string, so Password is never null
                // here. Credentials are then attached whenever UserName is set.
                Password = Encryption.Decrypt(proxySettings.EncryptedPassword);                
            }
            IsRestartRequired = false;
        }

        public static IWebProxy GetDefaultWebProxy()
        {
            return GetWebProxy(ProxyType, Host, Port, UserName, Password);
        }

        /// <summary>
        /// Credentials are attached only when both userName and password are non-null. None and any
        /// unlisted value return null.
        /// </summary>
        public static IWebProxy GetWebProxy(ProxyType proxyType, string host, int port, string userName, string password)
        {
            try
            {
                switch(proxyType)
                {
                    case ProxyType.Http:
                        WebProxy hp;
                        // A host that cannot form a valid URI makes new Uri throw; the catch below
                        // logs the error and rethrows it.
                        hp = new WebProxy(new Uri(string.Format("http://{0}:{1}", host, port)));
                        if (userName != null && password != null)
                            hp.Credentials = new NetworkCredential(userName, password);
                        return hp;
                    case ProxyType.Socks5:
                        var sp = new HttpToSocks5Proxy(host, port);
                        if (userName != null && password != null)
                            sp.Credentials = new NetworkCredential(userName, password);
                        return sp;
                    case ProxyType.None:
                        return null;
                    default:
                        return null;                    
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                throw;
            }            
        }

        /// <summary>
        /// For None both Proxy is null and UseProxy is false, so requests go direct. Each call
        /// returns a new handler.
        /// </summary>
        public static HttpClientHandler GetHttpClientHandler() =>
            new HttpClientHandler { Proxy = GetDefaultWebProxy(), UseProxy = ProxyType != ProxyType.None };

        /// <summary>
        /// The password must already be encrypted, because SetProxy decrypts it on load. The active
        /// static values are not changed here.
        /// </summary>
        public static void SaveProxySettingsToFile(ProxyType proxyType, string host, int port, string userName, string encryptedPassword)
        {
            try
            {
                var filePath = SytaDorController.ProxySettingPath;
                var proxySettings = new ProxySettingsDto
                {
                    ProxyType = proxyType,
                    Host = host,
                    Port = port,
                    UserName = userName,
                    EncryptedPassword = encryptedPassword
                };
                var jsonContent = JsonConvert.SerializeObject(proxySettings);
                // Creates the folder if it is missing. If the write fails, the error is logged and
                // rethrown, and IsRestartRequired stays unchanged.
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                File.WriteAllText(filePath, jsonContent, Encoding.UTF8);
                IsRestartRequired = true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                throw;
            }
        }
    }

    /// <summary>
    /// Mirrors the JSON file. By default Newtonsoft writes ProxyType as its number: None 0, Http 1,
    /// Socks5 2.
    /// </summary>
    public class ProxySettingsDto
    {
        public ProxyType ProxyType { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public string UserName { get; set; }
        public string EncryptedPassword { get; set; }
    }

    public enum ProxyType
    {
        None, Http, Socks5
    }
}
