using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.Families;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Resources.Common.Families;
using DraneDex.Resources.Common.Revit;
using DraneDex.RevitData;
using DraneDex.RevitManagers.Families;
using DraneDex.RevitManagers.LoadingFamilies.Interfaces;

namespace DraneDex.RevitManagers.LoadingFamilies
{
    /// <summary>
    /// A bundled family and the family of its name in the open document. The bundled file's types
    /// and version are read once, by opening the file as a family document; the loaded version is
    /// the first type's, as RevitFamilyConverter reads it.
    /// </summary>
    public class FamilyLoading : IFamilyLoading
    {
        private readonly Func<byte[]> _familyFile;
        private List<ITypeLoading> _types;
        private string _bundledVersion;

        public FamilyLoading(string name, Func<byte[]> familyFile)
        {
            Name = name;
            _familyFile = familyFile;
        }

        public string Name { get; }

        public Family Family => DocumentController.Document.GetFamilyByName(Name);

        public List<ITypeLoading> Types
        {
            get
            {
                if (_types == null) ReadBundledFamily();
                return _types;
            }
        }

        public bool IsLoaded => Family != null;

        public bool IsExistNewVersion => Family?.GetFirstFamilySymbol() is { } familySymbol &&
                                         IsNewer(BundledVersion, RevitFamilyConverter.GetFamilyVersion(familySymbol));

        private string BundledVersion
        {
            get
            {
                if (_bundledVersion == null) ReadBundledFamily();
                return _bundledVersion;
            }
        }

        public void Load() => new FamilyLoader().LoadFamily(Name, _familyFile());

        /// <summary>
        /// Loads the bundled file over the loaded family, so its instances take the new version.
        /// </summary>
        public void Update()
        {
            Family family = null;
            UseBundledFile(fileName => family = FamilyHelper.LoadAndCloseFamily(
                DocumentController.Document.Application.OpenDocumentFile(fileName), DocumentController.Document));
            FamilyHelper.TranslateFamily(family);
        }

        public void Edit() => Edit(null);

        public void Delete() => DocumentController.ExecuteTransaction(() => DocumentController.Document.Delete(Family.Id),
            TransactionNames.Delete);

        /// <summary>
        /// Opens the loaded family in the family editor, on the named type when one is given.
        /// </summary>
        internal void Edit(string typeName)
        {
            var familyDocument = DocumentController.Document.EditFamily(Family);
            var familyManager = familyDocument.FamilyManager;
            if (typeName != null)
                DocumentController.ExecuteTransaction(familyDocument, () => familyManager.CurrentType =
                    familyManager.Types.Cast<FamilyType>().FirstOrDefault(n => n.Name == typeName) ?? familyManager.CurrentType,
                    TransactionNames.EditFamily);

            var fileName = Path.Combine(Path.GetTempPath(), Name + ".rfa");
            File.Delete(fileName);
            familyDocument.SaveAs(fileName);
            DocumentController.UIDocument.Application.OpenAndActivateDocument(fileName);
        }

        /// <summary>
        /// Loads one type of the bundled file; the family comes with it when it is not loaded.
        /// </summary>
        internal void LoadType(string typeName) => UseBundledFile(fileName => DocumentController.ExecuteTransaction(
            () => DocumentController.Document.LoadFamilySymbol(fileName, typeName), TransactionNames.LoadFamily));

        private void ReadBundledFamily() => UseBundledFile(fileName =>
        {
            var familyDocument = DocumentController.Document.Application.OpenDocumentFile(fileName);
            var familyManager = familyDocument.FamilyManager;
            var versionParameter = familyManager.get_Parameter(AdskCommonOptional.ADSK_Family_Version.Guid) ??
                                   familyManager.get_Parameter(ParametersAnnotation.FamilyVersion);
            var bundledVersion = versionParameter == null ? null : familyManager.CurrentType?.AsString(versionParameter);
            _bundledVersion = string.IsNullOrEmpty(bundledVersion) ? RevitFamilyConverter.DefaultFamilyVersion : bundledVersion;
            _types = familyManager.Types.Cast<FamilyType>().Select(n => (ITypeLoading)new TypeLoading(this, n.Name)).ToList();
            familyDocument.Close(false);
        });

        /// <summary>
        /// The bundled bytes are written to the temp folder under the family's name, because Revit
        /// names a family after its file.
        /// </summary>
        private void UseBundledFile(Action<string> use)
        {
            var fileName = Path.Combine(Path.GetTempPath(), Name + ".rfa");
            File.WriteAllBytes(fileName, _familyFile());
            try
            {
                use(fileName);
            }
            finally
            {
                File.Delete(fileName);
            }
        }

        /// <summary>
        /// Versions such as "1.2.0" compare by number; any other text counts as newer when it
        /// differs.
        /// </summary>
        private static bool IsNewer(string bundledVersion, string loadedVersion) =>
            Version.TryParse(bundledVersion, out var bundled) && Version.TryParse(loadedVersion, out var loaded)
                ? bundled > loaded
                : bundledVersion != loadedVersion;
    }
}
