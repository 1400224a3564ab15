/*
 * A segment from Point0 to Point1 with a point-distance query.
 */
namespace DraneDex.Model.Interfaces.Geometry
{
  public interface ISegment
  {
    IPoint Point0 { get; }

    IPoint Point1 { get; }
        
    double DistanceToPoint(IPoint point);
  }
}
