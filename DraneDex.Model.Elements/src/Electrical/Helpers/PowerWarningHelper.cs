/*
 * Recomputes the warnings on an electrical circuit. Each check adds its warning to
 * ElectricalWarnings when the condition holds and removes that warning type otherwise, so running
 * a check again after a change clears warnings that no longer apply. The cable, circuit breaker
 * and voltage drop checks are separate and can be called in any order. The calculator and settings
 * are read through ElementsController.SytaDorController on each access.
 */
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Elements.Electrical.Helpers
{
    public class PowerWarningHelper
    {
        /// <summary>
        /// Expression-bodied property, resolved again on every use rather than stored.
        /// </summary>
        static IElectricalCalculator ElectricalCalculator => ElementsController.SytaDorController.InstanceElectricalCalculator;

        static IElectricalSettings ElectricalSettings => ElementsController.SytaDorController.InstanceElectricalSettings;

        public static void CheckCable(IElectricalCircuit electricalCircuit)
        {
            if (electricalCircuit == null)
                return;

            var electricalWarnings = electricalCircuit.ElectricalWarnings;

            if (electricalCircuit.Devices.CableInstance == null)
                electricalWarnings.AddWarning(new CableIsEmptyWarning(electricalCircuit));
            else
                electricalWarnings.RemoveWarning(Interfaces.Enums.WarningType.CableIsEmpty);

            // Without a cable there is nothing to compare the load current against.
            if (electricalCircuit.Devices.CableInstance == null)
                return;

            var currentEstimateDouble = electricalCircuit.PowerElectrical?.EstimateCurrent;
            var currentCablePermissibleReducingDouble = electricalCircuit.PowerElectricalCircuit?.CurrentCablePermissibleReducing;

            // The warning needs both nullable values and an estimate above the cable's permissible
            // reduced current. Example: 32 against 25 adds it; a missing value removes it.
            if (currentEstimateDouble > currentCablePermissibleReducingDouble && currentEstimateDouble.HasValue && currentCablePermissibleReducingDouble.HasValue)
                electricalWarnings.AddWarning(new CurrentIsMoreThenCableCurrentWarning(electricalCircuit));
            else
                electricalWarnings.RemoveWarning(Interfaces.Enums.WarningType.CurrentIsMoreThenCableCurrent);
        }

        public static void CheckCircuitBreaker(IElectricalCircuit electricalCircuit)
        {
            // Only CircuitType.Circuit is checked. Other types, and circuits without a
            // PowerElectrical, return with their warnings unchanged.
            if (electricalCircuit == null || electricalCircuit.CircuitType != Interfaces.Electrical.Enums.CircuitType.Circuit)
                return;

            var powerElectrical = electricalCircuit.PowerElectrical;

            if (powerElectrical == null)
                return;

            var electricalWarnings = electricalCircuit.ElectricalWarnings;

            var devices = electricalCircuit.Devices;
            var cable = devices.Cable;
            var circuitBreaker = devices.CircuitBreaker;

            if (circuitBreaker == null)
                electricalWarnings.AddWarning(new CircuitBreakerIsEmptyWarning(electricalCircuit));
            else
                electricalWarnings.RemoveWarning(Interfaces.Enums.WarningType.CircuitBreakerIsEmpty);

            // Without a breaker, the four rating checks below are skipped.
            if (circuitBreaker == null)
                return;

            var trippingCurrent = ElectricalCalculator.GetTrippingCurrent(circuitBreaker);
            var shortCurrent = powerElectrical.ShortCurrent1;
            // Short current of the upstream panel's power element, or 0 when the panel or its data
            // is missing; 0 switches off the breaking-capacity check.
            var phaseBreakerShortCurrent = electricalCircuit.ElectricalPanel?.PowerElectrical?.ShortCurrent1 ?? default(double);

            // A missing permissible cable current makes the lifted comparison false, so the
            // warning is removed.
            if (cable != null && circuitBreaker.ActualCurrent > electricalCircuit.PowerElectricalCircuit?.CurrentCablePermissibleReducing)
                electricalWarnings.AddWarning(new CircuitBreakerCurrentIsMoreThenCableCurrentWarning(electricalCircuit));
            else
                electricalWarnings.RemoveWarning(Interfaces.Enums.WarningType.CircuitBreakerCurrentIsMoreThenCableCurrent);

            // Only curve breakers are checked, and only when the short current is positive. The
            // computed tripping current is passed into the warning.
            if (circuitBreaker is Interfaces.Devices.ICurveCircuitBreaker && shortCurrent > 0 && trippingCurrent > shortCurrent)
                electricalWarnings.AddWarning(new CircuitBreakerWrongCurveWarning(electricalCircuit, trippingCurrent));
            else
                electricalWarnings.RemoveWarning(Interfaces.Enums.WarningType.CircuitBreakerWrongCurve);

            // The rating is reduced by the deviation setting before comparison. Example: 16 with
            // deviation 0.1 gives 14.4, so an estimate of 15 adds the warning.
            if (circuitBreaker.ActualCurrent * (1.0 - ElectricalSettings.CircuitBreakerDeviation) < powerElectrical.EstimateCurrent)
                electricalWarnings.AddWarning(new CurrentIsMoreThenCircuitBreakerCurrentWarning(electricalCircuit));
            else
                electricalWarnings.RemoveWarning(Interfaces.Enums.WarningType.CurrentIsMoreThenCircuitBreakerCurrent);

            // Breaking capacity is compared with the upstream short current. Example: capacity 4.5
            // against 6 adds a warning carrying 6.
            if (phaseBreakerShortCurrent > 0 && circuitBreaker.BreakingCapacity < phaseBreakerShortCurrent)
                electricalWarnings.AddWarning(new CurrentShortIsMoreThenCircuitBreakerBreakingCapacityWarning(electricalCircuit, phaseBreakerShortCurrent));
            else
                electricalWarnings.RemoveWarning(Interfaces.Enums.WarningType.CurrentShortIsMoreThenCircuitBreakerBreakingCapacity);
        }

        /// <summary>
        /// powerElectrical must not be null. The warning goes on ReferenceElectrical and only
        /// applies when it has a cable and the drop percent exceeds the VoltageDrop setting.
        /// </summary>
        public static void CheckVoltageDrop(IPowerElectrical powerElectrical)
        {
            var referenceElectrical = powerElectrical.ReferenceElectrical; ;

            if (referenceElectrical.Devices.Cable != null && powerElectrical.VoltageDropPercent > ElectricalSettings.VoltageDrop)
                referenceElectrical.ElectricalWarnings.AddWarning(new VoltageDropIsHighWarning(referenceElectrical));
            else
                referenceElectrical.ElectricalWarnings.RemoveWarning(Interfaces.Enums.WarningType.VoltageDropIsHigh);
        }
    }
}
