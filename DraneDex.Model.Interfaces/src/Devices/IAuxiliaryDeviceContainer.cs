/*
 * Contract for objects that carry a collection of auxiliary device instances, added one at a time
 * through AddAuxiliaryDevice.
 */
using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// OptIn serialization writes only AuxiliaryDevices, under the key "AuD".
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public interface IAuxiliaryDeviceContainer
    {
        /// <summary>
        /// Gets auxiliary devices.
        /// </summary>
        [JsonProperty("AuD")]
        ObservableCollection<IDeviceInstance> AuxiliaryDevices { get; }
        /// <summary>
        /// Json.NET calls this method to decide whether AuxiliaryDevices is written.
        /// </summary>
        bool ShouldSerializeAuxiliaryDevices();

        void AddAuxiliaryDevice(IDeviceInstance deviceInstance);
    }
}
