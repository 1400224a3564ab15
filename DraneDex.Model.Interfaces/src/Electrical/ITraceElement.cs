/*
 * Declares a trace network element that carries electrical circuits in an observable collection,
 * along with name and id text properties and a total cable section. It creates start connectors
 * for electrical elements and provides their nearest points and new start connector ids.
 */
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Geometry;
using System.Collections.ObjectModel;

namespace DraneDex.Model.Interfaces.Electrical
{
  public interface ITraceElement : ITraceNetworkElement
  {
    ObservableCollection<IElectricalCircuit> ElectricalCircuits { get; set; }

    string ElectricalCircuitsNames { get; set; }

    string ElectricalCircuitsIds { get; set; }

    double AllCablesSection { get; set; }

    ITraceConnector CreateStartConnector(IElectricalElement electricalElement);

    IPoint GetNearestPoint(IElectricalElement electricalElement);

    int GetNewStartConnectorId();
  }
}
