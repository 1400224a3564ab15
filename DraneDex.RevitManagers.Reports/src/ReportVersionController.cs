using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Enums.Reports;
using DraneDex.Resources.Common.UserInterface;

namespace DraneDex.RevitManagers.Reports
{
    /// <summary>
    /// Tells the user which report families in the document are older than the version their
    /// report needs, so that the default report families can be loaded again.
    /// </summary>
    public static class ReportVersionController
    {
        public static void CheckFamilyVersion(Dictionary<IRevitFamily, string> familyVersions, ReportType reportType)
        {
            var oldFamilies = familyVersions.Where(n => IsOlder(n.Key.FamilyVersion, n.Value))
                .Select(n => $"{n.Key.Name}: {n.Key.FamilyVersion} < {n.Value}")
                .ToList();
            if (!oldFamilies.Any()) return;

            TaskDialog.Show(DialogTitles.Warning,
                $"{reportType}: these report families are out of date, load the default report families again.\n"
                + string.Join("\n", oldFamilies));
        }

        /// <summary>
        /// Versions are compared as numbers where both read as versions, else as text.
        /// </summary>
        private static bool IsOlder(string version, string neededVersion) =>
            Version.TryParse(version, out var loaded) && Version.TryParse(neededVersion, out var needed)
                ? loaded < needed
                : version != neededVersion;
    }
}
