/*
 * Contract for one placed device: it ties an IDevice to its product and product model, an owner
 * element and a mounting location, and holds its own additional and auxiliary devices. Child
 * instances can be added as lists or inserted at an index.
 */
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.JsonConverters;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;

namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// With a JsonConverter attribute on the type, Json.NET uses DeviceInstanceJsonConverter to
    /// read and write it, so the JsonProperty keys below count only as far as that converter
    /// honours them.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn), JsonConverter(typeof(DeviceInstanceJsonConverter))]
    public interface IDeviceInstance : IElement, INotifyPropertyChanged, IAdditionalDeviceContainer, IAuxiliaryDeviceContainer
    {
        IDevice Device { get; }

        /// <summary>
        /// Key "P"; whether it is written is decided by ShouldSerializeProduct.
        /// </summary>
        [JsonProperty("P")]
        IProduct Product { get; }

        /// <summary>
        /// Key "PM"; whether it is written is decided by ShouldSerializeProductModel.
        /// </summary>
        [JsonProperty("PM")]
        IProductModel ProductModel { get; }
        bool ShouldSerializeProduct();
        bool ShouldSerializeProductModel();
        /// <summary>
        /// The element that holds this instance, which DeleteFromOwner removes it from.
        /// </summary>
        IElement Owner { get; set; }

        IMountingLocation MountingLocation { get; set; }
        string GetIdsDeviceAsString();
        void AddAdditionalDevices(IList<IDeviceInstance> deviceInstances);

        void AddAuxiliaryDevices(IList<IDeviceInstance> deviceInstances);

        void DeleteFromOwner();

        /// <summary>
        /// Inserts an additional device at the given index rather than appending it.
        /// </summary>
        void InsertAdditionalDevice(int newIndex, IDeviceInstance newDeviceInstance);

        void InsertAuxiliaryDevice(int index, IDeviceInstance deviceInstance);
    }
}
