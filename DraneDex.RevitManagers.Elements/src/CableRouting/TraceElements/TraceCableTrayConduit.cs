using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Geometry;

namespace DraneDex.RevitManagers.CableRouting.TraceElements
{
    /// <summary>
    /// A straight cable tray or conduit between its two end points (Revit feet), with its service
    /// type, the levels it lies on and the rooms it passes.
    /// </summary>
    public abstract class TraceCableTrayConduit : TraceElement
    {
        protected TraceCableTrayConduit(int id) : base(id)
        {
        }

        public double Length { get; set; }

        public string ServiceType { get; set; }

        public IPoint[] EndPoints { get; } = new IPoint[2];

        public TraceElementOrientation Orientation { get; set; }

        public List<ILevel> Levels { get; } = new List<ILevel>();

        public List<IRoom> Rooms { get; } = new List<IRoom>();

        /// <summary>
        /// The level of the lower end first, then every level whose elevation the element reaches.
        /// </summary>
        public void AddLevels(IBuildingData buildingData)
        {
            IPoint lower = EndPoints.OrderBy(n => n.Z).First();
            double top = EndPoints.Max(n => n.Z);
            ILevel level = buildingData.GetLevel(lower);
            if (level == null) return;

            Levels.Add(level);
            Levels.AddRange(buildingData.Levels
                .Where(n => n.Elevation > level.Elevation && n.Elevation <= top)
                .OrderBy(n => n.Elevation));
        }

        /// <summary>
        /// The point of the element's axis nearest to the electrical element.
        /// </summary>
        public override IPoint GetNearestPoint(IElectricalElement electricalElement) =>
            electricalElement.Point.ProjectToSegment(EndPoints[0], EndPoints[1]);
    }
}
