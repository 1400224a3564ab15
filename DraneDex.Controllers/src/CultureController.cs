/*
 * Lists the neutral cultures that have their own Dictionary resource set, caching the list until
 * Dispose, and reads a named string from a given resource type for each of them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using DraneDex.Resources.Common.UserInterface;

namespace DraneDex.Controllers
{
    public class CultureController : IDisposable
    {
        private List<CultureInfo> _supportedCultures;

        public List<CultureInfo> SupportedCultures => _supportedCultures ?? (_supportedCultures = GetSupportedCultures());


        private static List<CultureInfo> GetSupportedCultures()
        {
            var resourceManager = new ResourceManager(typeof(Dictionary));

            // tryParents is false, so a culture counts only with its own resource set, not through
            // fallback to a parent.
            return CultureInfo
                   .GetCultures(CultureTypes.NeutralCultures)
                   .Where(n => resourceManager.GetResourceSet(n, true, false) != null)
                   .ToList();
        }


        public List<string> GetSupportedCulturesStrings(Type type, string name)
        {
            var resourceManager = new ResourceManager(type);

            // Empty or missing values are dropped, so indexes need not match SupportedCultures.
            return SupportedCultures.Select(n => resourceManager.GetString(name, n))
                                    .Where(n => !string.IsNullOrEmpty(n))
                                    .ToList();
        }


        public void Dispose() => _supportedCultures = null;
    }
}
