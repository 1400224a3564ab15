// Stand-in for Revit's API: MEPModel, keeping the electrical systems of an instance under the old sets and the newer calls.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Electrical;

namespace Autodesk.Revit.DB
{
    public class MEPModel
    {
        public ConnectorManager ConnectorManager { get; } = new ConnectorManager();

        public ElectricalSystemSet ElectricalSystems { get; } = new ElectricalSystemSet();

        public ElectricalSystemSet AssignedElectricalSystems { get; } = new ElectricalSystemSet();

        public ISet<ElectricalSystem> GetElectricalSystems() => new HashSet<ElectricalSystem>(ElectricalSystems.OfType<ElectricalSystem>());

        public ISet<ElectricalSystem> GetAssignedElectricalSystems() => new HashSet<ElectricalSystem>(AssignedElectricalSystems.OfType<ElectricalSystem>());
    }
}
