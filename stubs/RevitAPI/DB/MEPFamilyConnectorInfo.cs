// Stand-in for Revit's API: MEPFamilyConnectorInfo, the connector parameter values of a family instance's connector.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class MEPFamilyConnectorInfo : MEPConnectorInfo
    {
        // Stand-in only: the values by parameter id.
        public IDictionary<ElementId, ParameterValue> ParameterValues { get; } = new Dictionary<ElementId, ParameterValue>();

        public ParameterValue GetConnectorParameterValue(ElementId parameterId) =>
            ParameterValues.TryGetValue(parameterId, out var value) ? value : null;
    }
}
