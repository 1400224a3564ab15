/*
 * Reads a text shared parameter from a Revit element. When the text holds several '#'-separated
 * translations, it picks the one for the current thread culture and falls back to English.
 */
using System;
using System.Linq;
using System.Threading;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.RevitData;
using DraneDex.Controllers;

namespace DraneDex.RevitManager.DataConverters.Common
{
    public class DeviceParameterConverter
    {
        public static string GetTextValue(Element element, Guid guid)
        {
            var label = element?.get_Parameter(guid)?.AsString() ?? string.Empty;

            if (!label.Contains('#'))
                return label;

            var languageName = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
            var splitted = label.Split('#').ToList();
            var translatedText = splitted.FirstOrDefault(n => n.StartsWith(languageName + ":"));

            if (translatedText == null)
            {
                translatedText = splitted.FirstOrDefault(n => n.StartsWith("en:"));
            }

            var value = translatedText;

            // With culture "de" and the text "en:Meter#de:Zähler", the entry "de:Zähler" is found
            // and "Zähler" is returned. If neither language entry is found, the whole raw text is
            // returned.
            return !string.IsNullOrEmpty(value) ? value.Split(':').ElementAt(1) : label;
        }
    }
}
