/*
 * Holds the spare circuit's breaker, devices, designations, phase and balanced-load flag, filled
 * by Create and written as JSON by the controller. Each ShouldSerialize method follows the
 * Json.NET convention, so a null, empty or default value is left out of the JSON and reads back as
 * null or the type's default.
 */
using System.Collections.ObjectModel;
using System.Linq;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.RevitManagers.Electrical
{
    /// <summary>
    /// The user parameters of a spare circuit that Revit does not hold, as stored in the setting table.
    /// </summary>
    public class SpareCircuitDto : ISpareCircuitDto
    {
        public ISwitchDisconnectorInstance CircuitBreakerInstance { get; set; }
        public bool ShouldSerializeCircuitBreakerInstance() => CircuitBreakerInstance != null;
        public ObservableCollection<IDeviceInstance> AdditionalDevices { get; set; }
        /// <summary>
        /// A null or empty list is not written, so it reads back as null rather than an empty
        /// collection.
        /// </summary>
        public bool ShouldSerializeAdditionalDevices() => AdditionalDevices?.Any() ?? false;
        public ObservableCollection<IDeviceInstance> AuxiliaryDevices { get; set; }
        public bool ShouldSerializeAuxiliaryDevices() => AuxiliaryDevices?.Any() ?? false;
        public string CircuitDesignation { get; set; }
        public bool ShouldSerializeCircuitDesignation() => !string.IsNullOrEmpty(CircuitDesignation);
        public string CircuitBreakerDesignation { get; set; }
        public bool ShouldSerializeCircuitBreakerDesignation() => !string.IsNullOrEmpty(CircuitBreakerDesignation);
        public Phase Phase { get; set; }
        /// <summary>
        /// Phase at its enum default is not written and reads back as that same default.
        /// </summary>
        public bool ShouldSerializePhase() => Phase != default;
        public bool IsBalancedLoad { get; set; }
        /// <summary>
        /// Only true is written; a missing value reads back as false.
        /// </summary>
        public bool ShouldSerializeIsBalancedLoad() => IsBalancedLoad;

        /// <summary>
        /// IsBalancedLoad is false when the circuit has no three-phase data.
        /// </summary>
        public static SpareCircuitDto Create(IElectricalCircuit electricalCircuit) => new SpareCircuitDto
        {
            CircuitBreakerInstance = electricalCircuit.Devices.CircuitBreakerInstance,
            AdditionalDevices = electricalCircuit.Devices.AdditionalDevices,
            AuxiliaryDevices = electricalCircuit.Devices.AuxiliaryDevices,
            CircuitDesignation = electricalCircuit.CircuitDesignation,
            CircuitBreakerDesignation = electricalCircuit.Devices.CircuitBreakerDesignation,
            Phase = electricalCircuit.PowerElectrical.Phase,
            IsBalancedLoad = electricalCircuit.PowerElectrical.ThreePhases?.IsBalancedLoad ?? false
        };
    }
}
