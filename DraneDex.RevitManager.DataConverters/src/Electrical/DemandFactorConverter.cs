/*
 * Builds the application's demand factor list from every electrical demand factor definition in
 * the current Revit document. Each definition's value bands are turned into model values in one of
 * two ways, chosen by the definition's rule type, and then wrapped with the definition's id, name
 * and rule type.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.RevitData;
using RevitAPIVersions.Resolver;

namespace DraneDex.RevitManager.DataConverters.Electrical
{
    internal class DemandFactorConverter
    {
        /// <summary>
        /// Метод для создания экземпляров классов <see cref="IDemandFactor"/>.
        /// </summary>
        /// <returns>Возвращает коллекцию <see cref="IDemandFactor"/>.</returns>
        internal static IList<IDemandFactor> Convert()
        {
            IList<IDemandFactor> demandFactors = new List<IDemandFactor>();

            using (FilteredElementCollector collector = new FilteredElementCollector(DocumentController.Document))
            {
                List<ElectricalDemandFactorDefinition> electricalDemandFactorDefinitions = collector
                    .OfCategory(BuiltInCategory.OST_ElectricalDemandFactorDefinitions)
                    .OfType<ElectricalDemandFactorDefinition>()
                    .ToList();

                electricalDemandFactorDefinitions.ForEach(n =>
                {
                    ICollection<ElectricalDemandFactorValue> values = n.GetValues();

                    // Only the load-table rules (LoadTable and LoadTablePerPortion) have bands
                    // measured in load, so only they go through unit conversion to watts. Every
                    // other rule type keeps its band limits exactly as stored.
                    List<IDemandFactorValue> electricalValues = (n.RuleType == ElectricalDemandFactorRule.LoadTable | n.RuleType == ElectricalDemandFactorRule.LoadTablePerPortion)
                        ? GetLoadDemandFactorValues(values)
                        : GetNonLoadDemandFactorValues(values);

                    // The element's integer id is what links this model object back to its
                    // definition in the document.
                    IDemandFactor newDemandFactor = ElectricalElementCreator.CreateElectricalDemandFactor(n.Id.IntegerValue, n.Name, (Model.Interfaces.Electrical.Enums.DemandFactorOptions)n.RuleType, electricalValues);

                    demandFactors.Add(newDemandFactor);
                });
            }

            return demandFactors;
        }

        private static List<IDemandFactorValue> GetLoadDemandFactorValues(ICollection<ElectricalDemandFactorValue> electricalDemandFactorValues)
        {
            return electricalDemandFactorValues.Select(value => ElectricalElementCreator.CreateDemandFactorValue(
                value.Factor,
                RevitVersionResolver.ConvertFromInternalUnitsToWatts(value.MinRange),
                double.IsPositiveInfinity(value.MaxRange) ? double.PositiveInfinity : RevitVersionResolver.ConvertFromInternalUnitsToWatts(value.MaxRange))).ToList();
        }

        private static List<IDemandFactorValue> GetNonLoadDemandFactorValues(ICollection<ElectricalDemandFactorValue> electricalDemandFactorValues)
        {
            // Minimum, maximum and factor are copied unchanged, with no unit conversion, because
            // these ranges are not load values.
            return electricalDemandFactorValues.Select(value => ElectricalElementCreator.CreateDemandFactorValue(value.Factor, value.MinRange, value.MaxRange)).ToList();
        }
    }
}
