/*
 * Converts Revit cable trays, conduits and family instances into the program's trace network
 * elements. For trays and conduits it also fills in end points, orientation, levels and the rooms
 * the element lies in. Create picks the conversion by element type, and trays and conduits then go
 * through SetParameters, whose steps must run in order because each reads what the previous one
 * wrote. Rooms are found from the per-level boundary segments in
 * RevitBuildingElements.LevelsCurvesRooms: each end point is projected onto its level, a ray is
 * cast in +X, and a room whose boundary segments the ray crosses an odd number of times contains
 * the point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Helpers.Revit.ElementConverters;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Geometry;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Geometry;
using DraneDex.RevitData.Building;
using DraneDex.RevitManagers.CableRouting;
using DraneDex.RevitManagers.CableRouting.TraceElements;
using Point = DraneDex.Model.Elements.Geometry.Point;

namespace DraneDex.RevitManager.DataConverters
{
    /// <summary>
    /// Clases para convertir los datos de Revit en datos para el programa (datos independientes de Revit)
    /// </summary>
    internal class TraceElementConverter
    {
        /// <summary>
        /// Distance below which a projected end point counts as lying on a room boundary segment;
        /// such a segment is counted as crossed even when the ray's line test reports it as
        /// disjoint.
        /// </summary>
        private const double Tolerance = 0.1;

        /// <summary>
        /// Crea una clase con las características de la Bandeja iguales
        /// a las de la Revit Element
        /// </summary>
        /// <param name="element">Element de Revit</param>
        /// <returns>TraceCableTray</returns>
        internal static ITraceNetworkElement Create(Element element)
        {
            // Only CableTray, Conduit and FamilyInstance are handled; any other element throws
            // ArgumentOutOfRangeException. The two linear types share SetParameters through their
            // common CableTrayConduitBase.
            switch (element)
            {
                case CableTray cableTray:
                    // The new element already has its id, length and service type here; end
                    // points, orientation, levels and rooms are added by SetParameters on the next
                    // line.
                    TraceCableTray traceCableTray = CreateTraceCableTray(cableTray);
                    // Building data comes from the controller's static BuildingData, so it must be
                    // loaded before any tray or conduit is converted.
                    SetParameters(
                        traceCableTray, cableTray, DraneDex.Controllers.SytaDorController.BuildingData);
                    return traceCableTray;
                case Conduit conduit:
                    TraceConduit traceConduit = CreateConduitCableTray(conduit);
                    SetParameters(
                        traceConduit, conduit, DraneDex.Controllers.SytaDorController.BuildingData);
                    return traceConduit;
                case FamilyInstance familyInstance:
                    // Family instances get no end points, levels or rooms here; only the category
                    // decides their type.
                    return GetElementFamilyInstance(familyInstance);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Crea la bandeja de cable.
        /// </summary>
        /// <param name="cableTray">Bandeja de cable de Revit</param>
        /// <returns>Bandeja de cable</returns>
        private static TraceCableTray CreateTraceCableTray(
            CableTray cableTray)
        {
            // The Revit element id becomes the trace element's id, which is how later lookups
            // relate the two.
            int idCableTray = cableTray.Id.IntegerValue;
            TraceCableTray result = new TraceCableTray(idCableTray);

            // CURVE_ELEM_LENGTH is read as a raw double in Revit internal units, with no unit
            // conversion.
            result.Length = cableTray.
                get_Parameter(BuiltInParameter.CURVE_ELEM_LENGTH)
                .AsDouble();
            // Read from the same service type parameter that conduits use.
            result.ServiceType = cableTray
                .get_Parameter(
                    BuiltInParameter
                        .RBS_CTC_SERVICE_TYPE)
                .AsString();

            return result;
        }

        /// <summary>
        /// Crea el conduit.
        /// </summary>
        /// <param name="conduit">Conduit de Revit</param>
        /// <returns>Conduit</returns>
        private static TraceConduit CreateConduitCableTray(
            Conduit conduit)
        {
            // Same steps as the cable tray version, using the conduit's id, length and service
            // type parameters.
            int idCableTray = conduit.Id.IntegerValue;
            TraceConduit result = new TraceConduit(idCableTray);

            result.Length = conduit.get_Parameter(
                    BuiltInParameter.CURVE_ELEM_LENGTH)
                .AsDouble();
            result.ServiceType =
                conduit.get_Parameter(BuiltInParameter
                        .RBS_CTC_SERVICE_TYPE)
                    .AsString();

            return result;
        }

        /// <summary>
        /// Cambia las propiedades de la clase TraceCableTray.
        /// </summary>
        /// <param name="traceCableTrayConduit">TraceCableTray</param>
        /// <param name="cableTrayConduit">CableTrayConduitBase</param>
        /// <param name="buildingData">Datos del edificio</param>
        private static void SetParameters(
            TraceCableTrayConduit traceCableTrayConduit,
            CableTrayConduitBase cableTrayConduit,
            IBuildingData buildingData)
        {
            // The order matters: SetOrientation reads the end points written here, and AddRooms
            // branches on the orientation, so swapping these calls would classify or place the
            // element from unset data.
            SetEndPoints(traceCableTrayConduit, cableTrayConduit);
            SetOrientation(traceCableTrayConduit);
            AddLevelsAndRooms(traceCableTrayConduit, buildingData);
        }

        /// <summary>
        /// Devuelve la clase convertida de la instancia de familia
        /// </summary>
        /// <param name="familyInstance">Instancia de familia</param>
        /// <returns>Elemento de la red de trazado</returns>
        private static ITraceNetworkElement GetElementFamilyInstance(
            FamilyInstance familyInstance)
        {
            int id = familyInstance.Id.IntegerValue;
            // The category's element id is cast straight to BuiltInCategory. Built-in categories
            // have negative ids matching the enum values, so a match is found only for built-in
            // categories.
            BuiltInCategory builtInCategory =
                (BuiltInCategory) familyInstance.Category.Id.IntegerValue;
            switch (builtInCategory)
            {
                case BuiltInCategory.OST_ConduitFitting:
                    return new TraceConduitFitting(id);
                case BuiltInCategory.OST_CableTrayFitting:
                    return new TraceCableTrayFitting(id);
                default:
                    // A panel is searched first and a general electrical element second, so an id
                    // known as a panel is returned as the panel object.
                    IElectricalElement electricalElement =
                        ElectricalData.GetElectricalPanel(id) ??
                        ElectricalData.GetElectricalElement(id);

                    // An element found in the electrical data is reused, so its trace connectors
                    // are cleared before it is put into a new trace network.
                    electricalElement?.ResetTraceConnectors();

                    // The existing electrical element is cast to ITraceNetworkElement; a new
                    // TraceElectricalElement is created only when neither lookup found anything.
                    ITraceNetworkElement traceElectricalElement =
                        (ITraceNetworkElement) electricalElement ??
                        new TraceElectricalElement(id);

                    return traceElectricalElement;
            }
        }

        private static void SetEndPoints(
            TraceCableTrayConduit traceCableTrayConduit,
            CableTrayConduitBase cableTrayConduit)
        {
            // The element's location is treated as a LocationCurve, and its two curve ends become
            // EndPoints[0] and EndPoints[1] in curve order.
            Curve curve = ((LocationCurve) cableTrayConduit.Location).Curve;
            traceCableTrayConduit.EndPoints[0] =
                PointConverter.CreatePoint(curve.GetEndPoint(0));
            traceCableTrayConduit.EndPoints[1] =
                PointConverter.CreatePoint(curve.GetEndPoint(1));
        }

        private static void SetOrientation(TraceCableTrayConduit traceCableTrayConduit)
        {
            IPoint point0 = traceCableTrayConduit.EndPoints[0];
            IPoint point1 = traceCableTrayConduit.EndPoints[1];

            // Tighter than the class Tolerance, because this one compares coordinates of a single
            // element rather than a point against room boundaries.
            const double tolerance = 1e-3;

            // Ordenate equal: Horizontal.
            if (Math.Abs(point0.Z - point1.Z) < tolerance)
                traceCableTrayConduit.Orientation = TraceElementOrientation.Horizontal;
            // X-Y coordinates equal: Vertical.
            else if (Math.Abs(point0.X - point1.X) < tolerance &&
                     Math.Abs(point0.Y - point1.Y) < tolerance)
                traceCableTrayConduit.Orientation = TraceElementOrientation.Vertical;
            // Inclined.
            else traceCableTrayConduit.Orientation = TraceElementOrientation.Inclined;
        }

        private static void AddLevelsAndRooms(
            TraceCableTrayConduit traceCableTrayConduit,
            IBuildingData buildingData)
        {
            // Levels must be filled before rooms are searched, because the horizontal case reads
            // Levels[0] and the vertical case walks every level.
            traceCableTrayConduit.AddLevels(buildingData);
            AddRooms(traceCableTrayConduit, buildingData);
        }

        private static void AddRooms(
            TraceCableTrayConduit traceElement,
            IBuildingData buildingData)
        {
            switch (traceElement.Orientation)
            {
                // None means SetOrientation never ran for this element, so it is rejected like an
                // unknown value.
                case TraceElementOrientation.None:
                    throw new ArgumentOutOfRangeException(
                        nameof(traceElement.Orientation),
                        traceElement.Orientation, null);
                case TraceElementOrientation.Horizontal:
                    AddRoomsHorizontalTraceElement(traceElement, buildingData);
                    break;
                case TraceElementOrientation.Vertical:
                    AddRoomsVerticalTraceElement(traceElement, buildingData);
                    break;
                case TraceElementOrientation.Inclined:
                    // This handler has an empty body, so inclined elements end up with no rooms.
                    AddRoomsInclinedTraceElement(traceElement, buildingData);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(
                        nameof(traceElement.Orientation),
                        traceElement.Orientation, null);
            }
        }

        private static void AddRoomsHorizontalTraceElement(
            TraceCableTrayConduit traceElement,
            IBuildingData buildingData)
        {
            // A horizontal run is assumed to sit on one level, so only the first level is used,
            // and both end points are projected to its elevation.
            ILevel sytaDorLevel = traceElement.Levels[0];

            ElementId idLevel = new ElementId(sytaDorLevel.Id);
            // Levels without recorded room boundary curves add no rooms to the element; the check
            // also protects the dictionary lookup in GetCurvesRoomsFilteredLeft.
            if (!RevitBuildingElements.LevelsCurvesRooms.ContainsKey(idLevel)) return;

            (IPoint elementPoint, IPoint projectedPoint, Segment projectsFloor) =
                GetProjectsFloor(traceElement, 0, sytaDorLevel);

            (IPoint elementPoint1, IPoint projectedPoint1, Segment projectsFloor1) =
                GetProjectsFloor(traceElement, 1, sytaDorLevel);

            (double minX, double maxX, double maxY, double minY) = GetBoundaries(
                elementPoint,
                elementPoint1);

            // Narrows the level's boundary segments to those FilterLeftUpDown accepts for the
            // run's bounding box, so fewer segments are tested against each ray.
            Dictionary<Segment, List<Room>> curvesRooms = GetCurvesRoomsFilteredLeft(
                idLevel,
                (minX, maxX, maxY, minY));

            (Dictionary<Room, int> intersections, Dictionary<Room, int>
                intersections1) = GetIntersections(
                (elementPoint, projectedPoint, projectsFloor),
                (elementPoint1, projectedPoint1, projectsFloor1),
                curvesRooms);

            // The rooms at each end are found by parity, and when they differ the rooms whose
            // boundaries the straight run crosses are added.
            IEnumerable<Room> revitRooms = GetRevitRooms(
                (elementPoint, projectedPoint, projectsFloor),
                (elementPoint1, projectedPoint1, projectsFloor1),
                (minX, maxX, maxY, minY),
                curvesRooms,
                (intersections, intersections1));

            AddRoomsToTraceElement(traceElement, buildingData, revitRooms);
        }

        private static
            (IPoint elementPoint, IPoint projectedPoint, Segment projectsFloor)
            GetProjectsFloor(
                TraceCableTrayConduit traceElement,
                int index,
                ILevel sytaDorLevel)
        {
            // Example: end point (10, 5, 12) on a level at elevation 0 projects to (10, 5, 0), and
            // the ray runs from there to (100010, 5, 0).
            IPoint elementPoint = traceElement.EndPoints[index];

            double elevation = sytaDorLevel.Elevation;
            IPoint projectsFloor0 = new Point(
                elementPoint.X, elementPoint.Y, elevation);
            
            // The ray has a fixed length of 100000 along +X, so it only meets boundaries within
            // that distance of the point. The other end points are those of the room boundaries.
            Segment projectsFloor = new Segment(
                projectsFloor0, new Point(
                    elementPoint.X + 100000,
                    elementPoint.Y,
                    elevation));

            return (
                elementPoint, projectsFloor0, projectsFloor);
        }

        /// <summary>
        /// Lo que hace es simplificar más adelante la búsqueda
        /// de los cuartos para los datos del Crossing.
        /// </summary>
        private static
            (double minX, double maxX, double maxY, double minY)
            GetBoundaries(
                IPoint point0,
                IPoint point1)
        {
            // Example: end points (3, 8) and (1, 2) give (1, 3, 8, 2). maxY comes before minY, and
            // callers deconstruct by position, so they must keep this order.
            double xMin = Math.Min(point0.X, point1.X);
            double xMax = Math.Max(point0.X, point1.X);
            double yMax = Math.Max(point0.Y, point1.Y);
            double yMin = Math.Min(point0.Y, point1.Y);
            return (xMin, xMax, yMax, yMin);
        }

        /// <summary>
        /// Lo que hace es simplificar más adelante la búsqueda
        /// de los cuartos para los datos del Crossing.
        /// </summary>
        private static Dictionary<Segment, List<Room>> GetCurvesRoomsFilteredLeft(
            ElementId idLevel,
            (double minX, double maxX, double maxY, double minY)
                limits)
        {
            // The indexer would throw for a level with no entry; callers check ContainsKey before
            // calling.
            IDictionary<Segment, List<Room>> curvesRooms =
                RevitBuildingElements.LevelsCurvesRooms[idLevel];

            // Only minX, maxY and minY are passed; maxX is applied later, in GetRevitRooms, when
            // the segments crossed by the run are searched.
            Dictionary<Segment, List<Room>> curvesRoomsFilteredLeft =
                curvesRooms.Where(n =>
                        FilterTraceElements.FilterLeftUpDown(n.Key, limits.minX,
                            limits.maxY, limits.minY))
                    .ToDictionary(n => n.Key, n => n.Value);

            return curvesRoomsFilteredLeft;
        }

        private static
            (Dictionary<Room, int> intersections, Dictionary<Room, int> intersections1)
            GetIntersections(
                (IPoint elementPoint, IPoint projectedPoint, Segment projectsFloor)
                    projectsFloor0,
                (IPoint elementPoint, IPoint projectedPoint, Segment projectsFloor)
                    projectsFloor1,
                Dictionary<Segment, List<Room>> curvesRoomsFilteredLeft)
        {
            Dictionary<Room, int> intersections = new Dictionary<Room, int>();
            Dictionary<Room, int> intersections1 = new Dictionary<Room, int>();
            // One pass over the segments fills a separate crossing count for each end point's ray,
            // so the two counts never mix.
            foreach (KeyValuePair<Segment, List<Room>> pair in curvesRoomsFilteredLeft)
            {
                Segment segment = pair.Key;
                List<Room> rooms = pair.Value;
                
                AddIntersection(projectsFloor0, intersections, segment, rooms);
                AddIntersection(projectsFloor1, intersections1, segment, rooms);
            }

            return (intersections, intersections1);
        }

        private static
            void
            AddIntersection(
                (IPoint elementPoint, IPoint projectedPoint, Segment projectsFloor)
                    projectsFloor,
                IDictionary<Room, int> intersections,
                Segment segment,
                List<Room> rooms)
        {
            // Both the boundary segment and the ray are flattened to Z = 0, so the intersection
            // test works in plan and ignores boundary heights.
            Segment curveInPlaneXOY = new Segment(
                new Point(segment.Point0.X, segment.Point0.Y, 0),
                new Point(segment.Point1.X, segment.Point1.Y, 0));
            
            Segment projectsFloorPlaneXOY = new Segment(
                new Point(projectsFloor.projectsFloor.Point0.X,
                    projectsFloor.projectsFloor.Point0.Y, 0),
                new Point(projectsFloor.projectsFloor.Point1.X,
                    projectsFloor.projectsFloor.Point1.Y, 0));
            
            Line line = SegmentConverter.CreateLine(curveInPlaneXOY);
            Line line1 = SegmentConverter.CreateLine(projectsFloorPlaneXOY);

            // The distance check uses the unflattened boundary segment against the projected
            // point. A point within Tolerance of a boundary counts that boundary once even when
            // the lines are reported disjoint, and both conditions true still count only once.
            if (segment.DistanceToPoint(projectsFloor.projectedPoint) < Tolerance ||
                line1.Intersect(line) != SetComparisonResult.Disjoint)
                AddIntersection(intersections, rooms);
        }

        private static void AddIntersection(
            IDictionary<Room,int> intersections,
            List<Room> rooms)
        {
            // Every room sharing the boundary segment gets one more crossing; a room listed twice
            // on the same segment gets two.
            foreach (Room room in rooms)
            {
                if (intersections.ContainsKey(room))
                    intersections[room]++;
                else
                    intersections.Add(room, 1);
            }
        }

        private static
            IEnumerable<Room> GetRevitRooms(
                (IPoint elementPoint, IPoint projectedPoint, Segment projectsFloor)
                    projectsFloor0,
                (IPoint elementPoint, IPoint projectedPoint, Segment projectsFloor)
                    projectsFloor1,
                (double minX, double maxX, double maxY, double minY)
                    boundaries,
                IDictionary<Segment, List<Room>> curvesRoomsFilteredLeft,
                (Dictionary<Room, int> intersections, Dictionary<Room, int> intersections1
                    ) intersections)
        {
            List<Room> revitRooms = new List<Room>();

            Room revitRoom0 = GetRoom(projectsFloor0.projectedPoint,
                curvesRoomsFilteredLeft, intersections.intersections);

            Room revitRoom1 = GetRoom(projectsFloor1.projectedPoint,
                curvesRoomsFilteredLeft, intersections.intersections1);

            // Null rooms compare as id -1, so two unresolved ends are treated as the same room,
            // and a single possibly null entry is returned.
            if ((revitRoom0?.Id.IntegerValue ?? -1) == (revitRoom1?.Id.IntegerValue ?? -1))
            {
                revitRooms.Add(revitRoom0);
            }
            else
            {
                // Both end rooms are added even when one of them is null; AddRoomsToTraceElement
                // skips nulls later.
                revitRooms.Add(revitRoom0);
                revitRooms.Add(revitRoom1);

                // Applies the maxX bound left out of the earlier filter, so only segments that
                // pass both FilterLeftUpDown and FilterRight are tested against the run.
                IEnumerable<KeyValuePair<Segment, List<Room>>> curvesRoomsFiltered =
                    curvesRoomsFilteredLeft.Where(n =>
                        FilterTraceElements.FilterRight(n.Key, boundaries.maxX));

                // The run between the two projected end points, flattened to Z = 0, is tested
                // against each boundary segment to find rooms it passes through.
                Segment recta = new Segment(
                    new Point(projectsFloor0.projectedPoint.X,
                        projectsFloor0.projectedPoint.Y, 0),
                    new Point(projectsFloor1.projectedPoint.X,
                        projectsFloor1.projectedPoint.Y, 0));
                Line curveRecta = SegmentConverter.CreateLine(recta);

                foreach (KeyValuePair<Segment, List<Room>> pair in curvesRoomsFiltered)
                {
                    Segment curveInPlaneXOY = new Segment(
                        new Point(pair.Key.Point0.X, pair.Key.Point0.Y, 0),
                        new Point(pair.Key.Point1.X, pair.Key.Point1.Y, 0));
                    Line lineOfSegment = SegmentConverter.CreateLine(curveInPlaneXOY);

                    List<Room> rooms = pair.Value;
                    foreach (Room room in rooms)
                    {
                        // Each room on a segment is added if the run crosses that segment.
                        // Example: ends in rooms A and C, and the run crosses a wall shared by A
                        // and B, gives A, C, B.
                        if (curveRecta.Intersect(lineOfSegment) ==
                            SetComparisonResult.Disjoint) continue;

                        // Duplicates are detected by ElementId, with null rooms mapped to
                        // InvalidElementId, so a room reached through several segments is added
                        // only once.
                        if (!revitRooms.Select(n => n?.Id ?? ElementId.InvalidElementId)
                            .Contains(room?.Id ?? ElementId.InvalidElementId))
                        {
                            revitRooms.Add(room);
                        }
                    }
                }
            }

            return revitRooms;
        }

        private static Room GetRoom(
            IPoint pointProjectFloor,
            IDictionary<Segment, List<Room>> curvesRoomsFilteredNoLeft,
            IDictionary<Room, int> intersections)
        {
            // An odd crossing count means the ray left the room an odd number of times, so the
            // point is inside it. Example: counts A=1, B=2 select only A.
            List<Room> revitRooms = intersections.
                Where(n => n.Value % 2 == 1)
                .Select(n => n.Key)
                .ToList();

            Room revitRoom = null;
            // With no odd count the point is in none of the filtered rooms, and null is returned.
            if (revitRooms.Count > 0)
            {
                if (revitRooms.Count == 1)
                {
                    revitRoom = revitRooms[0];
                }
                else if (revitRooms.Count > 1)
                {
                    // Several odd counts happen with nested or overlapping boundaries. In that
                    // case the boundary segment nearest the projected point decides between the
                    // candidates.
                    double minimalDistance = double.PositiveInfinity;

                    IEnumerable<ElementId> idsRoomsOfPoint =
                        revitRooms.Select(r => r.Id);
                    
                    // Only segments that belong to at least one candidate room are measured.
                    IEnumerable<Segment> courves = curvesRoomsFilteredNoLeft
                        .Where(n => n.Value
                            .Select(m => m.Id)
                            .Intersect(idsRoomsOfPoint)
                            .Any())
                        .Select(n => n.Key);

                    foreach (Segment courve in courves)
                    {
                        double distance = courve.DistanceToPoint(pointProjectFloor);
                        // A strictly smaller distance is required, so on a tie the segment found
                        // first keeps its room.
                        if (!(distance < minimalDistance)) continue;
                        
                        minimalDistance = distance;
                        
                        List<Room> roomsOfPoint = curvesRoomsFilteredNoLeft[courve];

                        // Esto último es por si no coincide el Id,
                        // parece que eso pasó en carpeta 2, nivel 2. Pero no
                        // se revisó/amplió el caso
                        revitRoom = roomsOfPoint
                                        .FirstOrDefault(n => idsRoomsOfPoint
                                            .Contains(n.Id))
                                    ?? roomsOfPoint.FirstOrDefault();
                    }
                }
            }

            return revitRoom;
        }

        private static void AddRoomsToTraceElement(
            TraceCableTrayConduit traceElement,
            IBuildingData buildingData,
            IEnumerable<Room> revitRooms)
        {
            foreach (Room revitRoom in revitRooms)
            {
                // Null rooms are sent as id -1, and only rooms that the building data resolves to
                // a non-null IRoom are added.
                int idRevitRoom = revitRoom?.Id.IntegerValue ?? -1;
                IRoom room = buildingData.GetRoom(idRevitRoom);
                if (room != null)
                    traceElement.Rooms.Add(room);
            }
        }

        private static void AddRoomsVerticalTraceElement(
            TraceCableTrayConduit traceElement,
            IBuildingData buildingData)
        {
            // The query is lazy until ToList. Each level that has boundary curves gives one room
            // lookup from EndPoints[0], which shares X and Y with the other end in the vertical
            // case.
            List<Room> revitRooms =
                traceElement.Levels
                    .Select(level =>
                        (level, idLevel: new ElementId(level.Id)))
                    .Where(a => 
                        RevitBuildingElements.LevelsCurvesRooms.ContainsKey(a.idLevel))
                    .Select(a =>
                        (a.level,
                            a.idLevel,
                            projection: GetProjectsFloor(
                                traceElement, 0, a.level)))
                    .Select(a =>
                        (a.level,
                            a.projection,
                            curvesRoomsOfLevel:
                            RevitBuildingElements.LevelsCurvesRooms[
                                a.idLevel]))
                    .Select(a => (a.level, a.projection,
                        curvesRoomsFilteredLeft: a.curvesRoomsOfLevel
                            .Where(n =>
                                FilterTraceElements.FilterLeftUpDown(
                                    n.Key,
                                    a.projection.projectedPoint))
                            .ToDictionary(n => n.Key, n => n.Value)))
                    .Select(a => (a.level, a.projection, a.curvesRoomsFilteredLeft,
                        intersections: GetIntersections(
                            a.projection, a.curvesRoomsFilteredLeft)))
                    .Select(a => GetRoom(a.projection.projectedPoint,
                        a.curvesRoomsFilteredLeft, a.intersections))
                    .ToList();
            
            AddRoomsToTraceElement(traceElement, buildingData, revitRooms);
        }

        /// <summary>
        /// Single-ray form of the crossing count, used when only one projected point per level is
        /// needed.
        /// </summary>
        private static Dictionary<Room, int> GetIntersections(
            (IPoint elementPoint, IPoint projectedPoint, Segment projectsFloor)
                projectsFloor,
            Dictionary<Segment, List<Room>>
                curvesRoomsFilteredLeft)
        {
            Dictionary<Room, int> intersections = new Dictionary<Room, int>();
            foreach (KeyValuePair<Segment, List<Room>> pair in curvesRoomsFilteredLeft)
            {
                Segment segment = pair.Key;
                List<Room> rooms = pair.Value;
                
                AddIntersection(projectsFloor, intersections, segment, rooms);
            }
            
            return intersections;
        }

        /// <summary>
        /// Leaves the element's Rooms unchanged.
        /// </summary>
        private static void AddRoomsInclinedTraceElement(
            TraceCableTrayConduit traceElement,
            IBuildingData buildingData)
        {
        }
    }
}
