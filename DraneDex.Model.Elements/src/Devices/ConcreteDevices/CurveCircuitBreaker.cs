/*
 * A circuit breaker defined by a trip curve. Its constructor tags it with the matching
 * switch-disconnector type, and its model text includes the curve.
 */
namespace DraneDex.Model.Elements.Devices.ConcreteDevices
{
    using Interfaces.Devices;
    using Interfaces.Enums.Devices;

    public class CurveCircuitBreaker : SwitchDisconnector, ICurveCircuitBreaker
    {
        public CurveCircuitBreaker()
        {
            SwitchDisconnectorType = SwitchDisconnectorType.CurveCircuitBreaker;
        }

        public ICurve Curve
        {
            get => DbCurve;
            // Throws InvalidCastException for any ICurve that is not a Curve; null is stored as
            // is.
            set => DbCurve = (Curve)value;
        }

        public virtual Curve DbCurve { get; set; }

        /// <summary>
        /// The curve's string form sits directly before the rated current with no space, for
        /// example pole value 3, curve C and 16 A give "Type 3 C16".
        /// </summary>
        public override string ModelAsString => $"{Product.Type} {Poles.Value} {Curve}{RatedCurrent}";
    }
}
