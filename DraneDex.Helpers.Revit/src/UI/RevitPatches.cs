using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Autodesk.Revit.ApplicationServices;

namespace DraneDex.Helpers.Revit.UI
{
    public static class RevitPatches
    {
        private static readonly Dictionary<LanguageType, string> CultureNames = new Dictionary<LanguageType, string>
        {
            { LanguageType.English_USA, "en-US" }, { LanguageType.German, "de-DE" }, { LanguageType.Spanish, "es-ES" },
            { LanguageType.French, "fr-FR" }, { LanguageType.Italian, "it-IT" }, { LanguageType.Dutch, "nl-NL" },
            { LanguageType.Chinese_Simplified, "zh-CN" }, { LanguageType.Chinese_Traditional, "zh-TW" },
            { LanguageType.Japanese, "ja-JP" }, { LanguageType.Korean, "ko-KR" }, { LanguageType.Russian, "ru-RU" },
            { LanguageType.Czech, "cs-CZ" }, { LanguageType.Polish, "pl-PL" }, { LanguageType.Hungarian, "hu-HU" },
            { LanguageType.Brazilian_Portuguese, "pt-BR" }, { LanguageType.English_GB, "en-GB" }
        };

        /// <summary>
        /// Sets the culture of Revit's thread to Revit's language, so that the add-in's resources
        /// are read in it; an unknown language leaves the culture as it is.
        /// </summary>
        public static void SetCurrentCulture(LanguageType language)
        {
            if (!CultureNames.TryGetValue(language, out var cultureName))
                return;
            var culture = CultureInfo.GetCultureInfo(cultureName);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }
    }
}
