/*
 * Builds a TripUnitCircuitBreaker from a record's breaking capacity, rated current and poles. Two
 * private lookups sit beside Create: one resolves a breaking capacity code row by name, the other
 * searches stored trip units by model, rating and rated current.
 */
using System;
using System.Linq;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;

namespace DraneDex.DevicesDataBase.Context.Initializer.DeviceCreator
{
    internal class TripUnitCircuitBreakerMasterPactCreator : AbstractDeviceCreator
    {
        public TripUnitCircuitBreakerMasterPactCreator(SytaDorDevicesContext devicesContext) : base(devicesContext)
        {
        }

        public override Device Create(Record record)
        {
            var device = new TripUnitCircuitBreaker
            {
                BreakingCapacity = record.GetValueAsDouble("BreakingCapacity"),
                RatedCurrent = record.GetValueAsDouble("RatedCurrent"),
                Poles = GetPoles(record)
            };
            return device;
        }

        /// <summary>
        /// A valid code with no stored row returns null; an invalid one throws
        /// InvalidCastException.
        /// </summary>
        private SeCompactBreakingCapacityCode GetSeCompactBreakingCapacityCode(Record record)
        {
            var code = record.GetValueAsString("SeCompactBreakingCapacityCode");
            if (!SeCompactBreakingCapacityCode.ValidName(code))
                throw new InvalidCastException(code + " is not valid SeCompactBreakingCapacityCode");
            return DevicesContext.BreakingCapacityCodes.FirstOrDefault(n => n.Name == code);
        }

        /// <summary>
        /// Filters by product type and rating in the query, then checks rated currents in memory
        /// after AsEnumerable; a null RatedCurrents list counts as no match, and the first match
        /// wins.
        /// </summary>
        private TripUnit GetTripUnit(Record record)
        {
            // Read as an int, so text such as "63.5" fails to parse and throws
            // InvalidCastException.
            var ratedCurrnet = record.GetValueAsInt("RatedCurrent");
            var tripUnitRating = record.GetValueAsDouble("TripUnitRating");
            var tripUnitModel = record.GetValueAsString("TripUnitModel");

            // The rated current is matched against each whole listed current, so 63 does not match
            // a list holding 630.
            var tripUnit = DevicesContext.Devices
                .OfType<TripUnit>()
                .Where(n => n.Product.Type == tripUnitModel && n.Rating == tripUnitRating)
                .AsEnumerable()
                .FirstOrDefault(n => n.RatedCurrents?.Contains(ratedCurrnet) == true);
            // When nothing matches, the search values are written to the console and null is
            // returned.
            if (tripUnit == null)
                Console.WriteLine(
                    $"ratedCurrnet: {ratedCurrnet}; tripUnitRating: {tripUnitRating}; tripUnitType: {tripUnitModel}; tripUnit: {tripUnit}");
            return tripUnit;
        }
    }
}
