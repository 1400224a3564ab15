using System;
using Microsoft.Win32;

namespace DraneDex.Helpers.Common
{
    public static class DotNetFrameworkHelper
    {
        private const string FullKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\";

        /// <summary>
        /// The installed .NET Framework 4.5+ version from the registry's Release value (the
        /// lowest Release of each version); the runtime's version where the registry has none.
        /// </summary>
        public static string GetVersion()
        {
            using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(FullKey))
            {
                if (!(key?.GetValue("Release") is int release))
                    return Environment.Version.ToString();
                if (release >= 533320) return "4.8.1";
                if (release >= 528040) return "4.8";
                if (release >= 461808) return "4.7.2";
                if (release >= 461308) return "4.7.1";
                if (release >= 460798) return "4.7";
                if (release >= 394802) return "4.6.2";
                if (release >= 394254) return "4.6.1";
                if (release >= 393295) return "4.6";
                if (release >= 379893) return "4.5.2";
                if (release >= 378675) return "4.5.1";
                return "4.5";
            }
        }
    }
}
