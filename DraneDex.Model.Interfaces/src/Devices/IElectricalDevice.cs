using DraneDex.Model.Interfaces.Electrical.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// Only members marked JsonProperty are serialized.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public interface IElectricalDevice : IDevice, IEntity
    {
        /// <summary>
        /// Module size of the device.
        /// </summary>
        IDeviceSize DeviceSize { get; }

        /// <summary>
        /// Gets or sets poles.
        /// </summary>
        [JsonProperty("P")]
        IPoles Poles { get; set; }

        /// <summary>
        /// Gets number of phases, poles in and poles out (e.g. 3 phases, 3 polesIn, 4 polesOut).
        /// </summary>
        PhasesNumber PhasesNumber { get; }

        /// <summary>
        /// Gets available polesList.
        /// </summary>
        List<IPoles> PolesList { get; }

        /// <summary>
        /// Places where the device may be mounted.
        /// </summary>
        List<IMountingLocation> MountingLocations { get; }

        /// <summary>
        /// Gets actual current.
        /// </summary>
        double ActualCurrent { get; }

        /// <summary>
        /// Gets or sets breaking capacity.
        /// </summary>
        [JsonProperty("BC")]
        double BreakingCapacity { get; set; }

        /// <summary>
        /// Gets or sets rated current.
        /// </summary>
        double RatedCurrent { get; set; }

        /// <summary>
        /// Gets or sets rated voltage.
        /// </summary>
        [JsonProperty("V")]
        double RatedVoltage { get; set; }

        /// <summary>
        /// These flags tell whether the device fits a circuit with the given number of phases.
        /// </summary>
        bool IsOnePhaseCompatible { get; }

        /// <summary>
        /// Whether the device fits two-phase circuits.
        /// </summary>
        bool IsTwoPhasesCompatible { get; }

        /// <summary>
        /// Whether the device fits three-phase circuits.
        /// </summary>
        bool IsThreePhasesCompatible { get; }
    }
}
