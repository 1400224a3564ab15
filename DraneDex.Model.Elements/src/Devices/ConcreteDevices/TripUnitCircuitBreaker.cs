/*
 * A circuit breaker with an attached trip unit. Its actual current and model text take the trip
 * unit's rating and description into account, and the interface-typed properties are backed by
 * concrete-typed ones.
 */
namespace DraneDex.Model.Elements.Devices.ConcreteDevices
{
    using Interfaces.Devices;
    using Interfaces.Enums.Devices;

    public class TripUnitCircuitBreaker : SwitchDisconnector, ITripUnitCircuitBreaker
    {
        public TripUnitCircuitBreaker()
        {
            SwitchDisconnectorType = SwitchDisconnectorType.TripUnitCircuitBreaker;
        }

        public string PolesProtected { get; set; }

        public string TripUnitModel { get; set; }

        public string TripUnitType { get; set; }

        /// <summary>
        /// Example: rated current 250 with a trip unit rated 160 gives 160; with no trip unit, or a
        /// rating of 0, the result is 250.
        /// </summary>
        public override double ActualCurrent => TripUnitRating > 0
            ? TripUnitRating
            : RatedCurrent;

        public double TripUnitRating => TripUnit?.Rating ?? 0;

        public ITripUnit TripUnit
        {
            get => DbTripUnit;
            // The casts here and below throw InvalidCastException for other interface
            // implementations; null is stored unchanged.
            set => DbTripUnit = (TripUnit)value;
        }

        public virtual TripUnit DbTripUnit { get; set; }

        public IBreakingCapacityCode SeCompactBreakingCapacityCode
        {
            get => DbSeCompactBreakingCapacityCode;
            set => DbSeCompactBreakingCapacityCode = (SeCompactBreakingCapacityCode)value;
        }

        public virtual SeCompactBreakingCapacityCode DbSeCompactBreakingCapacityCode { get; set; }

        /// <summary>
        /// When the model's Range equals this literal, the type, current and breaking capacity code
        /// are joined with no spaces; otherwise the current is followed by " A". In both forms a
        /// missing trip unit leaves an empty tail.
        /// </summary>
        public override string ModelAsString =>
            ProductModel.Range == "ComPact"
                ? $"{Product.Type}{RatedCurrent}{SeCompactBreakingCapacityCode} {Poles} {TripUnit?.ModelAsString}"
                : $"{Product.Type} {RatedCurrent} A {Poles} {TripUnit?.ModelAsString}";
    }
}
