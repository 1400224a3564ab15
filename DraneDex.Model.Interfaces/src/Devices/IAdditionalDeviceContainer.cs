/*
 * Contract for objects that carry a collection of additional device instances, added one at a time
 * through AddAdditionalDevice.
 */
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// With OptIn, Json.NET writes only members marked JsonProperty, so only AdditionalDevices is
    /// written, under the short key "AdD".
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public interface IAdditionalDeviceContainer
    {
        /// <summary>
        /// Gets aditional devices.
        /// </summary>
        [JsonProperty("AdD")]
        ObservableCollection<IDeviceInstance> AdditionalDevices { get; }

        /// <summary>
        /// By Json.NET convention, ShouldSerialize plus a property name is called on the object to
        /// decide whether that property is written.
        /// </summary>
        bool ShouldSerializeAdditionalDevices();

        void AddAdditionalDevice(IDeviceInstance deviceInstance);
    }
}
