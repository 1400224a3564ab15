using System.IO;
using System.Linq;
using Autodesk.Revit.DB;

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
