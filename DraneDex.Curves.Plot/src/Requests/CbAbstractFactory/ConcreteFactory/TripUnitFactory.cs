/*
 * Supplies breaker data for trip-unit breakers. Type, rating and poles come from the trip-unit
 * interface, and the Ir, Tr, Isd, Tsd, Ii and I2t settings come from the instance's trip unit.
 */
using System;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Curves.Api.Request;

namespace DraneDex.Curves.Plot.Requests.CbAbstractFactory.ConcreteFactory
{
    public class TripUnitFactory : AbstractFactory
    {
        private readonly ITripUnitCircuitBreaker _tripUnitCircuitBreaker;


        public TripUnitFactory(ISwitchDisconnectorInstance switchDisconnectorInstance)
            : base(switchDisconnectorInstance)
        {
            _tripUnitCircuitBreaker = SwitchDisconnector as ITripUnitCircuitBreaker;
        }

        public override string GetDesignation()
        {
            // The parts are joined with no separators. For example, model name X, rated current
            // 100 and code N give "X100N".
            return SwitchDisconnector.ProductModel.Name +
                   $"{SwitchDisconnector.RatedCurrent}" +
                   _tripUnitCircuitBreaker.SeCompactBreakingCapacityCode.Name;
        }

        public override string GetPoles()
        {
            // Only the first comma-separated entry of PolesProtected is appended. For example,
            // "3P" with "3d,2d" gives "3P3d".
            return _tripUnitCircuitBreaker.Poles.Name + _tripUnitCircuitBreaker.PolesProtected.Split(',')[0];
        }


        public override string GetProtectionDesignation()
        {
            return _tripUnitCircuitBreaker?.TripUnitType;
        }

        public override int GetProtectionRating()
        {
            // This uses TripUnitRating, truncated to int, not the rated current that GetRating
            // returns.
            return (int)_tripUnitCircuitBreaker.TripUnitRating;
        }

        public override string GetRange()
        {
            return SwitchDisconnector.ProductModel.Range + " " + SwitchDisconnector.ProductModel.Name;
        }

        public override double GetRating()
        {
            return SwitchDisconnector.RatedCurrent;
        }

        public override Settings GetSettings()
        {
            var   settings            = new Settings();
            ITripUnitInstance? tripUnitInstance = SwitchDisconnectorInstance.TripUnitInstance;
            // With no trip unit instance, every field of the returned Settings keeps its default.
            if (tripUnitInstance is null) return settings;

            var tripUnit = tripUnitInstance;
            // Each setting that is zero or negative is replaced by the largest value in its list,
            // or by 0 when that list is null. For example, Ir 0 with an IrList maximum of 250
            // becomes 250. The result is written back into the trip unit instance itself, so later
            // reads of that instance see the chosen values.
            tripUnit.Ir  = tripUnit.Ir  > 0 ? tripUnit.Ir  : tripUnit.IrList?.MaxValue  ?? 0;
            tripUnit.Tr  = tripUnit.Tr  > 0 ? tripUnit.Tr  : tripUnit.TrList?.MaxValue  ?? 0;
            tripUnit.Isd = tripUnit.Isd > 0 ? tripUnit.Isd : tripUnit.IsdList?.MaxValue ?? 0;
            tripUnit.Tsd = tripUnit.Tsd > 0 ? tripUnit.Tsd : tripUnit.TsdList?.MaxValue ?? 0;
            tripUnit.Ii  = tripUnit.Ii  > 0 ? tripUnit.Ii  : tripUnit.IiList?.MaxValue  ?? 0;


            settings.ThermalILongThreshold = tripUnit.Ir;
            settings.ThermalTLongDelay     = tripUnit.Tr;

            settings.MagneticIShortThreshold = tripUnit.Isd;
            settings.MagneticTShortDelay     = tripUnit.Tsd;
            // I2t is copied as it stands, with no list fallback.
            settings.MagneticI2T             = tripUnit.I2t;

            // The Ii value chosen above.
            settings.InstantaneousIInstantaneousThreshold = tripUnit.Ii;


            return settings;
        }
    }
}
