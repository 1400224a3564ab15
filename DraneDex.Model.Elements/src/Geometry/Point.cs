/*
 * Models an immutable 3D point and the vector arithmetic its geometry queries are built on.
 * Distances come from squared distances. Projection onto a line is composed from the overloaded
 * subtraction, dot-product and scaling operators. The segment queries reuse that projection and
 * then compare squared lengths to decide whether it lies between the endpoints. The plane variants
 * first flatten every point by zeroing one axis and then run the ordinary 3D query on the results.
 */
using System;
using DraneDex.Model.Interfaces.Enums.Geometry;
using DraneDex.Model.Interfaces.Geometry;

namespace DraneDex.Model.Elements.Geometry
{
    public class Point : IPoint
    {
        #region Construct

        public Point()
        {
        }

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        #endregion Construct

        #region IPoint Implementation

        #region Properties

        /// <summary>
        /// Coordinates are set only by the constructor, so a point never changes after creation;
        /// the parameterless constructor leaves all three at zero.
        /// </summary>
        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        #endregion Properties

        #region Methods

        public double DistanceTo(IPoint point)
        {
            return Math.Sqrt(RatingDistanceTo(point));
        }

        /// <summary>
        /// Returns the squared distance, which skips the square root where only comparisons are
        /// needed; DistanceTo takes its root, e.g. (0,0,0) to (1,2,2) gives 9 here and 3 there.
        /// </summary>
        public double RatingDistanceTo(IPoint point)
        {
            return Math.Pow(X - point.X, 2) + Math.Pow(Y - point.Y, 2) + Math.Pow(Z - point.Z, 2);
        }

        public double DistanceToLine(IPoint point1, IPoint point2)
        {
            return DistanceTo(ProjectToLine(point1, point2));
        }

        /// <summary>
        /// Squared distances decide whether the projection lies within the segment: inside, the two
        /// squared parts sum to at most the squared length, and outside they exceed it. With
        /// endpoints (0,0,0) and (2,0,0), a projection at (1,0,0) gives 1+1=2 ≤ 4, while one at
        /// (3,0,0) gives 9+1=10 &gt; 4, so the nearer endpoint's distance is used.
        /// </summary>
        public double DistanceToSegment(IPoint point1, IPoint point2)
        {
            var pointProj = ProjectToLine(point1, point2);

            var segmentLength = point1.RatingDistanceTo(point2);

            var distanceFirst = point1.RatingDistanceTo(pointProj);
            var distanceSecond = point2.RatingDistanceTo(pointProj);

            // The 0.0001 allowance is in squared units and keeps a projection that lands on an
            // endpoint from counting as outside through rounding.
            if (distanceFirst + distanceSecond > segmentLength + 0.0001)
            {
                return Math.Min(DistanceTo(point1), DistanceTo(point2));
            }

            return DistanceTo(pointProj);
        }

        /// <summary>
        /// Applies the same squared-length test as DistanceToSegment with a caller-supplied
        /// allowance, also in squared units, and looks only at where the projection falls along the
        /// segment.
        /// </summary>
        public bool IsOnSegment(IPoint point1, IPoint point2, double tolerance)
        {
            var pointProj = ProjectToLine(point1, point2);

            var segmentLength = point1.RatingDistanceTo(point2);

            var distanceFirst = point1.RatingDistanceTo(pointProj);
            var distanceSecond = point2.RatingDistanceTo(pointProj);

            return distanceFirst + distanceSecond <= segmentLength + tolerance;
        }

        /// <summary>
        /// Squared-distance counterpart of DistanceToSegment, with no allowance in the
        /// inside/outside test.
        /// </summary>
        public double RaitingDistanceToSegment(IPoint point1, IPoint point2)
        {
            var pointProj = ProjectToLine(point1, point2);

            var segmentLength = point1.RatingDistanceTo(point2);

            var distanceFirst = point1.RatingDistanceTo(pointProj);
            var distanceSecond = point2.RatingDistanceTo(pointProj);

            return distanceFirst + distanceSecond > segmentLength
                ? Math.Min(RatingDistanceTo(point1), RatingDistanceTo(point2))
                : RatingDistanceTo(pointProj);
        }

        public double DistanceToOnPlane(IPoint point, NormalToPlane normalToPlane)
        {
            var coOrd = OnPlane(normalToPlane);
            var pointOrd = point.OnPlane(normalToPlane);

            return coOrd.DistanceTo(pointOrd);
        }

        public double DistanceToLineOnPlane(IPoint point1, IPoint point2, NormalToPlane normalToPlane)
        {
            var coOrd = OnPlane(normalToPlane);
            var point1Ord = point1.OnPlane(normalToPlane);
            var point2Ord = point2.OnPlane(normalToPlane);

            return coOrd.DistanceToLine(point1Ord, point2Ord);
        }

        public double DistanceToSegmentOnPlane(IPoint point1, IPoint point2, NormalToPlane normalToPlane)
        {
            var coOrd = OnPlane(normalToPlane);
            var point1Ord = point1.OnPlane(normalToPlane);
            var point2Ord = point2.OnPlane(normalToPlane);

            return coOrd.DistanceToSegment(point1Ord, point2Ord);
        }

        /// <summary>
        /// Flattens the point onto the coordinate plane perpendicular to the named axis by zeroing
        /// that coordinate, so OZ turns (1,2,3) into (1,2,0); any other enum value throws.
        /// </summary>
        public IPoint OnPlane(NormalToPlane normalToPlane)
        {
            switch (normalToPlane)
            {
                case NormalToPlane.X:
                    return new Point(0, Y, Z);
                case NormalToPlane.Y:
                    return new Point(X, 0, Z);
                case NormalToPlane.Z:
                    return new Point(X, Y, 0);
                default:
                    throw new ArgumentOutOfRangeException(nameof(normalToPlane), normalToPlane, null);
            }
        }

        /// <summary>
        /// Projects onto the infinite line as P2 − ((P2 − this)·b / |b|²)·b with b = P1 − P2. For
        /// this=(1,1,0), P1=(0,0,0) and P2=(2,0,0): b=(−2,0,0), the dot product is −2 and |b|²=4,
        /// so P2 − (1,0,0) gives (1,0,0).
        /// </summary>
        public IPoint ProjectToLine(IPoint point1, IPoint point2)
        {
            IPoint coOrd = this;
            IPoint pointOrd1 = point1;
            IPoint pointOrd2 = point2;

            var baseVector = (Point)pointOrd1 - pointOrd2;

            // The parentheses around baseVector ^ 2 are required because C# gives ^ lower
            // precedence than * and /.
            return (Point)pointOrd2 - ((Point)pointOrd2 - coOrd) * baseVector / (baseVector ^ 2) * baseVector;
        }

        public IPoint ProjectToSegment(IPoint point1, IPoint point2)
        {
            var pointProj = ProjectToLine(point1, point2);

            var segmentLength = point1.RatingDistanceTo(point2);

            var distanceFirst = point1.RatingDistanceTo(pointProj);
            var distanceSecond = point2.RatingDistanceTo(pointProj);

            // A projection exactly on an endpoint fails this strict test, and the endpoint choice
            // below then returns that same position.
            if (distanceFirst + distanceSecond < segmentLength)
            {
                return pointProj;
            }

            // Outside the segment, the endpoint nearer to the projection is returned.
            return distanceFirst < distanceSecond ? point1 : point2;
        }

        /// <summary>
        /// Sum of absolute coordinates, e.g. 6 for (1, −2, 3).
        /// </summary>
        public double SumAbsXYZ()
        {
            return Math.Abs(X) + Math.Abs(Y) + Math.Abs(Z);
        }
        
        #endregion Methods

        #endregion IPoint Implementation

        #region Matrix Calculus

        public static Point operator +(Point point1, IPoint point2)
        {
            return new Point(point1.X + point2.X, point1.Y + point2.Y, point1.Z + point2.Z);
        }

        public static Point operator -(Point point1, IPoint point2)
        {
            return new Point(point1.X - point2.X, point1.Y - point2.Y, point1.Z - point2.Z);
        }

        public static Point operator *(Point point1, double multiplier)
        {
            return new Point(point1.X * multiplier, point1.Y * multiplier, point1.Z * multiplier);
        }

        public static Point operator *(double multiplier, Point point1)
        {
            return point1 * multiplier;
        }

        /// <summary>
        /// Dot product between two points; together with the scaling operators it drives
        /// ProjectToLine.
        /// </summary>
        public static double operator *(Point point1, IPoint point2)
        {
            return point1.X * point2.X + point1.Y * point2.Y + point1.Z * point2.Z;
        }

        /// <summary>
        /// Raises each component to the power and sums them, so ^ 2 gives the squared length, e.g.
        /// 25 for (3,4,0).
        /// </summary>
        public static double operator ^(Point point1, double power)
        {
            return Math.Pow(point1.X, power) + Math.Pow(point1.Y, power) + Math.Pow(point1.Z, power);
        }

        #endregion Matrix Calculus

        /// <summary>
        /// Each axis is checked separately, so the accepted region is a box rather than a sphere;
        /// only Point instances can match.
        /// </summary>
        public bool IsAlmostEquals(object obj, double tolerance)
        {
            if (obj is Point point) 
            {
                return Math.Abs(X - point.X) <= tolerance &&
                       Math.Abs(Y - point.Y) <= tolerance &&
                       Math.Abs(Z - point.Z) <= tolerance;
            }

            return false;
        }

        /// <summary>
        /// Compares components exactly as doubles, so computed coordinates that differ by rounding
        /// are unequal here but can pass IsAlmostEquals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is Point))
            {
                return false;
            }

            var pnt = (Point)obj;

            return X.Equals(pnt.X) &&
                   Y.Equals(pnt.Y) &&
                   Z.Equals(pnt.Z);
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();
        }

        public override string ToString()
        {
            return $"({X}, {Y}, {Z})";
        }
    }
}
