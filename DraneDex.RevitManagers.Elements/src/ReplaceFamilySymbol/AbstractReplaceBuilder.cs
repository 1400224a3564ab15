/*
 * Makes a project family instance use an edited family. GetFamily finds a family by the name the
 * subclass supplies, or otherwise builds it from the instance's current family. To build it,
 * CopyFamily cuts that family down to the instance's type, saves it under the new name and loads
 * it into the project. OpenFamily and CloseFamily bracket the edits to ElementFamilyDocument,
 * where the model geometry is collected and hidden. ReplaceFamilySymbol then switches the instance
 * to the reloaded family, so it must run after CloseFamily.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.Families;
using DraneDex.Model.Elements.Helpers;
using DraneDex.Model.Interfaces.Common;
using DraneDex.RevitData;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.RevitManagers.Elements.ReplaceFamilySymbol
{
    public abstract class AbstractReplaceBuilder
    {
        protected IElement Element;
        protected string ElementFamilyName;
        protected Document ElementFamilyDocument;
        protected FamilyInstance FamilyInstance;
        protected Family ElementFamily;
        protected FamilySymbol ElementFamilySymbol;
        protected bool FamilyExists;
        protected bool SubFamiliesIsExist;
        /// <summary>
        /// Null until GetGeometryElements runs, so HideGeometryElements depends on that call coming
        /// first.
        /// </summary>
        protected List<Element> AllGeometryElements;
        private BoundingBoxXYZ _allHidedElementsBoundingBox;

        protected Document Document => DocumentController.Document;

        protected FamilyManager ElementFamilyManager => ElementFamilyDocument.FamilyManager;

        protected AbstractReplaceBuilder(IElement element)
        {
            Element = element;
            // An element that is not a FamilyInstance throws on this cast.
            FamilyInstance = (FamilyInstance)Document.GetElement(new ElementId(element.Id));
        }

        public abstract string GetValidFamilyName();

        public abstract void AddParameters();

        public abstract void AddSytaDorFamilies();

        public abstract void PlaceFamilyInstances();

        public abstract void SetParameters();

        public void GetFamily()
        {
            ElementFamilyName = GetValidFamilyName();
            // CopyFamily reads ElementFamilyName, so the name must be assigned before the fallback
            // runs.
            ElementFamily = DocumentController.GetFamilyByName(ElementFamilyName) ?? CopyFamily();
        }

        protected string GetNewFamilyName()
        {
            string newName = GetValidFamilyName();
            
            List<string> allFamilyNames = new FilteredElementCollector(Document)
                .OfClass(typeof(Family))
                .Select(n => n.Name)
                .ToList();

            // Keeps deriving names through ElementHelper.GetNewName until one matches no family in
            // the project.
            while (allFamilyNames.Contains(newName))
                newName = ElementHelper.GetNewName(newName);
            return newName;
        }

        protected Family CopyFamily()
        {
            FamilySymbol sourceFamilySymbol = FamilyInstance.Symbol;
            Family sourceFamily = sourceFamilySymbol.Family;

            // The family opens as its own document, and the finally block closes it without
            // saving.
            Document srcFamilyDocument = Document.EditFamily(sourceFamily);
            string filePath;
            try
            {

            filePath = Path.Combine(Path.GetTempPath(), ElementFamilyName + ".rfa").Replace("/", "-");

            using (Transaction trans = new Transaction(srcFamilyDocument, "Delete Family Types"))
            {
                trans.Start();
                DeleteFamilyTypes(srcFamilyDocument, sourceFamilySymbol.Name, ElementFamilyName);
                trans.Commit();
            }
            // The saved file name becomes the loaded family's name, which lets the lookup below
            // find it by ElementFamilyName.
            srcFamilyDocument.SaveAs(filePath);
            srcFamilyDocument.LoadFamily(Document, new FamilyLoadOptions());
            }
            finally
            {
            srcFamilyDocument.Close(false);
            }

            if (File.Exists(filePath)) File.Delete(filePath);
            return DocumentController.GetFamilyByName(ElementFamilyName);
        }

        /// <summary>
        /// Example: with types A, B and C and current type B, the loop deletes A and then C. The
        /// size check stops it while one type remains, and a failed delete is logged and skipped.
        /// Whatever type is current afterwards is renamed to newName.
        /// </summary>
        private static void DeleteFamilyTypes(Document familyDocument, string currentTypeName, string newName)
        {
            List<FamilyType> typesList = familyDocument.FamilyManager.Types.OfType<FamilyType>()
               .Where(n => !Equals(n.Name, currentTypeName)).ToList();

            while (typesList.Any() && familyDocument.FamilyManager.Types.Size > 1)
            {
                FamilyType famType = typesList.ElementAt(0);
                typesList.RemoveAt(0);
                familyDocument.FamilyManager.CurrentType = famType;
                try
                {
                    familyDocument.FamilyManager.DeleteCurrentType();
                }
                catch (Autodesk.Revit.Exceptions.InvalidOperationException ex)
                {
                    Logger.Warn(ex);
                }
            }
            familyDocument.FamilyManager.RenameCurrentType(newName);
        }


        public void OpenFamily()
        {
            // GetFamily must have run first.
            if (ElementFamily == null) throw new NullReferenceException(nameof(ElementFamily));

            ElementFamilyDocument = Document.EditFamily(ElementFamily);
        }

        public void CloseFamily()
        {
            // The edits reach the project only through this load. Clearing the field afterwards
            // means ElementFamilyManager cannot be used again until the family is reopened.
            ElementFamilyDocument.LoadFamily(Document, new FamilyLoadOptions());
            ElementFamilyDocument.Close(false);
            ElementFamilyDocument = null;
        }

        public void GetGeometryElements()
        {
            AllGeometryElements = GetAllGeometryElements();
        }

        public virtual void HideGeometryElements()
        {
            DocumentController.ExecuteTransaction(
                ElementFamilyDocument,
                () => AllGeometryElements.ForEach(HideElement),
                "Hide Geometry");
        }

        /// <summary>
        /// Turns an element off by setting its visibility flag to 0. Elements with no such
        /// parameter are left alone.
        /// </summary>
        protected void HideElement(Element element)
        {
            Parameter parameter = element.get_Parameter(BuiltInParameter.IS_VISIBLE_PARAM);
            if (parameter == null) return;
            // A read-only visibility flag may be read-only because it is tied to a family parameter;
            // unlinking frees it so it can be set below.
            if (parameter.IsReadOnly && ElementFamilyManager.GetAssociatedFamilyParameter(parameter) != null)
                ElementFamilyManager
                    .AssociateElementParameterToFamilyParameter(parameter, null);
            // If the flag is still read-only, the element stays visible.
            if (!parameter.IsReadOnly)
                parameter.Set(0);
        }

        private List<Element> GetAllGeometryElements()
        {
            // Matches generic forms, plus family instances outside the generic annotation category
            // (the filter is inverted). Element types are excluded below.
            LogicalOrFilter modelGeometryFilter = new LogicalOrFilter(
                new ElementClassFilter(typeof(GenericForm)),
                new LogicalAndFilter(
                    new ElementClassFilter(typeof(FamilyInstance)),
                    new ElementCategoryFilter(BuiltInCategory.OST_GenericAnnotation, true)));

            return new FilteredElementCollector(ElementFamilyDocument)
                .WhereElementIsNotElementType()
                .WherePasses(modelGeometryFilter)
                .ToElements().ToList();
        }

        public void ReplaceFamilySymbol()
        {
            // Reads the family from the project, so it sees the version CloseFamily loaded, and
            // switches the instance to its first symbol.
            Family updatedFamily =
                new FilteredElementCollector(Document)
                    .WherePasses(new ElementClassFilter(typeof(Family))).FirstOrDefault(n => n.Name == ElementFamilyName) as
                    Family;

            FamilySymbol newFamilySymbol = FamilyHelper.GetFirstFamilySymbol(updatedFamily);
            DocumentController.ExecuteTransaction(() => FamilyInstance.Symbol = newFamilySymbol,
                Resources.Common.Revit.TransactionNames.ChangeType);
        }
    }
}
