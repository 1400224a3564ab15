using Autodesk.Revit.DB;
using DraneDex.Model.Elements.Geometry;

namespace DraneDex.Helpers.Revit.ElementConverters
{
    public static class SegmentConverter
    {
        public static Line CreateLine(Segment segment) =>
            Line.CreateBound(new XYZ(segment.Point0.X, segment.Point0.Y, segment.Point0.Z),
                new XYZ(segment.Point1.X, segment.Point1.Y, segment.Point1.Z));
    }
}
