/*
 * Finds the newest release for the installer. It fetches the full version list from the update
 * server's getversion endpoint and returns one entry, either a beta or a non-beta release.
 */
namespace DraneDex.ServicePrograms.WebInstaller;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

public class CheckVersion
{
    private const string DefaultUpdateServerUrl = "https://updates.example/api/v1/";

    /// <summary>
    /// The update server's address: appSettings "UpdateServerUrl", else the server's own.
    /// </summary>
    public static string UpdateServerUrl => ConfigurationManager.AppSettings["UpdateServerUrl"] ?? DefaultUpdateServerUrl;

    /// <summary>
    /// The base address is joined as plain text, so a configured UpdateServerUrl must end with a
    /// slash, as the default does.
    /// </summary>
    private static string LatestVersionUrl => UpdateServerUrl + "getversion/";

    public static async Task<VersionDto> GetLatestVersion(bool isBeta)
    {
        using var client = new HttpClient();

        var response = await client.GetStringAsync(LatestVersionUrl);
        var versions = JsonConvert.DeserializeObject<IList<VersionDto>>(response);

        // Takes the first match in the order the server sent, not the highest VersionNumber.
        // Returns null when no entry has the requested beta flag.
        return versions.FirstOrDefault(n => n.IsBeta == isBeta);
    }
}

public class VersionDto
{
    public Version VersionNumber { get; set; }
    public bool IsBeta { get; set; }
}
