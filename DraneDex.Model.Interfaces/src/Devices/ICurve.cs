/*
 * Curve property contract that returns a numeric factor.
 */
namespace DraneDex.Model.Interfaces.Devices
{
    public interface ICurve : IAbstractProperty, IEntity
    {
        double GetCurveFactor();
    }
}
