/*
 * A product model the reader can fill from saved data, which holds only its id; the model itself
 * is then looked up by that id. Settable members are plain auto-properties, and the lists start
 * empty, so the model has no devices and no device type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.Model.Interfaces.JsonConverters
{
    [ExcludeFromCodeCoverage]
    public class StubProductModel : IProductModel
    {
        #region Implementation of IEntity

        public int Id { get; set; }
        public string Name { get; set; }

        #endregion

        #region Implementation of IProductModel

        public string Range { get; set; }
        public string ProductClassName { get; set; }
        public int DeviceSubTypeIndex { get; set; }
        public int PlacementWeight { get; set; }
        public int ManufacturerId { get; set; }
        public byte[] Image { get; set; }
        public string Unit { get; }
        public IManufacturer Manufacturer { get; }
        public List<IDevice> Devices { get; } = new List<IDevice>();
        public SortedDictionary<int, IProduct> Products { get; } = new SortedDictionary<int, IProduct>();
        public List<IProductModel> CompatibleProductModels { get; } = new List<IProductModel>();
        public List<IProductModel> CompatibleProductModelsWithThis { get; } = new List<IProductModel>();
        public Type GetDeviceType() => Devices.FirstOrDefault()?.GetType();
        public bool DeviceInheritanceInterface(Type @interface) => GetDeviceType()?.GetInterfaces().Contains(@interface) == true;
        public DeviceSubType DeviceSubType => (DeviceSubType)DeviceSubTypeIndex;

        #endregion
    }
}
