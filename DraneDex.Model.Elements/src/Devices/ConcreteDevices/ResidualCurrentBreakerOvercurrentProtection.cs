/*
 * Models a residual-current breaker with overcurrent protection. It is a curve breaker that also
 * holds a leakage current in amperes and an earth leakage protection class, and its model text
 * extends the curve breaker format with the leakage in milliamperes and the class.
 */
namespace DraneDex.Model.Elements.Devices.ConcreteDevices
{
    using Interfaces.Devices;
    using Interfaces.Enums.Devices;
    using Resources.Common;

    public class ResidualCurrentBreakerOvercurrentProtection : CurveCircuitBreaker, IResidualCurrentCircuitBreaker
    {
        private double _currentLeakage;
        private EarthLeakageProtectionClass _earthLeakageProtectionClass;

        /// <summary>
        /// Runs after the CurveCircuitBreaker constructor, so this type is the one that remains.
        /// </summary>
        public ResidualCurrentBreakerOvercurrentProtection()
        {
            SwitchDisconnectorType = SwitchDisconnectorType.Residual;
        }

        /// <summary>
        /// The leakage current is held in amperes and shown in milliamperes, so 0.03 is shown as
        /// 30.
        /// </summary>
        public override string ModelAsString =>
            $"{Product.Type} {Poles.Value} {Curve}{RatedCurrent} {LeakageCurrent * 1000} {Units.mA} {EarthLeakageProtectionClass}";

        public double LeakageCurrent
        {
            get => _currentLeakage;
            set
            {
                // An equal value returns early and leaves the field as it is; double.Equals treats
                // NaN as equal to NaN.
                if (value.Equals(_currentLeakage))
                    return;
                _currentLeakage = value;
            }
        }

        /// <summary>
        /// The interface setter casts to the concrete EarthLeakageProtectionClass, so null passes
        /// through but any other implementation throws InvalidCastException.
        /// </summary>
        public IEarthLeakageProtectionClass EarthLeakageProtectionClass
        {
            get => DbEarthLeakageProtectionClass;
            set => DbEarthLeakageProtectionClass = (EarthLeakageProtectionClass)value;
        }

        public virtual EarthLeakageProtectionClass DbEarthLeakageProtectionClass
        {
            get => _earthLeakageProtectionClass;
            set
            {
                if (Equals(value, _earthLeakageProtectionClass))
                    return;
                _earthLeakageProtectionClass = value;
            }
        }

        public bool Selectivity { get; set; }
    }
}
