/*
 * Device container for an electrical element that holds one cable and one circuit breaker
 * instance, each next to its device, plus cable descriptors such as count, diameter, type, core
 * section and name.
 */
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums.Devices;
using Newtonsoft.Json;
using System.Windows;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;
using DraneDex.Model.Interfaces.JsonConverters;

namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// Json.NET reads and writes this type through ElectricalDeviceContainerJsonConverter.
    /// </summary>
    [JsonConverter(typeof(ElectricalDeviceContainerJsonConverter))]
    public interface IElectricalDeviceContainer : IDeviceContainer
    {
        /// <summary>
        /// The electrical element this container belongs to.
        /// </summary>
        IElectrical ReferenceElectrical { get; set; }

        ICable Cable { get; }

        /// <summary>
        /// Settable instance; the read-only Cable above is the device side.
        /// </summary>
        IDeviceInstance CableInstance { get; set; }

        ISwitchDisconnector CircuitBreaker { get; }

        ISwitchDisconnectorInstance CircuitBreakerInstance { get; set; }

        /// <summary>
        /// CablesCount is settable, while EstimateCablesCount below is read-only.
        /// </summary>
        int CablesCount { get; set; }

        int EstimateCablesCount { get; }

        double CableDiameter { get; set; }

        string CableType { get; set; }

        string CableCoresSection { get; set; }

        string CableName { get; set; }

        string CircuitBreakerDesignation { get; set; }

        /// <summary>
        /// Creates the cable instance from a cable device; DeleteCable is its counterpart.
        /// </summary>
        void CreateCableInstance(ICable cable);

        /// <summary>
        /// Creates the breaker instance from a switch disconnector; DeleteCircuitBreaker is its
        /// counterpart.
        /// </summary>
        void CreateCircuitBreakerInstance(ISwitchDisconnector circuitBreaker);

        void DeleteCable();

        void DeleteCircuitBreaker();
    }
}
