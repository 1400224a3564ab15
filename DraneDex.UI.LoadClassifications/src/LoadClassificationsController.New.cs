using System.Collections.ObjectModel;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.RevitData;

namespace DraneDex.UI.LoadClassifications
{
    public static partial class LoadClassificationsController
    {
        /// <summary>
        /// A new load classification with a new constant demand factor of its name; the factor is
        /// added to the demand factors and recorded as created. Both take the next ids down from id.
        /// </summary>
        private static ILoadClassification NewLoadClassification(ref int id, string name, ObservableCollection<IDemandFactor> demandFactors)
        {
            var demandFactor = ElectricalElementCreator.CreateElectricalDemandFactor(--id, name);
            demandFactors.Add(demandFactor);
            ElementChangesController.AddCreatedElement(demandFactor.Id, typeof(IDemandFactor));

            return ElectricalElementCreator.CreateLoadClassification(--id, name, demandFactor);
        }
    }
}
