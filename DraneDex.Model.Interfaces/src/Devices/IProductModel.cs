/*
 * Product model contract grouping range, class name, subtype, placement weight, manufacturer and
 * image with its devices, its products keyed by integer, and compatible models.
 */
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.Model.Interfaces.JsonConverters;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// Json.NET reads and writes this type through ProductModelJsonConverter.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn), JsonConverter(typeof(ProductModelJsonConverter))]
    public interface IProductModel : IEntity
    {
        string Range { get; set; }
        string ProductClassName { get; set; }
        int DeviceSubTypeIndex { get; set; }
        int PlacementWeight { get; set; }
        int ManufacturerId { get; set; }
        byte[] Image { get; set; }
        string Unit { get; }
        IManufacturer Manufacturer { get; }
        List<IDevice> Devices { get; }
        /// <summary>
        /// SortedDictionary keeps products in ascending key order.
        /// </summary>
        SortedDictionary<int, IProduct> Products { get; }
        List<IProductModel> CompatibleProductModels { get; }
        /// <summary>
        /// The second list sits beside CompatibleProductModels and is kept apart from it.
        /// </summary>
        List<IProductModel> CompatibleProductModelsWithThis { get; }

        /// <summary>
        /// Returns a runtime Type for the model's device.
        /// </summary>
        Type GetDeviceType();
        /// <summary>
        /// The @ prefix lets the C# keyword interface serve as a parameter name.
        /// </summary>
        bool DeviceInheritanceInterface(Type @interface);
        DeviceSubType DeviceSubType { get; }
    }
}
