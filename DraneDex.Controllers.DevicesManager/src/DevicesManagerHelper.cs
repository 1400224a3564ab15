/*
 * Static compatibility checks for matching breakers, contactors, switch disconnectors and cables
 * to an electrical circuit. Most are pure predicates over the objects passed in.
 * GetEstimateCurrentWithDeviation is the exception: it reads the breaker deviation from the global
 * electrical settings on each call. The two IsCableHasValidCores overloads choose the allowed core
 * counts from the circuit's phase count and neutral-core flag, then hand off to IsValidCores,
 * which also accepts bundles of single-core cables. The two checks that take an ICable both pass
 * when the cable is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.Controllers.DevicesManager

{
    public class DevicesManagerHelper

    {
        /// <summary>
        /// Read on every access rather than cached, so a settings change applies at the next call.
        /// </summary>
        private static double CircuitBreakerDeviation => SytaDorController.ElectricalSettings.CircuitBreakerDeviation;

        /// <summary>
        /// Raises the estimate so that a breaker with this deviation still covers it:
        /// EstimateCurrent 80 with deviation 0.2 gives 80 / 0.8 = 100. A deviation of 1 divides by
        /// zero and yields infinity, as double division does.
        /// </summary>
        public static double GetEstimateCurrentWithDeviation(IPowerElectrical powerElectrical) =>
            powerElectrical.EstimateCurrent / (1 - CircuitBreakerDeviation);

        /// <summary>
        /// Метод получения максимальных полюсов на аппарате и привязанных устройствах.
        /// </summary>
        public static int GetDevicePoles(IElectricalDeviceContainer powerDeviceContainer)
        {
            // A missing breaker or missing poles counts as 0 poles.
            int poles = powerDeviceContainer.CircuitBreaker?.Poles?.PolesNumber ?? 0;

            // Additional devices that are not IElectricalDevice become null here and count as 0
            // below.
            var deviceList = powerDeviceContainer.AdditionalDevices
                .Select(n => n.Device as IElectricalDevice)
                .ToList();

            // The empty case returns 0 directly because Max throws on an empty sequence. Example:
            // a 3-pole breaker with devices of 1 and 4 poles returns 4.
            int devicePoles = deviceList.Any() ? deviceList.Max(n => n?.Poles.PolesNumber ?? 0) : 0;

            return Math.Max(poles, devicePoles);
        }

        /// <summary>
        /// Cores must strictly exceed the pole count, so a 3-pole device needs at least 4 cores.
        /// </summary>
        public static bool IsCableCoresCompatible(ICable cable, IElectricalDevice device) =>
            cable == null || cable.Cores > device.Poles.PolesNumber;

        /// <summary>
        /// The device's actual current must not exceed the circuit's reduced permissible cable
        /// current; n is the device being checked.
        /// </summary>
        public static bool IsCableCurrentCompatible(IElectricalCircuit electricalCircuit, ICable cable, IElectricalDevice n) =>
            cable == null || n.ActualCurrent <= electricalCircuit.PowerElectricalCircuit.CurrentCablePermissibleReducing;

        /// <summary>
        /// Takes the cable count from the circuit's devices and defers to the full overload.
        /// </summary>
        public static bool IsCableHasValidCores(IPowerCable powerCable, IElectricalCircuit electricalCircuit, int devicePoles, bool? neutralCore) =>
            IsCableHasValidCores(powerCable, electricalCircuit, electricalCircuit.Devices.CablesCount, devicePoles, neutralCore);

        public static bool IsCableHasValidCores(IPowerCable powerCable, IElectricalCircuit electricalCircuit, int cablesCount, int devicePoles, bool? neutralCore)

        {
            // When the neutral is explicitly absent and the cable has exactly as many cores as the
            // device has poles, the pole count drops by one so the strict greater-than in
            // IsValidCores can pass: 4 cores and 4 poles become 4 > 3.
            var neutralCoreHasValue = neutralCore;
            if (neutralCoreHasValue == false)
                if (powerCable.Cores == devicePoles)
                    devicePoles--;

            PhasesNumber? circuitPhaseNumber = electricalCircuit.PowerElectrical?.PhasesNumber;
            // Child elements are only needed for the two-phase decision, so other phase counts
            // skip enumerating them.
            var circuitChildElements = circuitPhaseNumber == PhasesNumber.Two
                ? electricalCircuit.AllChildElectricalElements.ToList()
                : new List<IElectricalElement>();

            switch (electricalCircuit.PowerElectrical?.PhasesNumber)
            {
                case PhasesNumber.Two:
                    // All is true on an empty list, so a two-phase circuit with no children and no
                    // neutral requires 3 cores.
                    if (neutralCore == false &&
                        circuitChildElements.All(n => n.PowerElectrical.IsTwoPhases))
                        return IsValidCores(powerCable, cablesCount, devicePoles, 3);
                    if (neutralCore == true ||
                        (neutralCore == false && circuitChildElements.Any(n => n.PowerElectrical.IsOnePhase)))
                        return IsValidCores(powerCable, cablesCount, devicePoles, 4);
                    // Reached when the neutral flag is null, or when it is false and the children
                    // are neither all two-phase nor include a one-phase element; either 3 or 4
                    // cores is then accepted.
                    return IsValidCores(powerCable, cablesCount, devicePoles, 3, 4);
                case PhasesNumber.One:
                    return IsValidCores(powerCable, cablesCount, devicePoles, 3);
                // Three-phase needs 4 cores without neutral and 5 with it, and accepts either when
                // the flag is null.
                case PhasesNumber.Three:
                    if (neutralCore == false)
                        return IsValidCores(powerCable, cablesCount, devicePoles, 4);
                    if (neutralCore == true)
                        return IsValidCores(powerCable, cablesCount, devicePoles, 5);
                    return IsValidCores(powerCable, cablesCount, devicePoles, 4, 5);
                // A missing supply or an unlisted phase count rejects the cable.
                default:
                    return false;
            }
        }

        public static bool IsContactorPolesCompatible(IPowerElectrical powerElectrical, IContactor contactor)
        {
            // Each phase count accepts two contact values, and the second is shared with the next
            // phase count; any other phase count falls through to false.
            IAbstractProperty contacts = contactor.Contacts;

            switch (powerElectrical.PhasesNumber)
            {
                case PhasesNumber.One:
                    return contacts.Equals("1NO") ||
                           contacts.Equals("2NO");
                case PhasesNumber.Two:
                    return contacts.Equals("2NO") ||
                           contacts.Equals("3NO");
                case PhasesNumber.Three:
                    return contacts.Equals("3NO") ||
                           contacts.Equals("4NO");
            }

            return false;
        }

        public static bool IsCurrentCompatible(IElectricalDevice device, double estimateCurrent) =>
            device.ActualCurrent >= estimateCurrent;

        /// <summary>
        /// A two-phase supply also accepts devices flagged as two-phase compatible; otherwise the
        /// phase counts must match exactly.
        /// </summary>
        public static bool IsPolesCompatible(IPowerElectrical powerElectrical, IElectricalDevice device) =>
            (powerElectrical.IsTwoPhases && device.IsTwoPhasesCompatible) ||
            powerElectrical.PhasesNumber == device.PhasesNumber;

        /// <summary>
        /// Permissible current is multiplied by the cable count only for multi-core cables.
        /// Example: 70 A, 4 cores and 2 cables give 140, against 100 / 0.8 = 125, so the check
        /// passes.
        /// </summary>
        public static bool IsValidCableCurrent(IElectricalCircuit electricalCircuit, IPowerCable cable, double currentEstimate, int cablesCount) =>
            cable.CurrentPermissible * (cable.Cores == 1 ? 1 : cablesCount) >=
            currentEstimate / electricalCircuit.PowerElectricalCircuit.ReducingFactor;

        public static bool IsValidCores(IPowerCable powerCable, int cablesCount, int devicePoles, params int[] requirementCores)
        {
            // The first clause needs enough conductors for the poles, either in one cable or as
            // that many single-core cables. The second needs the core count, or for single-core
            // cables the number of cables, to be one of the required values. Example: 4
            // single-core cables, 3 poles, required 4 gives 4 > 3 with 4 listed, so the result is
            // true.
            return (powerCable.Cores > devicePoles || powerCable.Cores == 1 && cablesCount > devicePoles) &&
                   (requirementCores.Any(requirementCore => powerCable.Cores == requirementCore) ||
                    powerCable.Cores == 1 && requirementCores.Any(requirementCore => requirementCore == cablesCount));
        }

        public static bool IsValidSwitchDisconnectorType(ISwitchDisconnector switchDisconnector, SwitchDisconnectorType switchDisconnectorType) =>
            switchDisconnector.SwitchDisconnectorType == switchDisconnectorType;
    }
}
