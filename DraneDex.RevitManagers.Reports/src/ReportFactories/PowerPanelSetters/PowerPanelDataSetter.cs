/*
 * Fills the parameters of a Revit family instance that stands for one circuit row on a power panel
 * schedule. The values cover cable data, protective and additional devices, designation, currents,
 * loads, short-circuit values, phase, neutral and a symbol image index. SetParameters stores the
 * instance, the circuit and its device and power parts in static fields. Space circuits get only
 * placeholder values. Other circuits first go through PanelDataSetter and then through a fixed
 * series of setters that read those fields. A finally block clears the fields. Most setters catch
 * and log their own exceptions, so a failure in one leaves the later ones running.
 */
using Autodesk.Revit.DB;
using DraneDex.Helpers.Common.Math;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Resources.Common.Families;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.RevitManagers.Reports.Helpers;
using System;
using System.Globalization;
using System.Linq;
using Logger = DraneDex.ServicePrograms.Logger;

namespace DraneDex.RevitManagers.Reports.ReportFactories.PowerPanelSetters
{
    public static class PowerPanelDataSetter
    {
        private static FamilyInstance _dataInstance;
        private static IElectricalCircuit _electricalCircuit;
        private static IPowerElectrical _circuitPower;
        private static IElectricalDeviceContainer _circuitDevices;

        /// <summary>
        /// The private setters depend on the fields set here, so they are valid only during this
        /// call, and calls must not overlap. Reset runs in the finally block whether the method
        /// returns early, finishes or throws.
        /// </summary>
        public static void SetParameters(FamilyInstance dataInstance, IElectricalCircuit powerCircuit)
        {
            try
            {
                _dataInstance = dataInstance;
                _electricalCircuit = powerCircuit;
                _circuitDevices = powerCircuit.Devices;
                _circuitPower = powerCircuit.PowerElectrical;

                // A space circuit marks the row as RoomFlat and zeroes the Device2 and Device3
                // type indexes. It returns before any cable, device or power values are written.
                if (_electricalCircuit.CircuitType == CircuitType.Space)
                {
                    SetSpaceParameters();
                    return;
                }

                // This writes the cable type, section, lengths and mounting first. It uses its own
                // static state, which it clears before the setters below run.
                PanelDataSetter.SetParameters(dataInstance, powerCircuit);

                SetAdditionalDevices();
                SetCircuitBreaker();
                SetCircuitDesignation();
                SetCurrents();
                SetDescription();
                SetImage();
                SetLoads();
                SetParameters();
                SetPhase();
                SetNeutral();
            }
            finally { Reset(); }
        }
        private static void Reset()
        {
            _dataInstance = null;
            _electricalCircuit = null;
            _circuitDevices = null;
            _circuitPower = null;
        }
        /// <summary>
        /// This has no try/catch, so an exception here reaches the caller, with Reset still run by
        /// the finally block.
        /// </summary>
        private static void SetSpaceParameters()
        {
            _dataInstance.SetParameter(ParametersAnnotation.Space, (int)DeviceSpaceEnum.RoomFlat);
            _dataInstance.SetParameter(ParametersAnnotation.Device2_TypeIndex, 0);
            _dataInstance.SetParameter(ParametersAnnotation.Device3_TypeIndex, 0);
        }
        /// <summary>
        /// One try block covers both devices, so an exception while writing Device2 also skips
        /// Device3.
        /// </summary>
        private static void SetAdditionalDevices()
        {
            try
            {
                SetAdditionalDevice2();
                SetAdditionalDevice3();
            }
            catch (Exception e)
            {
                Logger.Logger.Error(e);
            }
        }
        private static void SetAdditionalDevice2()
        {
            // Device2 takes the first additional device. It writes the type index, the diagram
            // description, a 1/0 flag for whether the device switches the neutral at this phase
            // count, and the product types of its auxiliary devices, one per line.
            if (!_circuitDevices.AdditionalDevices.Any()) return;
            var additionalDevice = _circuitDevices.AdditionalDevices[0];
            _dataInstance.SetParameter(ParametersAnnotation.Device2_TypeIndex, additionalDevice.Device.GetDeviceTypeIndex());
            _dataInstance.SetParameter(ParametersAnnotation.Device2, additionalDevice.Device.GetDescriptionForDiagram());
            _dataInstance.SetParameter(ParametersAnnotation.Device2_BreakNeutral, _circuitPower.PhasesNumber.GetSwitchNeutral(additionalDevice.Device as AbstractElectricalDevice) ? 1 : 0);
            _dataInstance.SetParameter(ParametersAnnotation.Device2_AuxDevices, string.Join("\n", additionalDevice.AuxiliaryDevices.Select(n => n.Device.Product.Type)));
        }
        private static void SetAdditionalDevice3()
        {
            // Device3 takes the second additional device, so it needs at least two. Any further
            // devices are not written.
            if (_circuitDevices.AdditionalDevices.Count < 2) return;
            var additionalDevice = _circuitDevices.AdditionalDevices[1];
            _dataInstance.SetParameter(ParametersAnnotation.Device3_TypeIndex, additionalDevice.Device.GetDeviceTypeIndex());
            _dataInstance.SetParameter(ParametersAnnotation.Device3, additionalDevice.Device.GetDescriptionForDiagram());
            _dataInstance.SetParameter(ParametersAnnotation.Device3_BreakNeutral, _circuitPower.PhasesNumber.GetSwitchNeutral(additionalDevice.Device as AbstractElectricalDevice) ? 1 : 0);
            _dataInstance.SetParameter(ParametersAnnotation.Device3_AuxDevices, string.Join("\n", additionalDevice.AuxiliaryDevices.Select(n => n.Device.Product.Type)));
        }
        private static void SetCircuitBreaker()
        {
            try
            {
                // The pattern match fails both on null and on breakers that are not
                // SwitchDisconnector. In either case the Device1 parameters are left unchanged.
                if (!(_circuitDevices.CircuitBreaker is SwitchDisconnector circuitBreaker))
                    return;

                SetRelevantCircuitBreaker(circuitBreaker);
            }
            catch (Exception e)
            {
                Logger.Logger.Error(e);
            }
        }
        private static void SetRelevantCircuitBreaker(SwitchDisconnector circuitBreaker)
        {
            _dataInstance.SetParameter(ParametersAnnotation.Device1_Designation,
                _circuitDevices.CircuitBreakerDesignation);
            _dataInstance.SetParameter(ParametersAnnotation.Device1_TypeIndex,
                circuitBreaker.GetDeviceTypeIndex());
            _dataInstance.SetParameter(ParametersAnnotation.Device1,
                circuitBreaker.GetDescriptionForDiagram());
            _dataInstance.SetParameter(ParametersAnnotation.Device1_BreakNeutral,
                _circuitPower.PhasesNumber.GetSwitchNeutral(circuitBreaker) ? 1 : 0);

            var circuitBreakerInstance = _circuitDevices.CircuitBreakerInstance;

            // The list holds the product types of the breaker instance's additional devices
            // followed by its auxiliary devices, joined by line breaks. When there is no breaker
            // instance, the fallback empty list gives an empty string.
            _dataInstance.SetParameter(ParametersAnnotation.Device1_AuxDevices,
                string.Join("\n",
                    circuitBreakerInstance?.AdditionalDevices.Concat(circuitBreakerInstance.AuxiliaryDevices)
                        .Select(n => n.Device.Product.Type) ?? new System.Collections.Generic.List<string>()));
        }
        /// <summary>
        /// Writes the breaker to the CircuitBreakerDesignation, CircuitBreakerType,
        /// ResidualCurrentCircuitBreaker and SwitchNeutral parameters instead of the Device1 set.
        /// The residual-current flag is 1 only when the breaker implements
        /// IResidualCurrentCircuitBreaker.
        /// </summary>
        private static void SetCircuiBreaker_1_0(SwitchDisconnector circuitBreaker)
        {
            _dataInstance.SetParameter(ParametersAnnotation.CircuitBreakerDesignation,
                _circuitDevices.CircuitBreakerDesignation);
            _dataInstance.SetParameter(ParametersAnnotation.CircuitBreakerType,
                circuitBreaker.GetDescriptionForDiagramView());
            _dataInstance.SetParameter(ParametersAnnotation.ResidualCurrentCircuitBreaker,
                circuitBreaker is IResidualCurrentCircuitBreaker ? 1 : 0);
            _dataInstance.SetParameter(ParametersAnnotation.SwitchNeutral,
                _circuitPower.PhasesNumber.GetSwitchNeutral(circuitBreaker) ? 1 : 0);
        }
        private static void SetCircuitDesignation()
        {
            try
            {
                // Falls back to CircuitNumber when CircuitDesignation is null or empty.
                var designation = string.IsNullOrEmpty(_electricalCircuit.CircuitDesignation)
                    ? _electricalCircuit.CircuitNumber
                    : _electricalCircuit.CircuitDesignation;
                _dataInstance.SetParameter(ParametersAnnotation.Designation, designation);
            }
            catch (Exception e)
            {
                Logger.Logger.Error(e);
            }
        }
        private static void SetCurrents()
        {
            try
            {
                // The current goes through the helper Round(3) and then Math.Round to two
                // decimals. Zero or negative results are written as an empty string.
                var current = Math.Round(_circuitPower.EstimateCurrent.Round(3), 2);
                var currentAsString = (current > 0.0) ? current.ToString(CultureInfo.InvariantCulture) : string.Empty;

                _dataInstance.SetParameter(ParametersAnnotation.CurrentEstimate, currentAsString);
            }
            catch (Exception e)
            {
                Logger.Logger.Error(e);
            }
        }
        /// <summary>
        /// Unlike most setters this has no try/catch. An exception here skips SetImage and every
        /// later step, and reaches the caller after Reset.
        /// </summary>
        private static void SetDescription()
        {
            var loadName = _electricalCircuit.LoadName;
            var description = _electricalCircuit.SchemeNotes;
            var roomNumbers = _electricalCircuit.RoomsAsString;
            // The room text is empty when there are no room numbers. Otherwise it is Dictionary.rm
            // followed by a space and the numbers.
            var roomsDescription = !string.IsNullOrEmpty(roomNumbers) ? $"{Dictionary.rm} " + roomNumbers : string.Empty;

            _dataInstance.SetParameter(ParametersAnnotation.LoadName, loadName);
            _dataInstance.SetParameter(ParametersAnnotation.Description, description);
            _dataInstance.SetParameter(ParametersAnnotation.Rooms, roomsDescription);
        }
        private static void SetImage()
        {
            try
            {
                // Picks the category that occurs most often among the circuit's elements. Because
                // the comparison uses "<=", a tie keeps the category met first in the enumeration.
                // For example, 3 lighting devices followed by 3 breaker devices select the
                // lighting category. With no elements the AdministrativeDevice default stays.
                var categories = _electricalCircuit.ElectricalElements.Select(n => n.SytaDorBuiltInCategory).Distinct();
                var maxValue = SytaDorBuiltInCategory.AdministrativeDevice;
                var maxValueNumber = 0;
                foreach (var category in categories)
                {
                    var number = _electricalCircuit.ElectricalElements.Count(n => n.SytaDorBuiltInCategory == category);
                    if (number <= maxValueNumber) continue;

                    maxValueNumber = number;
                    maxValue = category;
                }

                var imageIndex = 0;
                // Several categories share an index: 1 for breaker, lighting, signalling and
                // additional kinds, 2 for the three bus kinds, and 5 for both sensor kinds.
                switch (maxValue)
                {
                    case SytaDorBuiltInCategory.AdministrativeDevice:
                        imageIndex = 0;
                        break;
                    case SytaDorBuiltInCategory.NeutralBusDevice:
                        imageIndex = 2;
                        break;
                    case SytaDorBuiltInCategory.ProtectiveGroundBusDevice:
                        imageIndex = 2;
                        break;
                    case SytaDorBuiltInCategory.FunctionalGroundBusDevice:
                        imageIndex = 2;
                        break;
                    case SytaDorBuiltInCategory.CircuitBreakerDevice:
                        imageIndex = 1;
                        break;
                    case SytaDorBuiltInCategory.IndividualLightingDevice:
                        imageIndex = 1;
                        break;
                    case SytaDorBuiltInCategory.MainProtectiveDevice:
                        imageIndex = 6;
                        break;
                    case SytaDorBuiltInCategory.CircuitBreakerSignaller:
                        imageIndex = 1;
                        break;
                    case SytaDorBuiltInCategory.WirelessSensorDevice:
                        imageIndex = 5;
                        break;
                    case SytaDorBuiltInCategory.WiredSensingDevice:
                        imageIndex = 5;
                        break;
                    case SytaDorBuiltInCategory.AuxiliaryDevice:
                        imageIndex = 8;
                        break;
                    case SytaDorBuiltInCategory.AdditionalDevice:
                        imageIndex = 1;
                        break;
                    case SytaDorBuiltInCategory.CircuitBreakerAdditionalDevice:
                        imageIndex = 1;
                        break;
                    case SytaDorBuiltInCategory.AdditionalSignallingDevice:
                        imageIndex = 1;
                        break;
                    default:
                        // A category not listed here throws. The catch below logs it, and
                        // ImageIndex is not written.
                        throw new ArgumentOutOfRangeException();
                }

                _dataInstance.SetParameter(ParametersAnnotation.ImageIndex, imageIndex);
            }
            catch (Exception e)
            {
                Logger.Logger.Error(e);
            }
        }
        private static void SetLoads()
        {
            try
            {
                // The loads are divided by 1000, passed through the helper Round(4) and then
                // rounded to three decimals. Non-positive results become an empty string.
                var trueLoad = Math.Round((_circuitPower.TrueLoad / 1000).Round(4), 3);
                var trueLoadEstimate = Math.Round((_circuitPower.EstimateTrueLoad / 1000).Round(4), 3);
                var trueLoadString = (trueLoad > 0.0) ? trueLoad.ToString(CultureInfo.InvariantCulture) : string.Empty;
                var trueLoadEstimateString = (trueLoadEstimate > 0.0) ? trueLoadEstimate.ToString(CultureInfo.InvariantCulture) : string.Empty;

                _dataInstance.SetParameter(ParametersAnnotation.LoadTrue, trueLoadString);
                _dataInstance.SetParameter(ParametersAnnotation.LoadTrueEstimate, trueLoadEstimateString);
            }
            catch (Exception e)
            {
                Logger.Logger.Error(e);
            }
        }
        private static void SetParameters()
        {
            try
            {
                var currentShort1ph = Math.Round(_circuitPower.ShortCurrent1.Round(3), 2);
                var currentShort3ph = Math.Round(_circuitPower.ShortCurrent3.Round(3), 2);
                var currentShortShock = Math.Round(_circuitPower.ShockShortCurrent3.Round(3), 2);
                var current1phString = (currentShort1ph > 0.0) ? currentShort1ph.ToString(CultureInfo.InvariantCulture) : string.Empty;
                var current3phString = (currentShort3ph > 0.0) ? currentShort3ph.ToString(CultureInfo.InvariantCulture) : string.Empty;
                var currentShockString = (currentShortShock > 0.0) ? currentShortShock.ToString(CultureInfo.InvariantCulture) : string.Empty;
                // The sign test uses the numeric VoltageDrop, but the written text is the
                // preformatted VoltageDropAsString.
                var voltageDrop = (_circuitPower.VoltageDrop > 0.0) ? _circuitPower.VoltageDropAsString : string.Empty;

                // CurrentShort and CurrentShort1ph both receive the single-phase short-circuit
                // value.
                _dataInstance.SetParameter(ParametersAnnotation.CurrentShort, current1phString);
                _dataInstance.SetParameter(ParametersAnnotation.CurrentShort1ph, current1phString);
                _dataInstance.SetParameter(ParametersAnnotation.CurrentShort3ph, current3phString);
                _dataInstance.SetParameter(ParametersAnnotation.CurrentShort3phShock, currentShockString);
                _dataInstance.SetParameter(ParametersAnnotation.VoltageDrop, voltageDrop);
            }
            catch (Exception e)
            {
                Logger.Logger.Error(e);
            }
        }
        private static void SetPhase()
        {
            try
            {
                SetRelevantPhase();
            }
            catch (Exception e)
            {
                Logger.Logger.Error(e);
            }
        }
        private static void SetRelevantPhase()
        {
            // ThreePhase is 1 only for Phase.L123. Phase stores the enum's integer value.
            _dataInstance.SetParameter(ParametersAnnotation.ThreePhase, _circuitPower.Phase == Phase.L123 ? 1 : 0);
            _dataInstance.SetParameter(ParametersAnnotation.Phase, (int)_circuitPower.Phase);
        }
        /// <summary>
        /// Writes the phase enum's name as text to the Phases parameter. This differs from
        /// SetRelevantPhase, which writes flags and integer values.
        /// </summary>
        private static void SetPhase_1_0()
        {
            _dataInstance.SetParameter(ParametersAnnotation.Phases, _circuitPower.Phase.ToString());
        }
        private static void SetNeutral()
        {
            try
            {
                // The lifted comparison makes the flag 1 for every core count other than 4, and
                // also when there is no cable. For example, 4 cores give 0, while 3 cores, 5 cores
                // or a null cable give 1.
                _dataInstance.SetParameter(ParametersAnnotation.NeutralWire,
                    _circuitDevices.Cable?.Cores != 4 ? 1 : 0);
            }
            catch (Exception e)
            {
                Logger.Logger.Error(e);
            }
        }
    }
}
