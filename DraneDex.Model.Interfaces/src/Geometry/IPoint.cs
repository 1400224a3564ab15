/*
 * Declares a 3D point with read-only coordinates and distance, projection and plane operations.
 * Line forms work on the infinite line through two points, while segment forms stay between them.
 * The NormalToPlane argument picks the coordinate plane to work in.
 */
using DraneDex.Model.Interfaces.Enums.Geometry;

namespace DraneDex.Model.Interfaces.Geometry
{
  public interface IPoint
	{
		#region Properties
		double X { get; }

		double Y { get; }

		double Z { get; }
		#endregion

		#region Methods
		double DistanceTo(IPoint point);

		double DistanceToLine(IPoint point1, IPoint point2);

		double DistanceToOnPlane(IPoint point, NormalToPlane normalToPlane);

    double DistanceToLineOnPlane(IPoint point1, IPoint point2, NormalToPlane normalToPlane);

    double DistanceToSegment(IPoint point1, IPoint point2);

    double DistanceToSegmentOnPlane(IPoint point1, IPoint point2, NormalToPlane normalToPlane);

		/// <summary>
		/// Является более грубой метрикой  чем Евклидово расстояние, оно равно сумме модулей разности двух точек  ∑|x_i-y_i|.
		/// Применяется для расчётов на графах!
		/// </summary>
		double RatingDistanceTo(IPoint point);

    /// <summary>
    /// The name suggests |X|+|Y|+|Z|, the same sum-of-absolutes measure that RatingDistanceTo uses.
    /// </summary>
    double SumAbsXYZ();

    double RaitingDistanceToSegment(IPoint point1, IPoint point2);

    /// <summary>
    /// The tolerance lets callers pass near-miss points as lying on the segment.
    /// </summary>
    bool IsOnSegment(IPoint point1, IPoint point2, double tolerance);

    IPoint OnPlane(NormalToPlane normalToPlane);

    IPoint ProjectToLine(IPoint point1, IPoint point2);

    IPoint ProjectToSegment(IPoint point1, IPoint point2);
    #endregion
  }
}
