/*
 * Builds display text and type codes for electrical devices in diagrams, and decides whether a
 * circuit breaker switches the neutral. Each method takes the device and switches on its concrete
 * type or interface. The first matching case wins, so the specific breaker kinds come first and
 * the general AbstractElectricalDevice or IElectricalDevice case comes last. Units come from the
 * shared Units resource, and the text is built from the device's own properties. Nothing is stored
 * between calls.
 */
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Elements.Devices.ConcreteDevices.AdditionalPowerDevices;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.Resources.Common;

namespace DraneDex.Model.Elements.Devices
{
    /// <summary>
    ///     Helper class for devices
    /// </summary>
    public static class DeviceHelper
    {
        /// <summary>
        ///     Gets the switch neutral of a circuit breaker
        /// </summary>
        /// <param name="phasesNumber">The phases number of a circuit breaker</param>
        /// <param name="circuitBreaker">The circuit breaker</param>
        /// <returns>True if the circuit breaker has switch neutral</returns>
        public static bool GetSwitchNeutral(this PhasesNumber phasesNumber, AbstractElectricalDevice circuitBreaker)
        {
            // With no breaker there are no poles to inspect, so the answer is false rather than a
            // null dereference.
            if (circuitBreaker == null)
                return false;

            // A breaker switches the neutral when it has one pole more than the circuit has
            // phases. The second figure in the code is the number of protected poles.
            switch (phasesNumber)
            {
                case PhasesNumber.One:
                    // Example: a single-phase circuit with a "2P1d" or "2P2d" breaker returns
                    // true, while a "1P1d" breaker returns false.
                    return circuitBreaker.Poles.Equals("2P1d") || circuitBreaker.Poles.Equals("2P2d");

                case PhasesNumber.Two:
                    return circuitBreaker.Poles.Equals("3P2d") || circuitBreaker.Poles.Equals("3P3d");

                case PhasesNumber.Three:
                    return circuitBreaker.Poles.Equals("4P3d") || circuitBreaker.Poles.Equals("4P4d");
            }

            // Any other PhasesNumber value reaches this line and gets false.
            return false;
        }

        /// <summary>
        ///     Gets all the description for the power diagram view
        /// </summary>
        /// <param name="device">The device</param>
        /// <returns>The full description of a device for a diagram view</returns>
        public static string GetDescriptionForDiagramView(this IDevice device)
        {
            // A null device or a device type with no case below gets this empty string.
            string unknownDescription = string.Empty;

            // Case order matters. A device matching more than one case gets only the first case's
            // text. The compiler also rejects a case that an earlier, broader case already covers,
            // so AbstractElectricalDevice must stay last.
            switch (device)
            {
                case ResidualCurrentBreakerOvercurrentProtection residualCurrentBreakerOvercurrentProtection:
                    // Breaking capacity is divided by 1000 and shown in kA, and leakage current is
                    // multiplied by 1000 and shown in mA. Example: 0.03 prints as 30 mA. The curve
                    // and the rated current are printed with no space between them.
                    return $"{residualCurrentBreakerOvercurrentProtection.Poles.Value} " +
                           $"{residualCurrentBreakerOvercurrentProtection.Curve}{residualCurrentBreakerOvercurrentProtection.RatedCurrent}\n" +
                           $"Icn = {residualCurrentBreakerOvercurrentProtection.BreakingCapacity / 1000} {Units.kA}\n" +
                           $"Is = {residualCurrentBreakerOvercurrentProtection.LeakageCurrent * 1000} {Units.mA} {residualCurrentBreakerOvercurrentProtection.EarthLeakageProtectionClass}";

                case ResidualCurrentCircuitBreaker residualCurrentCircuitBreaker:
                    return $"{residualCurrentCircuitBreaker.Poles.Value} {residualCurrentCircuitBreaker.RatedCurrent} {Units.A}\n" +
                           $"Is = {residualCurrentCircuitBreaker.LeakageCurrent * 1000} {Units.mA}\n" +
                           $"{residualCurrentCircuitBreaker.EarthLeakageProtectionClass}";

                case CurveCircuitBreaker curveCircuitBreaker:
                    return $"{curveCircuitBreaker.Poles.Value} " +
                           $"{curveCircuitBreaker.Curve}{curveCircuitBreaker.RatedCurrent}\n" +
                           $"Icn = {curveCircuitBreaker.BreakingCapacity / 1000} {Units.kA}";

                case TripUnitCircuitBreaker tripUnitCircuitBreaker:
                    return $"{tripUnitCircuitBreaker.Poles.Value}" +
                           $"/{tripUnitCircuitBreaker.PolesProtected}\n" +
                           $"{tripUnitCircuitBreaker.TripUnitType}\n" +
                           $"{tripUnitCircuitBreaker.TripUnitRating} {Units.A}, Icn = {tripUnitCircuitBreaker.BreakingCapacity / 1000} {Units.kA}";

                case SwitchDisconnector switchDisconnector:
                    return $"{switchDisconnector.Poles.Value}\n" +
                           $"{switchDisconnector.ActualCurrent} {Units.A}";

                case Contactor powerContactor:
                    return $"{powerContactor.DbContacts}, {powerContactor.RatedCurrent} {Units.A}\n" +
                           $"{powerContactor.VoltageControl} {Units.V}";

                case EnergyMeter energyMeter:
                    return $"{energyMeter.ActualCurrent} {Units.A}\n" +
                           $"{energyMeter.AccuracyClass}";

                // Fallback for any other electrical device: only the poles and the actual current
                // are shown.
                case AbstractElectricalDevice electricalDevice:
                    return $"{electricalDevice.Poles.Value}\n" +
                           $"{electricalDevice.ActualCurrent} {Units.A}";

                default:
                    return unknownDescription;
            }
        }

        /// <summary>
        ///     Gets all the description for the power diagram
        /// </summary>
        /// <param name="device">The device</param>
        /// <returns>The full description of a device for a power diagram</returns>
        public static string GetDescriptionForDiagram(this IDevice device)
        {
            // The title line is the product type. The null-conditional lets a null device reach
            // the default case and return empty, instead of failing here.
            var title = device?.Product.Type;
            // Unlike the view text, this version puts the title first and writes units without a
            // space. It also has no EnergyMeter case, so an energy meter gets the generic
            // electrical-device text if it matches that case, or an empty string otherwise.
            switch (device)
            {
                case ResidualCurrentBreakerOvercurrentProtection residualCurrentBreakerOvercurrentProtection:
                    return $"{title}\n" + $"{residualCurrentBreakerOvercurrentProtection.Poles.Value} " +
                           $"{residualCurrentBreakerOvercurrentProtection.Curve}{residualCurrentBreakerOvercurrentProtection.RatedCurrent}\n" +
                           $"Icn={residualCurrentBreakerOvercurrentProtection.BreakingCapacity / 1000}{Units.kA}\n" +
                           $"{residualCurrentBreakerOvercurrentProtection.LeakageCurrent * 1000}{Units.mA} " +
                           $"{residualCurrentBreakerOvercurrentProtection.EarthLeakageProtectionClass}";

                case ResidualCurrentCircuitBreaker residualCurrentCircuitBreaker:
                    return $"{title}\n" + $"{residualCurrentCircuitBreaker.Poles.Value} " +
                           $"{residualCurrentCircuitBreaker.RatedCurrent}{Units.A}\n" +
                           $"{residualCurrentCircuitBreaker.LeakageCurrent * 1000}{Units.mA} " +
                           $"{residualCurrentCircuitBreaker.EarthLeakageProtectionClass}";

                case CurveCircuitBreaker curveCircuitBreaker:
                    return $"{title}\n" + $"{curveCircuitBreaker.Poles.Value} " +
                           $"{curveCircuitBreaker.Curve}{curveCircuitBreaker.RatedCurrent}\n" +
                           $"Icn={curveCircuitBreaker.BreakingCapacity / 1000}{Units.kA}";

                case TripUnitCircuitBreaker tripUnitCircuitBreaker:
                    return $"{title}\n" + $"{tripUnitCircuitBreaker.Poles.Value}" +
                           $"/{tripUnitCircuitBreaker.PolesProtected}\n" +
                           $"{tripUnitCircuitBreaker.TripUnit.ModelAsString}\n" +
                           $"{tripUnitCircuitBreaker.TripUnitRating}{Units.A}, Icn={tripUnitCircuitBreaker.BreakingCapacity / 1000}{Units.kA}";

                case SwitchDisconnector switchDisconnector:
                    return $"{title}\n" + $"{switchDisconnector.Poles.Value}\n" +
                           $"{switchDisconnector.ActualCurrent}{Units.A}";

                case Contactor powerContactor:
                    return $"{title}\n" +
                           $"{powerContactor.DbContacts}, {powerContactor.RatedCurrent}{Units.A}\n" +
                           $"{powerContactor.VoltageControl}{Units.V}";

                // Generic text for any electrical device not matched by an earlier case.
                case AbstractElectricalDevice electricalDevice:
                    return $"{title}\n" + $"{electricalDevice.Poles.Value}\n" +
                           $"{electricalDevice.ActualCurrent}{Units.A}";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        ///     Gets the device type of a device
        /// </summary>
        /// <param name="device">The device</param>
        /// <returns>The device type</returns>
        public static int GetDeviceTypeIndex(this IDevice device)
        {
            // The returned int is the DeviceType enum value cast to int, so callers compare it
            // against DeviceType values.
            switch (device)
            {
                case ResidualCurrentBreakerOvercurrentProtection _:
                    return (int) DeviceType.ResidualCircuitBreakerWithOvercurrentProtection;

                case ResidualCurrentCircuitBreaker _:
                    return (int) DeviceType.ResidualCurrentCircuitBreaker;

                // Curve and trip-unit breakers share the same CircuitBreaker code, so the code
                // alone cannot tell them apart.
                case CurveCircuitBreaker _:
                    return (int) DeviceType.CircuitBreaker;

                case TripUnitCircuitBreaker _:
                    return (int) DeviceType.CircuitBreaker;

                case SwitchDisconnector _:
                    return (int) DeviceType.SwitchDisconnector;

                case Contactor _:
                    return (int) DeviceType.Contactor;

                // Generic electrical devices and unknown or null devices both get
                // default(DeviceType), which is 0 once cast.
                case AbstractElectricalDevice _:
                    return (int) default(DeviceType);

                default:
                    return (int) default(DeviceType);
            }
        }

        /// <summary>
        ///     Gets the current and the additional inforamtion of a device.
        /// </summary>
        /// <param name="device">The device</param>
        /// <returns>The short description of a device for a power diagram</returns>
        public static string GetShortDescription(IDevice device)
        {
            // This method is not an extension method and matches on interfaces rather than
            // concrete classes.
            switch (device)
            {
                case ICurrentTransformer currentTransformer:
                    // Primary and secondary current are joined with a slash. Example: 100 and 5
                    // print as "100/5 A".
                    return $"{currentTransformer.ActualCurrent}/{currentTransformer.SecondaryCurrent} {Units.A}";

                case IEnergyMeter energyMeter:
                    return $"{energyMeter.ActualCurrent} {Units.A} {energyMeter.AccuracyClass}";

                // Auxiliary devices get no text. Because this case sits before IElectricalDevice,
                // an auxiliary device that also implements IElectricalDevice still gets an empty
                // string.
                case IAuxiliaryDevice _:
                    return string.Empty;

                case IElectricalDevice electricalDevice:
                    return $"{electricalDevice.Poles.Value} {electricalDevice.ActualCurrent} {Units.A}";

                default:
                    return string.Empty;
            }
        }
    }
}
