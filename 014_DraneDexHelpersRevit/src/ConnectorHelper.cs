using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using RevitAPIVersions.Resolver;

namespace DraneDex.Helpers.Revit
{
    public static class ConnectorHelper
    {
        /// <summary>
        /// The instance's connectors of one domain; none when it has no MEP model.
        /// </summary>
        public static IEnumerable<Connector> GetConnectors(this FamilyInstance familyInstance, Domain domain) =>
            familyInstance.MEPModel?.ConnectorManager?.Connectors.OfType<Connector>().Where(n => n.Domain == domain)
            ?? Enumerable.Empty<Connector>();

        /// <summary>
        /// The primary electrical connector of the element, else its first electrical connector;
        /// null for an element without any.
        /// </summary>
        public static Connector GetConnectorElectricalPrimary(Element element)
        {
            var connectors = (element as FamilyInstance)?.GetConnectors(Domain.DomainElectrical).OrderBy(n => n.Id).ToList()
                             ?? new List<Connector>();
            return connectors.FirstOrDefault(n => n.GetMEPConnectorInfo()?.IsPrimary == true) ?? connectors.FirstOrDefault();
        }

        public static int GetIntegerValue(this MEPFamilyConnectorInfo connectorInfo, BuiltInParameter parameter) =>
            (connectorInfo.GetConnectorParameterValue(new ElementId(parameter)) as IntegerParameterValue)?.Value ?? 0;

        public static ElementId GetElementIdValue(this MEPFamilyConnectorInfo connectorInfo, BuiltInParameter parameter) =>
            (connectorInfo.GetConnectorParameterValue(new ElementId(parameter)) as ElementIdParameterValue)?.Value;

        public static double GetVoltAmperesFromInternal(this MEPFamilyConnectorInfo connectorInfo, BuiltInParameter parameter) =>
            RevitVersionResolver.ConvertFromInternalUnitsToVoltAmperes(
                (connectorInfo.GetConnectorParameterValue(new ElementId(parameter)) as DoubleParameterValue)?.Value ?? 0);
    }
}
