/*
 * A flat JSON form of a spare circuit: breaker instance, additional and auxiliary devices,
 * designations, phase and a balanced-load flag. Each field has a short key and a ShouldSerialize
 * method. Unlike several contracts here, it has no opt-in JsonObject attribute.
 */
using System.Collections.ObjectModel;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical.Enums;
using Newtonsoft.Json;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface ISpareCircuitDto
    {
        /// <summary>
        /// Typed as ISwitchDisconnectorInstance, whose own converter attribute governs how this
        /// value is read and written.
        /// </summary>
        [JsonProperty("CB")] ISwitchDisconnectorInstance CircuitBreakerInstance { get; set; }
        /// <summary>
        /// Newtonsoft calls each ShouldSerialize method before writing its property and omits the
        /// key when it returns false, so loaders have to cope with missing keys.
        /// </summary>
        bool ShouldSerializeCircuitBreakerInstance();
        [JsonProperty("AdD")] ObservableCollection<IDeviceInstance> AdditionalDevices { get; set; }
        bool ShouldSerializeAdditionalDevices();
        [JsonProperty("AuD")] ObservableCollection<IDeviceInstance> AuxiliaryDevices { get; set; }
        bool ShouldSerializeAuxiliaryDevices();
        [JsonProperty("D")] string CircuitDesignation { get; set; }
        bool ShouldSerializeCircuitDesignation();
        [JsonProperty("CBD")] string CircuitBreakerDesignation { get; set; }
        bool ShouldSerializeCircuitBreakerDesignation();
        [JsonProperty("Ph")] Phase Phase { get; set; }
        bool ShouldSerializePhase();
        [JsonProperty("B")] bool IsBalancedLoad { get; set; }
        bool ShouldSerializeIsBalancedLoad();
    }
}
