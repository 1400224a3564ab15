/*
 * Wraps a Revit connector as a trace connector bound to the given trace network element, keeping
 * the connector's id and converting its origin into the model's point type.
 */
using DraneDex.Helpers.Revit.ElementConverters;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.RevitManagers.CableRouting.TraceElements;

namespace DraneDex.RevitManager.DataConverters
{
    internal class TraceConnectorConverter
    {
        internal static ITraceConnector Create(Autodesk.Revit.DB.Connector connector,
            ITraceNetworkElement traceElement)
        {
            // The explicit cast to the model IPoint throws an InvalidCastException if
            // PointConverter returns an object not of that type.
            return new TraceConnector(connector.Id, traceElement,
                (Model.Interfaces.Geometry.IPoint)PointConverter.CreatePoint(connector.Origin));
        }
    }
}
