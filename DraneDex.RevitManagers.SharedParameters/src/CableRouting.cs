/*
 * Gathers the shared parameter definitions needed for cable routing and hands them to
 * SharedParametersController.AddToDocument in one call. Check builds the list from a circuit set
 * made here and five sets from CommonSetCategories, then returns whatever AddToDocument returns.
 */
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.ServicePrograms.Logger;

using System.Collections.Generic;

using Category = Autodesk.Revit.DB.Category;

namespace DraneDex.RevitManagers.SharedParameters.SharedParametersChecking
{
    /// <summary>
    /// Управление проверкой общих параметров в Revit для кабельной разводки
    /// </summary>
    public class CableRouting
    {
        /// <summary>
        /// Выполняет проверку общих параметров в Revit для кабельной разводки
        /// </summary>
        /// <param name="document"></param>
        public static bool Check(Autodesk.Revit.DB.Document document)
        {
            Logger.LogMethodStart(nameof(CableRouting) + "." + nameof(Check));

            // формируем набор общих параметров и валидируем его
            List<SharedParameterDefinition> sharedParameterDefinitions = new List<SharedParameterDefinition>();
            // Each helper calls CategorySets.AddCategories before it returns its definitions, so
            // the categories are handled while this list is built and before AddToDocument runs.
            // The order of these calls is the order in which AddToDocument receives the
            // definitions.
            sharedParameterDefinitions.AddRange(SetCategoriesElectricalCircuit(document));
            sharedParameterDefinitions.AddRange(CommonSetCategories.CableTrayCategories(document));
            sharedParameterDefinitions.AddRange(CommonSetCategories.CableTrayConduitCategories(document));
            sharedParameterDefinitions.AddRange(CommonSetCategories.ElectricalDevicesCategories(document));
            sharedParameterDefinitions.AddRange(CommonSetCategories.ElectricalCommonIdsCategories(document));
            sharedParameterDefinitions.AddRange(CommonSetCategories.OwnerIdCategories(document));

            bool result = SharedParametersController.AddToDocument(document, sharedParameterDefinitions, true);

            Logger.LogMethodDone(nameof(CableRouting) + "." + nameof(Check));
            return result;
        }



        private static IEnumerable<SharedParameterDefinition> SetCategoriesElectricalCircuit(Autodesk.Revit.DB.Document doc)
        {
            try
            {
                var parameters = SytaDorSharedParameters.CableRoutingCircuitParameters;

                // Only the electrical circuit category is passed here. An exception from this
                // lookup or from AddCategories leaves Check, so neither AddToDocument nor
                // LogMethodDone runs.
                var cats = new List<Category>() { Category.GetCategory(doc, Autodesk.Revit.DB.BuiltInCategory.OST_ElectricalCircuit) };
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
