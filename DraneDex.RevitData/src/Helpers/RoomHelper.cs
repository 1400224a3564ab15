using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using System.Collections.Generic;
using System.Linq;

namespace DraneDex.RevitData.Helpers
{
    public class RoomHelper
    {
        /// <summary>
        /// Returns null for elements without a point location. Search order: the instance's own
        /// Room, then the room at the point on the level, then a boundary test against
        /// roomsOfLevel.
        /// </summary>
        public static Room GetRoom(Element element, Level level, IList<Room> roomsOfLevel)
        {
            if (!(element.Location is LocationPoint locationPoint))
                return null;

            XYZ basePoint = locationPoint.Point;

            if (element is FamilyInstance instance)
            {
                if (instance.Room != null)
                    return instance.Room;

                // The point is dropped to the level elevation so the lookup uses the level plane,
                // not the element's real height.
                var xyz = new XYZ(basePoint.X, basePoint.Y, level.Elevation);

                Room room = instance.Document.GetRoomAtPoint(xyz);
                if (room != null)
                    return room;
            }

            XYZ projectFloorPoint = new XYZ(basePoint.X, basePoint.Y, level.Elevation);

            // Returns the first matching room; with overlapping rooms, list order decides. A 0.1
            // tolerance counts points that close to a boundary as inside.
            return roomsOfLevel.FirstOrDefault(n => IsPointInSpatialElement(n, projectFloorPoint, 0.1));
        }

        /// <summary>
        ///     Check whether or not a point is inside a SpatialElement (e.g. a room)
        /// </summary>
        private static bool IsPointInSpatialElement(SpatialElement spatialElement, XYZ projectFloorPoint, double tolerance)
        {
            // Start a line from the point going outwards in the horizontal plane
            Line line = Line.CreateBound(projectFloorPoint,
                new XYZ(projectFloorPoint.X + 1000000, projectFloorPoint.Y, projectFloorPoint.Z));

            // Ray casting: the ray goes far along +X, and an odd number of boundary crossings
            // means inside.
            int numBoundaryCurvesCrossed = 0;

            var segmentCollection = spatialElement.GetBoundarySegments(new SpatialElementBoundaryOptions());

            // Check the curves of each room segment
            foreach (var segmentList in segmentCollection)
            {
                foreach (var boundarySegment in segmentList)
                {
                    // Get the curve of the segment
                    Curve curve = boundarySegment.GetCurve();

                    // Is the curve too close?
                    IntersectionResult result = curve.Project(projectFloorPoint);
                    // Checked before counting, so points on a boundary never depend on the
                    // crossing parity.
                    if (result.Distance < tolerance)
                        return true; // lying on the curve, this counts as inside

                    // Count the number of times this curve crosses the line
                    SetComparisonResult comparison = line.Intersect(curve);
                    // Only Overlap results are counted; a ray passing exactly through a vertex can
                    // hit two curves at once and flip the parity.
                    if (comparison == SetComparisonResult.Overlap)
                        numBoundaryCurvesCrossed++;
                }
            }

            // Were there an odd number of boundary curves crossed?
            return numBoundaryCurvesCrossed % 2 == 1;
        }
    }
}
