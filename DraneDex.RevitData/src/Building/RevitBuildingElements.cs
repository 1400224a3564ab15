/*
 * Caches the current document's rooms grouped by level id, and from them, per level, a map from
 * each room boundary segment to the rooms that list it. Both maps are built lazily on first read,
 * LevelsCurvesRooms through LevelsRooms. They stay until Destroy clears them, and the next read
 * then collects the rooms again.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.ElementConverters;
using DraneDex.Model.Elements.Geometry;

namespace DraneDex.RevitData.Building
{
    /// <summary>
    /// The rooms of the current document by level, and per level the rooms on each side of every
    /// room boundary segment. Both are read once and kept until Destroy.
    /// </summary>
    public static class RevitBuildingElements
    {
        private static IDictionary<ElementId, List<Room>> _levelsRooms;
        private static IDictionary<ElementId, IDictionary<Segment, List<Room>>> _levelsCurvesRooms;

        public static IDictionary<ElementId, IDictionary<Segment, List<Room>>> LevelsCurvesRooms =>
            _levelsCurvesRooms ??= LevelsRooms.ToDictionary(n => n.Key, n => GetCurvesRooms(n.Value));

        /// <summary>
        /// A level with no rooms gets a fresh empty list that is not kept in the cache, so adding
        /// to it changes nothing.
        /// </summary>
        public static IList<Room> GetRoomsOfLevel(ElementId levelId) =>
            LevelsRooms.TryGetValue(levelId, out var rooms) ? rooms : new List<Room>();

        public static void Destroy()
        {
            _levelsRooms = null;
            _levelsCurvesRooms = null;
        }

        private static IDictionary<ElementId, List<Room>> LevelsRooms =>
            _levelsRooms ??= ElementCollector.GetRooms(DocumentController.Document, true)
                .GroupBy(n => n.LevelId).ToDictionary(n => n.Key, n => n.ToList());

        private static IDictionary<Segment, List<Room>> GetCurvesRooms(List<Room> rooms)
        {
            var curvesRooms = new Dictionary<Segment, List<Room>>();
            foreach (var room in rooms)
            {
                foreach (var boundarySegment in room.GetBoundarySegments(new SpatialElementBoundaryOptions()).SelectMany(n => n))
                {
                    var curve = boundarySegment.GetCurve();
                    // Segments are keyed by their two end points in the order Revit gives them, so
                    // whether two rooms that share a wall land in one list rests on Segment's
                    // equality.
                    var segment = new Segment(PointConverter.CreatePoint(curve.GetEndPoint(0)), PointConverter.CreatePoint(curve.GetEndPoint(1)));
                    if (!curvesRooms.TryGetValue(segment, out var segmentRooms))
                        curvesRooms[segment] = segmentRooms = new List<Room>();
                    // A room whose boundary lists the same segment more than once is added once
                    // for each listing.
                    segmentRooms.Add(room);
                }
            }
            return curvesRooms;
        }
    }
}
