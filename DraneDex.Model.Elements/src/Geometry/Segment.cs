/*
 * A directed segment between two points; its distance query is handed to the point's own
 * segment-distance calculation.
 */
using DraneDex.Model.Interfaces.Geometry;

namespace DraneDex.Model.Elements.Geometry
{
    public class Segment : ISegment
    {
        public IPoint Point0 { get; }
        public IPoint Point1 { get; }

        public Segment(IPoint point0, IPoint point1)
        {
            Point0 = point0;
            Point1 = point1;
        }

        public double DistanceToPoint(IPoint point)
        {
            return point.DistanceToSegment(Point0, Point1);
        }

        #region Comparable

        public override bool Equals(object obj)
        {
            if (!(obj is Segment segment)) return false;

            // Direction matters: a segment from A to B does not equal one from B to A.
            return Point0.Equals(segment.Point0) && Point1.Equals(segment.Point1);
        }

        public override int GetHashCode()
        {
            // XOR is symmetric, so reversed segments share a hash even though Equals treats them
            // as different; they simply land in the same bucket.
            var result = Point0.GetHashCode()
                         ^ Point1.GetHashCode();
            return result;
        }

        #endregion

        public override string ToString()
        {
            return $"{Point0} <-> {Point1}";
        }

    }
}
