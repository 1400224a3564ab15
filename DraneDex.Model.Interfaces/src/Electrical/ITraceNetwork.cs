/*
 * Declares a network of trace elements and electrical elements. Members can be looked up by
 * integer id, added, and tested for membership by id, by instance, or as a pair of elements that
 * must both be present.
 */
using DraneDex.Model.Interfaces.Common;
using System.Collections.Generic;

namespace DraneDex.Model.Interfaces.Electrical
{
  public interface ITraceNetwork : IElement
  {
    IEnumerable<IElectricalElement> ElectricalElements { get; }

    IEnumerable<ITraceElement> TraceElements { get; }

    ITraceNetworkElement GetElement(int idElement);

    void AddElement(ITraceNetworkElement traceNetworkElement);

    bool ElementInNetwork(int idElement);

    bool ElementInNetwork(ITraceNetworkElement traceNetworkElement);

    bool ElementsInNetwork(ITraceNetworkElement traceNetworkElement1, ITraceNetworkElement traceNetworkElement2);
  }
}
