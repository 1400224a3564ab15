/*
 * Holds fixed lists of Revit built-in categories for cable trays, conduits, annotations and
 * electrical devices, and adds Category objects to the category set of each shared-parameter
 * definition. AddCategories gives a definition with no set a new empty one, then inserts only the
 * categories not already present, so calling it twice with the same input leaves the sets
 * unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace DraneDex.Helpers.Revit.SharedParameters
{
    public class CategorySets
    {
        /// <summary>
        /// Each list is static readonly, which fixes only the reference: Add or Remove on a list
        /// changes it for every caller in the process.
        /// </summary>
        public static readonly IList<BuiltInCategory> CableTrays = new List<BuiltInCategory>
        {
            BuiltInCategory.OST_CableTray, BuiltInCategory.OST_CableTrayFitting
        };

        public static readonly IList<BuiltInCategory> Annotations = new List<BuiltInCategory>
        {
            BuiltInCategory.OST_GenericAnnotation
        };

        public static readonly IList<BuiltInCategory> Conduits = new List<BuiltInCategory>
        {
            BuiltInCategory.OST_Conduit, BuiltInCategory.OST_ConduitFitting
        };

        /// <summary>
        /// Written out as the union of CableTrays and Conduits rather than built from them, so a
        /// change to either list must be repeated here.
        /// </summary>
        public static readonly IList<BuiltInCategory> CableTrayConduits = new List<BuiltInCategory>
        {
            BuiltInCategory.OST_CableTray, BuiltInCategory.OST_CableTrayFitting,
            BuiltInCategory.OST_Conduit, BuiltInCategory.OST_ConduitFitting
        };

        public static readonly IList<BuiltInCategory> ElectricalCommon = new List<BuiltInCategory>
        {
            BuiltInCategory.OST_ElectricalCircuit, BuiltInCategory.OST_SwitchSystem,
            BuiltInCategory.OST_ElectricalEquipment
        };

        public static readonly IList<BuiltInCategory> ElectricalDevices = new List<BuiltInCategory>
        {
            BuiltInCategory.OST_ElectricalEquipment, BuiltInCategory.OST_ElectricalFixtures,
            BuiltInCategory.OST_CommunicationDevices, BuiltInCategory.OST_DataDevices,
            BuiltInCategory.OST_FireAlarmDevices, BuiltInCategory.OST_GenericModel,
            BuiltInCategory.OST_LightingDevices, BuiltInCategory.OST_LightingFixtures,
            BuiltInCategory.OST_MechanicalEquipment, BuiltInCategory.OST_NurseCallDevices,
            BuiltInCategory.OST_SecurityDevices, BuiltInCategory.OST_TelephoneDevices
        };

        /// <summary>
        /// Changes the given definitions in place. An empty parameters list does nothing. An empty
        /// categories sequence still leaves every definition with a non-null CategorySet.
        /// </summary>
        public static void AddCategories(Document document, List<SharedParameterDefinition> parameters, IEnumerable categories)
        {
            parameters.ForEach(parameterData =>
            {
                if (parameterData.CategorySet == null)
                {
                    parameterData.CategorySet = document.Application.Create.NewCategorySet();
                }

                // OfType keeps only Category objects, so BuiltInCategory values such as the lists
                // above are dropped without error and must first be resolved to Category
                // instances. The sequence is enumerated again for each definition.
                categories.OfType<Category>().ToList().ForEach(category =>
                {
                    if (!parameterData.CategorySet.Contains(category))
                    {
                        parameterData.CategorySet.Insert(category);
                    }
                });
            });
        }
    }
}
