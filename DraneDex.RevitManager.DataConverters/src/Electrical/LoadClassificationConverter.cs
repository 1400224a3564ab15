/*
 * Builds a model load classification for each electrical load classification element in the
 * current document. Each one is paired with the entry in ElectricalData.DemandFactors whose Id
 * matches its demand factor element id, so demand factors must be loaded first for the link to be
 * made.
 */
namespace DraneDex.RevitManager.DataConverters.Electrical
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Electrical;

    using DraneDex.Model.Elements.Electrical;
    using DraneDex.Model.Interfaces.Electrical;
    using DraneDex.RevitData;

    using System.Collections.Generic;
    using System.Linq;

    internal class LoadClassificationConverter
    {
        internal static IList<ILoadClassification> Convert()
        {
            var loadClassifications = new List<ILoadClassification>();
            // The collector is disposed when the method returns, after the list has been
            // materialised by ToList.
            using var collector = new FilteredElementCollector(DocumentController.Document);
            var revitLoadClassifications = collector.OfCategory(BuiltInCategory.OST_ElectricalLoadClassifications)
                .OfType<ElectricalLoadClassification>().ToList();

            revitLoadClassifications.ForEach(lc =>
                                             {
                                                 // Null when no loaded demand factor has a matching
                                                 // Id, for example when demand factors have not been
                                                 // loaded yet; the classification is still created,
                                                 // just without a demand factor.
                                                 IDemandFactor? demandFactor =
                                                     ElectricalData.DemandFactors.FirstOrDefault(
                                                         df => df.Id == lc.DemandFactorId.IntegerValue);
                                                 var loadClassification =
                                                     new SytaDorLoadClassification(
                                                         lc.Id.IntegerValue,
                                                         lc.Name,
                                                         demandFactor);
                                                 loadClassifications.Add(loadClassification);
                                             });

            return loadClassifications;
        }
    }
}
