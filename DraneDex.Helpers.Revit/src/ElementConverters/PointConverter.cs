using Autodesk.Revit.DB;
using DraneDex.Model.Elements.Geometry;

namespace DraneDex.Helpers.Revit.ElementConverters
{
    public static class PointConverter
    {
        public static Point CreatePoint(XYZ xyz) => new Point(xyz.X, xyz.Y, xyz.Z);
    }
}
