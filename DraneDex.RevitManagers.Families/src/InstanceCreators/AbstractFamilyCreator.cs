/*
 * Builds a new family from a template file and loads it into a target document, with subclasses
 * supplying its types, parameters, geometry and nested families. The constructor creates
 * FamilyDocument from the template. Create then calls the hooks in a fixed order, loads the result
 * through FamilyHelper.LoadAndCloseFamily and renames it in the target document when a name is
 * given.
 */
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.Families;
using DraneDex.RevitData;
using DraneDex.ServicePrograms.Logger;
using DraneDex.Resources.Common.Revit;
using Document = Autodesk.Revit.DB.Document;

namespace DraneDex.RevitManagers.Families.InstanceCreators;
public abstract class AbstractFamilyCreator
{
    #region Fields

    private readonly Document _document;
    internal readonly Document FamilyDocument;

    #endregion





    protected AbstractFamilyCreator(Document document, byte[] templateFile, string templateName)
    {
        _document = document;
        FamilyDocument = FamilyHelper.CreateFamily(_document, templateFile, templateName);
    }





    public Family Create(string familyName = null, bool isShared = false, BuiltInCategory builtInCategory = BuiltInCategory.INVALID, PartType partType = PartType.Undefined)
    {
        try
        {
        // Nested families are added before the family-document transaction starts. The other hooks
        // all run inside that transaction, after the category and shared flag are set.
        AddSubFamilies();

        using (Transaction t = new Transaction(FamilyDocument, "Create Family"))
        {
            t.Start();

            SetCategory(builtInCategory, partType);
            SetIsShared(isShared);

            AddTypes();
            AddParameters();

            AddGeometry();

            t.Commit();
        }
        }
        catch
        {
            // On any failure the family document is closed without saving and the exception is
            // rethrown, so nothing is loaded into the target document.
            FamilyDocument.Close(false);
            throw;
        }

        var family = FamilyHelper.LoadAndCloseFamily(FamilyDocument, _document);

        if (familyName != null) DocumentController.ExecuteTransaction(_document, () => RenameFamily(family, familyName), TransactionNames.Rename);
        return family;
    }

    public abstract void AddTypes();

    public abstract void AddParameters();

    public abstract void AddGeometry();

    public abstract void AddSubFamilies();

    private void RenameFamily(Family family, string familyName)
    {
        family.Name = familyName;
        // The type takes the family name only when the family has exactly one type; with two or
        // more types, their names are left unchanged.
        if (family.GetFamilySymbolIds().Count == 1) _document.GetElement(family.GetFamilySymbolIds().First()).Name = familyName;
    }

    private void SetCategory(BuiltInCategory builtInCategory, PartType partType)
    {
        // INVALID and Undefined act as "no change", leaving the template's category and part type
        // as they are.
        if (builtInCategory != BuiltInCategory.INVALID) FamilyDocument.OwnerFamily.FamilyCategory = Category.GetCategory(FamilyDocument, builtInCategory);
        if (partType != PartType.Undefined) FamilyDocument.OwnerFamily.get_Parameter(BuiltInParameter.FAMILY_CONTENT_PART_TYPE).Set((int)partType);
    }

    private void SetIsShared(bool isShared) => FamilyDocument.OwnerFamily.get_Parameter(BuiltInParameter.FAMILY_SHARED).Set(isShared ? 1 : 0);
}
