using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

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
    }
}
