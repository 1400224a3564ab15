// Stand-in for Revit's API: XYZ, a point or vector.
namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static XYZ Zero => new XYZ(0, 0, 0);

        public static XYZ BasisX => new XYZ(1, 0, 0);

        public static XYZ BasisY => new XYZ(0, 1, 0);

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public bool IsAlmostEqualTo(XYZ source) =>
            System.Math.Abs(X - source.X) < 1e-9 && System.Math.Abs(Y - source.Y) < 1e-9 && System.Math.Abs(Z - source.Z) < 1e-9;

        public static XYZ operator +(XYZ a, XYZ b) => new XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static XYZ operator -(XYZ a, XYZ b) => new XYZ(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public override string ToString() => $"({X}, {Y}, {Z})";

        public double GetLength() => System.Math.Sqrt(X * X + Y * Y + Z * Z);

        public static XYZ operator *(XYZ a, double value) => new XYZ(a.X * value, a.Y * value, a.Z * value);

        public static XYZ operator /(XYZ a, double value) => new XYZ(a.X / value, a.Y / value, a.Z / value);
    }
}
