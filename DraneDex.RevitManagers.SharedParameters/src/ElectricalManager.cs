/*
 * Prepares the full electrical set of shared parameters for a document. Check first deletes one
 * conflicting shared parameter through PatchDeleteConflictSharedParameters. It then collects
 * definitions from the circuit and equipment sets built here and from six sets in
 * CommonSetCategories, and submits them all to SharedParametersController.AddToDocument in one
 * call. Check returns the result of that call. Compared with CableRouting, the circuit set
 * differs, and the specification and electrical equipment sets are added.
 */
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.ServicePrograms.Logger;
using System.Collections.Generic;

namespace DraneDex.RevitManagers.SharedParameters.SharedParametersChecking
{
    /// <summary>
    /// Управление проверкой общих параметров в Revit
    /// </summary>
    public class ElectricalManager
    {
        /// <summary>
        /// Выполняет проверку общих параметров в Revit
        /// </summary>
        /// <param name="document"></param>
        public static bool Check(Autodesk.Revit.DB.Document document)
        {
            Logger.LogMethodStart(nameof(ElectricalManager) + "." + nameof(Check));

            // The deletion runs in its own committed transaction before anything else, so the
            // element with that GUID is gone by the time AddToDocument sees the document.
            PatchDeleteConflictSharedParameters.Execute(document);

            // формируем набор общих параметров и валидируем его
            List<SharedParameterDefinition> sharedParameterDefinitions = new List<SharedParameterDefinition>();
            // Each call invokes CategorySets.AddCategories while the list is built, and the order
            // of appending here is the order in which AddToDocument receives the definitions.
            sharedParameterDefinitions.AddRange(CommonSetCategories.SpecificationCategories(document));
            sharedParameterDefinitions.AddRange(SetCategoriesElectricalCircuit(document));
            sharedParameterDefinitions.AddRange(SetCategoriesElectricalEquipment(document));
            sharedParameterDefinitions.AddRange(CommonSetCategories.CableTrayCategories(document));
            sharedParameterDefinitions.AddRange(CommonSetCategories.CableTrayConduitCategories(document));
            sharedParameterDefinitions.AddRange(CommonSetCategories.ElectricalDevicesCategories(document));
            sharedParameterDefinitions.AddRange(CommonSetCategories.ElectricalCommonIdsCategories(document));
            sharedParameterDefinitions.AddRange(CommonSetCategories.OwnerIdCategories(document));

            bool result = SharedParametersController.AddToDocument(document, sharedParameterDefinitions, true);

            Logger.LogMethodDone(nameof(ElectricalManager) + "." + nameof(Check));
            return result;
        }



        private static IEnumerable<SharedParameterDefinition> SetCategoriesElectricalCircuit(Autodesk.Revit.DB.Document doc)
        {
            try
            {
                var parameters = SytaDorSharedParameters.ElectricalCircuitParameters;

                // This follows the same single-category pattern as CableRouting, but with
                // ElectricalCircuitParameters. Exceptions leave Check, so AddToDocument and
                // LogMethodDone are skipped.
                var cats = new List<Autodesk.Revit.DB.Category>() { Autodesk.Revit.DB.Category.GetCategory(doc, Autodesk.Revit.DB.BuiltInCategory.OST_ElectricalCircuit) };
                CategorySets.AddCategories(doc, parameters, cats);

                return parameters;
            }

            catch
            {
                throw;
            }
        }


        private static IEnumerable<SharedParameterDefinition> SetCategoriesElectricalEquipment(Autodesk.Revit.DB.Document doc)
        {
            try
            {
                var parameters = SytaDorSharedParameters.ElectricalEquipmentParameters;

                // Only the electrical equipment category receives ElectricalEquipmentParameters.
                var cats = new List<Autodesk.Revit.DB.Category>()
                {
                    Autodesk.Revit.DB.Category.GetCategory(doc, Autodesk.Revit.DB.BuiltInCategory.OST_ElectricalEquipment)
                };
                CategorySets.AddCategories(doc, parameters, cats);

                return parameters;
            }

            catch
            {
                throw;
            }
        }
    }
}
