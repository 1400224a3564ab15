/*
 * Reports the folder and the version of the executing assembly. Because the code runs here, that
 * assembly is the one containing this helper.
 */
using System;
using System.IO;
using System.Reflection;

namespace DraneDex.Helpers.Common
{
    public static class AssemblyHelper
    {
        /// <summary>Folder the add-in's assemblies were loaded from.</summary>
        public static string ExecutingAssemblyDirectory => Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);

        /// <summary>
        /// The version comes from the assembly name, which is its assembly version rather than its
        /// file version.
        /// </summary>
        public static Version GetApplicationVersion() => Assembly.GetExecutingAssembly().GetName().Version;
    }
}
