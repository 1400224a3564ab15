/*
 * Builds the sheet model from every view sheet in the document. Each sheet gets an owner Id parsed
 * from a shared parameter, or -1, plus the generic annotation instances on it that carry their own
 * owner Id. On Revit 2018 and later, annotations are found through dependent elements; otherwise a
 * cached list of all generic annotations is filtered by owner view. Instances are mapped through
 * the shared family registry, and a family is created and registered the first time it is seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using DraneDex.Controllers;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Revit;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Common;
using DraneDex.RevitData;
using DraneDex.RevitManagers.Families;

namespace DraneDex.RevitManager.DataConverters.Common
{
    public class SheetsDataConverter
    {
        public ISheetsData Create()
        {
            var viewSheets = DocumentElementCollector.GetViewSheets();
            var sheets = viewSheets.Select(
                n =>
                {
                    var ownerId = n.get_Parameter(SytaDorSharedParameters.Id_Owner.Guid)?.AsString();
                    int intOwnerId;
                    // A missing or non-numeric owner parameter becomes -1, which OldReportSheetIds
                    // treats as not owned.
                    var ownerIdOrMinus1 = Int32.TryParse(ownerId, out intOwnerId) ? intOwnerId : -1;

                    var sheet = new Sheet(n.Id.IntegerValue, n.Name, n.SheetNumber, ownerIdOrMinus1);
                    AddAnnotationInstances(n, sheet);
                    
                    return sheet;
                }).ToList();
            // Clears the annotation cache so the next Create reads the document again instead of
            // reusing this list.
            _genericAnnotations = null;
            var sheetsData = new SheetsData(sheets);

            return sheetsData;
        }

        public static List<int> OldReportSheetIds()
        {
            // Takes the sheets of the current SheetsData that have an owner Id and resolves them
            // to ViewSheets. It returns the Ids of those where no generic annotation has an owner
            // Id. A sheet with no annotations at all is included, because All is true for an empty
            // set.
            return SytaDorController.SheetsData.Sheets.Where(n => n.OwnerId > -1)
                .Select(n => DocumentController.Document.GetElement(new ElementId(n.Id)))
                .OfType<ViewSheet>()
                .Where(n => GetGenericAnnotationElements(n).All(a => string.IsNullOrEmpty(DocumentController.Document.GetElement(a).get_Parameter(SytaDorSharedParameters.Id_Owner.Guid)?.AsString())))
                .Select(n => n.Id.IntegerValue)
                .ToList();
        }
        private static List<Element> _genericAnnotations;
        /// <summary>
        /// Filled on first use by the pre-2018 lookup and reused for every sheet within one Create
        /// call.
        /// </summary>
        private static List<Element> GenericAnnotations => _genericAnnotations ??
            (_genericAnnotations = DocumentElementCollector.GetElementsOfCategory(BuiltInCategory.OST_GenericAnnotation));

        private static void AddAnnotationInstances(ViewSheet viewSheet, Sheet sheet)
        {
            // Elements that are not family instances become null and are dropped by the null-safe
            // HasOwnerIdValue. Instances whose symbol is not among the family's symbols come back
            // null and are dropped too.
            var meterBoxes = GetGenericAnnotationElements(viewSheet)
                .Select(FamilyInstance)
                .Where(HasOwnerIdValue)
                .Select(RevitFamilyInstance)
                .Where(n => n != null)
                .OrderBy(n => n.Id);

            sheet.AnnotationInstances.AddRange(meterBoxes);
        }

        private static IEnumerable<ElementId> GetGenericAnnotationElements(ViewSheet viewSheet)
        {
            return DocumentController.RevitVersionAsInt >= 2018
                ? GetGenericAnnotationElementsRevit2018(viewSheet)
                : GetGenericAnnotationElementsRevit2016(viewSheet);
        }

        private static List<ElementId> GetGenericAnnotationElementsRevit2016(ViewSheet viewSheet)
        {
            return GenericAnnotations
                .Where(n => n.OwnerViewId == viewSheet.Id)
                .Select(n => n.Id)
                .ToList();
        }

        private static IList<ElementId> GetGenericAnnotationElementsRevit2018(ViewSheet viewSheet)
        {
            return viewSheet.GetDependentElements(new ElementCategoryFilter(BuiltInCategory.OST_GenericAnnotation));
        }

        private static FamilyInstance FamilyInstance(ElementId elementId)
        {
            return DocumentController.Document.GetElement(elementId) as FamilyInstance;
        }

        private static bool HasOwnerIdValue(Element n)
        {
            var ownerId = n?.get_Parameter(SytaDorSharedParameters.Id_Owner.Guid)?.AsString();
            return !string.IsNullOrEmpty(ownerId);
        }

        private static RevitFamilyInstance RevitFamilyInstance(FamilyInstance familyInstance)
        {
            var familySymbol = familyInstance.Symbol;
            var family = familySymbol.Family;
            var revitFamily = GetOrCreateRevitFamily(family);
            var symbolId = familySymbol.Id.IntegerValue;
            var revitSymbol = revitFamily.RevitSymbols.FirstOrDefault(n => n.Id == symbolId);

            if (revitSymbol == null)
                return null;

            var instance = new RevitFamilyInstance(revitSymbol, familyInstance.Id.IntegerValue, familyInstance.Name);
            return instance;
        }

        private static IRevitFamily GetOrCreateRevitFamily(Family family)
        {
            var familyId = family.Id.IntegerValue;
            // Families are converted once per family Id and kept in the controller's registry, so
            // later instances of the same family reuse it.
            if (SytaDorController.RevitFamiliesData.RevitFamilies.TryGetValue(familyId, out IRevitFamily revitFamily))
                return revitFamily;

            var createdRevitFamily = RevitFamilyConverter.CreateRevitFamily(family);
            SytaDorController.RevitFamiliesData.AddRevitFamily(createdRevitFamily);
            return createdRevitFamily;
        }
    }
}
