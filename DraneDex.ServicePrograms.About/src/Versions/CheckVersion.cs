/*
 * Asks the update server which versions are newer than a given one and returns them as
 * deserialized records.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ServicePrograms.NetworkRequests;

namespace DraneDex.ServicePrograms.About.Versions
{
    public static class CheckVersion
    {
        private const string DefaultUpdateServerUrl = "https://updates.example/api/v1/";

        /// <summary>
        /// The update server's address: appSettings "UpdateServerUrl", else the server's own.
        /// </summary>
        private static string CheckVersionUrl => (ConfigurationManager.AppSettings["UpdateServerUrl"] ?? DefaultUpdateServerUrl) + "getversion";

        public static async Task<IList<VersionDto>> GetNewerVersions(Version version)
        {
            using (var client = new HttpClient(GlobalProxySettings.GetHttpClientHandler()))
            {
                // The version is appended as a path segment, so for Version 1.2.3 the request ends
                // in getversion/1.2.3; network failures and non-success status codes surface as
                // exceptions from GetStringAsync.
                var response = await client.GetStringAsync($"{CheckVersionUrl}/{version}");
                // A JSON body of null yields null rather than an empty list.
                var versions = JsonConvert.DeserializeObject<IList<VersionDto>>(response);
                return versions;
            }
        }
    }
}
