using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Resources.Common.Revit;

namespace DraneDex.Helpers.Revit.Families
{
    /// <summary>
    /// Loading and creating families from the family files bundled as resources. The file is
    /// written to the temp folder under the family's name, because Revit names a loaded family
    /// after its file.
    /// </summary>
    public static class FamilyHelper
    {
        /// <summary>
        /// Must run inside a transaction of the document. A family of that name already loaded is
        /// returned as it is.
        /// </summary>
        public static Family LoadFamilyFromResource(Document document, byte[] familyFile, string familyName)
        {
            var fileName = WriteTempFile(familyFile, familyName + ".rfa");
            try
            {
                return document.LoadFamily(fileName, out var family) ? family : GetFamilyByName(document, familyName);
            }
            finally
            {
                File.Delete(fileName);
            }
        }

        /// <summary>
        /// Names the loaded family's types in the current language, in a transaction of its own.
        /// A bundled type name may hold labels such as "ru:Имя#en:Name": the current culture's
        /// label is taken, else the English one; other names stay as they are.
        /// </summary>
        public static void TranslateFamily(Family family)
        {
            var symbols = family?.GetFamilySymbolIds().Select(family.Document.GetElement).Where(n => n.Name.Contains('#')).ToList();
            if (symbols == null || symbols.Count == 0) return;
            using (var transaction = new Transaction(family.Document, TransactionNames.Rename))
            {
                transaction.Start();
                symbols.ForEach(n => n.Name = GetTranslatedName(n.Name));
                transaction.Commit();
            }
        }

        private static string GetTranslatedName(string name)
        {
            var labels = name.Split('#');
            var label = labels.FirstOrDefault(n => n.StartsWith(CultureInfo.CurrentCulture.TwoLetterISOLanguageName + ":"))
                        ?? labels.FirstOrDefault(n => n.StartsWith("en:"));
            return label?.Split(':')[1] ?? name;
        }

        /// <summary>
        /// Opens a new family document on the bundled family template.
        /// </summary>
        public static Document CreateFamily(Document document, byte[] templateFile, string templateName)
        {
            var fileName = WriteTempFile(templateFile, templateName + ".rft");
            try
            {
                return document.Application.NewFamilyDocument(fileName);
            }
            finally
            {
                File.Delete(fileName);
            }
        }

        public static Family LoadAndCloseFamily(Document familyDocument, Document document)
        {
            var family = familyDocument.LoadFamily(document, new FamilyLoadOptions());
            familyDocument.Close(false);
            return family;
        }

        public static FamilySymbol GetFirstFamilySymbol(this Family family) =>
            family.GetFamilySymbolIds().Select(family.Document.GetElement).OfType<FamilySymbol>().FirstOrDefault();

        public static Family GetFamilyByName(this Document document, string familyName) =>
            document.GetFamilies().FirstOrDefault(n => n.Name == familyName);

        private static string WriteTempFile(byte[] bytes, string fileName)
        {
            var path = Path.Combine(Path.GetTempPath(), fileName);
            File.WriteAllBytes(path, bytes);
            return path;
        }
    }
}
