using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.Families;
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
        /// The element joined to this connector: the owner of the first connector it refers to
        /// that is not its own owner; null when nothing is joined.
        /// </summary>
        public static Element GetRefElement(this Connector connector) =>
            connector.AllRefs.OfType<Connector>().Select(n => n.Owner).FirstOrDefault(n => n.Id != connector.Owner.Id);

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

        /// <summary>
        /// The family document's connector element at the instance connector's place (the
        /// connector's origin taken back into the family's coordinates); null when none is there.
        /// </summary>
        public static ConnectorElement GetConnectorElement(Connector connector, Document familyDocument)
        {
            var origin = ((FamilyInstance)connector.Owner).GetTransform().Inverse.OfPoint(connector.Origin);
            return new FilteredElementCollector(familyDocument).OfClass(typeof(ConnectorElement)).OfType<ConnectorElement>()
                .FirstOrDefault(n => n.Origin.IsAlmostEqualTo(origin));
        }

        public static Parameter GetConnectorElementParameter(this ConnectorElement connectorElement, FamilyInstance familyInstance, BuiltInParameter parameter) =>
            GetConnectorElementParameter(connectorElement, familyInstance, parameter, out _);

        /// <summary>
        /// The parameter that holds the connector's value for the instance: the instance's or its
        /// type's parameter of the family parameter the connector parameter is associated with,
        /// else the connector element's own parameter (Self).
        /// </summary>
        public static Parameter GetConnectorElementParameter(this ConnectorElement connectorElement, FamilyInstance familyInstance, BuiltInParameter parameter, out AssociatedType associatedType)
        {
            var connectorParameter = connectorElement?.get_Parameter(parameter);
            var familyParameter = connectorParameter == null ? null : connectorElement.Document.FamilyManager.GetAssociatedFamilyParameter(connectorParameter);
            if (familyParameter == null)
            {
                associatedType = AssociatedType.Self;
                return connectorParameter;
            }

            var hasFormula = !string.IsNullOrEmpty(familyParameter.Formula);
            associatedType = familyParameter.IsInstance
                ? hasFormula ? AssociatedType.InstanceFormula : AssociatedType.Instance
                : hasFormula ? AssociatedType.TypeFormula : AssociatedType.InstanceToType;
            var owner = familyParameter.IsInstance ? familyInstance : (Element)familyInstance.Symbol;
            return owner.LookupParameter(familyParameter.Definition.Name);
        }

        public static int GetValueAsInteger(this ConnectorElement connectorElement, FamilyInstance familyInstance, BuiltInParameter parameter) =>
            connectorElement.GetConnectorElementParameter(familyInstance, parameter)?.AsInteger() ?? 0;

        public static double GetVoltAmperesFromInternal(this ConnectorElement connectorElement, FamilyInstance familyInstance, BuiltInParameter parameter) =>
            RevitVersionResolver.ConvertFromInternalUnitsToVoltAmperes(connectorElement.GetConnectorElementParameter(familyInstance, parameter)?.AsDouble() ?? 0);

        public static int GetIntegerValue(this MEPFamilyConnectorInfo connectorInfo, BuiltInParameter parameter) =>
            (connectorInfo.GetConnectorParameterValue(new ElementId(parameter)) as IntegerParameterValue)?.Value ?? 0;

        public static ElementId GetElementIdValue(this MEPFamilyConnectorInfo connectorInfo, BuiltInParameter parameter) =>
            (connectorInfo.GetConnectorParameterValue(new ElementId(parameter)) as ElementIdParameterValue)?.Value;

        public static double GetVoltAmperesFromInternal(this MEPFamilyConnectorInfo connectorInfo, BuiltInParameter parameter) =>
            RevitVersionResolver.ConvertFromInternalUnitsToVoltAmperes(
                (connectorInfo.GetConnectorParameterValue(new ElementId(parameter)) as DoubleParameterValue)?.Value ?? 0);
    }
}
