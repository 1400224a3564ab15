using System;
using DraneDex.Model.Elements.Geometry;
using DraneDex.Model.Interfaces.Geometry;

namespace DraneDex.RevitManagers.CableRouting
{
    /// <summary>
    /// Pre-filters of room boundary segments before a ray cast along +X: a segment can only be
    /// crossed by a ray starting inside the box if it is not wholly left of it, above it or below
    /// it, nor (for the run between two points) wholly right of it.
    /// </summary>
    public static class FilterTraceElements
    {
        public static bool FilterRight(Segment segment, double maxX) =>
            Math.Min(segment.Point0.X, segment.Point1.X) <= maxX;

        public static bool FilterLeftUpDown(Segment segment, double minX, double maxY, double minY) =>
            Math.Max(segment.Point0.X, segment.Point1.X) >= minX &&
            Math.Min(segment.Point0.Y, segment.Point1.Y) <= maxY &&
            Math.Max(segment.Point0.Y, segment.Point1.Y) >= minY;

        public static bool FilterLeftUpDown(Segment segment, IPoint point) =>
            FilterLeftUpDown(segment, point.X, point.Y, point.Y);
    }
}
