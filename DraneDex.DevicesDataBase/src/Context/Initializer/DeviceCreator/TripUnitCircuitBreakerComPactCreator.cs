/*
 * Builds a TripUnitCircuitBreaker from one Record by reading ratings and text fields by property
 * name and resolving three references against the context: device size and poles through inherited
 * helpers, the breaking capacity code from BreakingCapacityCodes, and the trip unit from stored
 * TripUnit devices. Rated current is read twice, as a double for the breaker and as an int for
 * matching the trip unit.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using System;
using System.Data.Entity;
using System.Linq;

namespace DraneDex.DevicesDataBase.Context.Initializer.DeviceCreator
{
    internal class TripUnitCircuitBreakerComPactCreator : AbstractDeviceCreator
    {
        public TripUnitCircuitBreakerComPactCreator(SytaDorDevicesContext devicesContext) : base(devicesContext)
        {
        }

        public override Device Create(Record record)
        {
            TripUnitCircuitBreaker breaker = new TripUnitCircuitBreaker
            {

                BreakingCapacity=record.GetValueAsDouble(nameof(breaker.BreakingCapacity)),
                RatedCurrent=record.GetValueAsDouble(nameof(breaker.RatedCurrent)),
                RatedVoltage = record.GetValueAsDouble(nameof(breaker.RatedVoltage)),
                
                DbDeviceSize= GetDeviceSize(record),
                DbPoles=GetPoles(record),
                PolesProtected=record.GetValueAsString(nameof(breaker.PolesProtected)),
                DbSeCompactBreakingCapacityCode=GetSeCompactBreakingCapacityCode(record),
                DbTripUnit=GetTripUnit(record),
                TripUnitType=record.GetValueAsString(nameof(breaker.TripUnitType)),


            };

            return breaker;
        }

        private SeCompactBreakingCapacityCode GetSeCompactBreakingCapacityCode(Record record)
        {
            string code = record.GetValueAsString(nameof(TripUnitCircuitBreaker.SeCompactBreakingCapacityCode));
            // An invalid code throws before any lookup, while a valid code with no stored row
            // still yields null from FirstOrDefault.
            if (!SeCompactBreakingCapacityCode.ValidName(code))
                throw new InvalidCastException($"{code} is not valid SeCompactBreakingCapacityCode");

           return DevicesContext.BreakingCapacityCodes.FirstOrDefault(n => n.Name == code);
        }

        /// <summary>
        /// Narrows stored trip units by product type and rating in the query, then tests
        /// RatedCurrents in memory after AsEnumerable; for example, a record with RatedCurrent 160
        /// matches a unit of the same model and rating whose RatedCurrents contains 160.
        /// </summary>
        private TripUnit GetTripUnit(Record record)
        {
            // Rated current is read as an int here so it can be matched against RatedCurrents.
            int ratedCurrnet = record.GetValueAsInt("RatedCurrent");
            double tripUnitRating = record.GetValueAsDouble(nameof(TripUnitCircuitBreaker.TripUnitRating));
            string tripUnitModel = record.GetValueAsString(nameof(TripUnitCircuitBreaker.TripUnitModel));
            
           // Match compares the rated current with each whole listed current; the first such
           // trip unit wins.
           var tripUnit= DevicesContext.Devices.OfType<TripUnit>()
                .Where(n => n.DbProduct.Type== tripUnitModel && n.Rating==tripUnitRating)
                .AsEnumerable()
                .FirstOrDefault(n => n.RatedCurrents?.Contains(ratedCurrnet) == true);

            // A missing trip unit is only written to the console; null is returned and becomes
            // DbTripUnit, and the record is not rejected.
            if(tripUnit==null)
                Console.WriteLine($"ratedCurrnet: {ratedCurrnet}; tripUnitRating: {tripUnitRating}; tripUnitType: {tripUnitModel}; tripUnit: {tripUnit}");

            return tripUnit;
        }

    }
}
