/*
 * Pairs fixed sets of shared parameter definitions from SytaDorSharedParameters with Revit
 * categories of the given document. Each method follows one pattern: it takes a parameter set,
 * resolves the matching BuiltInCategory values with Category.GetCategory and passes both to
 * CategorySets.AddCategories. It then returns that same parameter collection, which callers append
 * to the list they send to AddToDocument. No fields are kept here, and all input comes from the
 * document and the static sets.
 */
using DraneDex.Helpers.Revit.SharedParameters;

using System.Collections.Generic;
using System.Linq;

namespace DraneDex.RevitManagers.SharedParameters.SharedParametersChecking
{
    internal class CommonSetCategories
    {

        /// <summary>
        /// Добавление общих параметров спецификации категориям электрических устройств
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        internal static IEnumerable<SharedParameterDefinition> SpecificationCategories(Autodesk.Revit.DB.Document doc)
        {
            var parameters = SytaDorSharedParameters.SpecificationParameters;

            // Select is deferred, so GetCategory runs only when AddCategories enumerates cats, and
            // it runs again on every later enumeration.
            var cats = CategorySets.ElectricalDevices.Select(n => Autodesk.Revit.DB.Category.GetCategory(doc, n));
            CategorySets.AddCategories(doc, parameters, cats);

            return parameters;
        }


        /// <summary>
        /// Добавление общих параметров заполнения категориям кабельных лотков
        /// </summary>
        internal static IEnumerable<SharedParameterDefinition> CableTrayCategories(Autodesk.Revit.DB.Document doc)
        {
            var parameters = SytaDorSharedParameters.CableTrayFillingParameterSet;

            // This is the same deferred lookup, over CableTrays. The collection returned is the
            // object read from CableTrayFillingParameterSet, and this code makes no copy of it.
            var cats = CategorySets.CableTrays
                .Select(n => Autodesk.Revit.DB.Category.GetCategory(doc, n));

            CategorySets.AddCategories(doc, parameters, cats);

            return parameters;
        }


        /// <summary>
        /// Добавление общих параметров трассы категориям лотков и коробов
        /// </summary>
        internal static IEnumerable<SharedParameterDefinition> CableTrayConduitCategories(Autodesk.Revit.DB.Document doc)
        {
            var parameters = SytaDorSharedParameters.CableTraceParameterSet;

            var cats = CategorySets.CableTrayConduits.Select(n => Autodesk.Revit.DB.Category.GetCategory(doc, n));
            CategorySets.AddCategories(doc, parameters, cats);

            return parameters;
        }


        /// <summary>
        /// Добавление общих параметров категориям электрических устройств
        /// </summary>
        internal static IEnumerable<SharedParameterDefinition> ElectricalDevicesCategories(Autodesk.Revit.DB.Document doc)
        {
            var parameters = SytaDorSharedParameters.ElectricalDevicesParameters;

            // This uses the same ElectricalDevices categories as SpecificationCategories, but with
            // ElectricalDevicesParameters. A caller that invokes both methods passes these
            // categories to AddCategories twice.
            var cats = CategorySets.ElectricalDevices.Select(n => Autodesk.Revit.DB.Category.GetCategory(doc, n));
            CategorySets.AddCategories(doc, parameters, cats);

            return parameters;
        }

        /// <summary>
        /// Добавление общих параметров идентификаторов общим электрическим категориям
        /// </summary>
        internal static IEnumerable<SharedParameterDefinition> ElectricalCommonIdsCategories(Autodesk.Revit.DB.Document doc)
        {
            var parameters = SytaDorSharedParameters.IdsCommonParameters;

            var cats = CategorySets.ElectricalCommon.Select(n => Autodesk.Revit.DB.Category.GetCategory(doc, n));
            CategorySets.AddCategories(doc, parameters, cats);

            return parameters;
        }


        /// <summary>
        /// Unlike the other methods, this one wraps the single Id_Owner definition in a new list,
        /// so each call returns a new collection.
        /// </summary>
        internal static IEnumerable<SharedParameterDefinition> OwnerIdCategories(Autodesk.Revit.DB.Document doc)
        {
            var parameters = new List<SharedParameterDefinition>() { SytaDorSharedParameters.Id_Owner };

            // This is an array, not a Select, so both lookups (generic annotations and sheets) run
            // immediately, before AddCategories is called.
            var cats = new[]
            {
                Autodesk.Revit.DB.Category.GetCategory(doc, Autodesk.Revit.DB.BuiltInCategory.OST_GenericAnnotation),
                Autodesk.Revit.DB.Category.GetCategory(doc, Autodesk.Revit.DB.BuiltInCategory.OST_Sheets)
            };
            CategorySets.AddCategories(doc, parameters, cats);

            return parameters;
        }
    }
}
