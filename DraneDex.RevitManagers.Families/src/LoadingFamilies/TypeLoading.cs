/*
 * Represents one type of a bundled family, found by name among the loaded family's types, and
 * passes loading, editing and updating to its FamilyLoading.
 */
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Resources.Common.Revit;
using DraneDex.RevitData;
using DraneDex.RevitManagers.LoadingFamilies.Interfaces;

namespace DraneDex.RevitManagers.LoadingFamilies
{
    /// <summary>
    /// A type of a bundled family and the type of its name in the loaded family; the version is
    /// the family's.
    /// </summary>
    public class TypeLoading : ITypeLoading
    {
        private readonly FamilyLoading _familyLoading;

        public TypeLoading(FamilyLoading familyLoading, string name)
        {
            _familyLoading = familyLoading;
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// Null when the family is not loaded or holds no type of this name. It is looked up again
        /// on each access, so it reflects later loads and deletions.
        /// </summary>
        public FamilySymbol FamilySymbol => _familyLoading.Family?.GetFamilySymbolIds()
            .Select(DocumentController.Document.GetElement).OfType<FamilySymbol>().FirstOrDefault(n => n.Name == Name);

        public bool IsLoaded => FamilySymbol != null;

        public bool IsExistNewVersion => _familyLoading.IsExistNewVersion;

        public void Load() => _familyLoading.LoadType(Name);

        public void Edit() => _familyLoading.Edit(Name);

        public void Delete() => DocumentController.ExecuteTransaction(() => DocumentController.Document.Delete(FamilySymbol.Id),
            TransactionNames.Delete);

        /// <summary>
        /// Updating one type reloads the whole family file.
        /// </summary>
        public void Update() => _familyLoading.Update();
    }
}
