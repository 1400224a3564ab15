using System;
using System.IO;

namespace DraneDex.ServicePrograms.Net
{
    /// <summary>
    /// Per-user files of one application under %LOCALAPPDATA%\&lt;application name&gt;, laid out as
    /// SytaDorController lays out its own (LocalData, Stats).
    /// </summary>
    public class AppPaths
    {
        public AppPaths(string applicationName)
        {
            LocalData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), applicationName);
        }

        public string LocalData { get; }

        /// <summary>
        /// File the statistics controller appends one JSON line to per command run.
        /// </summary>
        public string StatsPath => Path.Combine(LocalData, "Stats");
    }
}
