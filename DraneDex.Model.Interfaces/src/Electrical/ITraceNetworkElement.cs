/*
 * Declares a member of a trace network with a settable back-reference to its network and its own
 * connectors. Connectors are added, checked by id, stepped from one to the next, chosen per panel,
 * and reset.
 */
using DraneDex.Model.Interfaces.Common;
using System.Collections.Generic;

namespace DraneDex.Model.Interfaces.Electrical
{
  public interface ITraceNetworkElement : IElement
  {
    ITraceNetwork TraceNetwork { get; set; }

    IEnumerable<ITraceConnector> TraceConnectors { get; }

    void AddTraceConnector(ITraceConnector traceConnector);

    bool ContainsConnector(int id);

    ITraceConnector GetNextConnector(ITraceConnector traceConnector);

    ITraceConnector GetTraceConnectorToPanel(IElectricalPanel electricalPanel);

    void ResetTraceConnectors();
  }
}
