/*
 * Lists the families in the active document that serve as sheet title blocks or as report
 * annotations, and converts each one to an IRevitFamily. Both queries map symbols to their
 * families, drop duplicates with ElementComparer and order them by name with
 * StringWithNumbersComparer before conversion.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Controllers;
using DraneDex.Helpers.Common.Comparer;
using DraneDex.Helpers.Revit.Comparers;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Interfaces.Common;
using DraneDex.RevitData;
using DraneDex.Resources.Common.Revit;
using DraneDex.Resources.Common.Revit.SharedParameters;
using BuiltInCategory = Autodesk.Revit.DB.BuiltInCategory;
using Document = Autodesk.Revit.DB.Document;

namespace DraneDex.RevitManagers.Families;
public class RevitFamiliesFactory : AbstractRevitFamiliesFactory
{
    #region AbstractRevitFamiliesFactory



    public override List<IRevitFamily> GetSheetFamilies()
    {
        using var collector = new FilteredElementCollector(DocumentController.Document);
        var families = collector.OfCategory(BuiltInCategory.OST_TitleBlocks).OfType<FamilySymbol>()
            .Select(n => n.Family).Distinct(new ElementComparer()).OfType<Family>().OrderBy(n => n.Name, new StringWithNumbersComparer());

        return families.Select(RevitFamilyConverter.CreateRevitFamily).ToList();
    }

    public override List<IRevitFamily> GetReportFamilies()
    {
        using var collector = new FilteredElementCollector(DocumentController.Document);
        // A type counts as a report when its code function, looked up by shared Guid and then by
        // name, starts with "Report". A missing parameter or null value does not compare equal to
        // true, so that type is excluded.
        var families = collector.OfCategory(BuiltInCategory.OST_GenericAnnotation).OfType<AnnotationSymbolType>()
            .Where(n => (n.get_Parameter(SytaDorSharedParameters.Code_Function.Guid) ?? n.LookupParameter(SytaDorNames.Code_Function))?.AsString()?.StartsWith("Report") == true)
            .Select(n => n.Family).Distinct(new ElementComparer()).OfType<Family>().OrderBy(n => n.Name, new StringWithNumbersComparer());

        return families.Select(RevitFamilyConverter.CreateRevitFamily).ToList();
    }

    #endregion
}
