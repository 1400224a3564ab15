/*
 * Converts Revit families into IRevitFamily records that carry their types, code functions and
 * family versions. CreateRevitFamily resolves each type id through DocumentController.Document.
 * The two static getters read parameters by shared Guid first and fall back to a lookup by name.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Common.Comparer;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Revit;
using DraneDex.Model.Interfaces.Common;
using DraneDex.RevitData;
using DraneDex.Resources.Common.Families;
using DraneDex.Resources.Common.Revit.SharedParameters;
using BuiltInCategory = Autodesk.Revit.DB.BuiltInCategory;
using BuiltInParameter = Autodesk.Revit.DB.BuiltInParameter;
using Document = Autodesk.Revit.DB.Document;

namespace DraneDex.RevitManagers.Families;
public class RevitFamilyConverter
{
    #region Fields and Constants

    /// <summary>
    /// Returned by GetFamilyVersion when a type has no version parameter or its value is empty.
    /// </summary>
    public const string DefaultFamilyVersion = "1.0.0";

    #endregion





    public static IRevitFamily CreateRevitFamily(Family family)
    {
        var revitFamily = new RevitFamily(family.Id.IntegerValue, family.Name);
        // Ids that do not resolve to a FamilySymbol are dropped by OfType. The remaining symbols
        // are sorted by name before they are added.
        var revitSymbolList = family.GetFamilySymbolIds().Select(DocumentController.Document.GetElement)
                                    .OfType<FamilySymbol>().Select(n => new RevitSymbol(revitFamily, n.Id.IntegerValue, n.Name)
                                    {
                                        CodeFunction = GetCodeFunction(n), FamilyVersion = GetFamilyVersion(n)
                                    }).OrderBy(n => n.Name, new StringWithNumbersComparer());
        revitFamily.RevitSymbols.AddRange(revitSymbolList);

        // The family's version comes from the first type after sorting, and it stays null when the
        // family has no types.
        var firstType = revitFamily.RevitSymbols.FirstOrDefault();
        revitFamily.FamilyVersion = firstType?.FamilyVersion;

        return revitFamily;
    }

    public static string GetCodeFunction(FamilySymbol familySymbol)
    {
        var codeFunctionParameter = familySymbol.get_Parameter(SytaDorSharedParameters.Code_Function.Guid) ?? familySymbol.LookupParameter(SytaDorNames.Code_Function);
        // A missing parameter or null value yields an empty string rather than null.
        return codeFunctionParameter?.AsString() ?? string.Empty;
    }

    public static string GetFamilyVersion(FamilySymbol familySymbol)
    {
        var familyVersionParameter = familySymbol.get_Parameter(AdskCommonOptional.ADSK_Family_Version.Guid) ?? familySymbol.LookupParameter(ParametersAnnotation.FamilyVersion);
        var familyVersion = familyVersionParameter?.AsString();
        return string.IsNullOrEmpty(familyVersion) ? DefaultFamilyVersion : familyVersion;
    }
}
