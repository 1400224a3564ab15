/*
 * Describes a device size as a number of modules of one module type. The type is stored as an
 * integer index and read back through a ModuleType cast. The factories fix common sizes, and every
 * factory except Mm9 uses one module.
 */
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.Model.Elements.Devices
{
    public class DeviceSize: IDeviceSize
    {
        public int Id { get; set; }
        public int ModuleTypeIndex { get; set; }
        public int NumberModules { get; set; }
        /// <summary>
        /// The cast is unchecked, so an index outside the enum gives an unnamed ModuleType value.
        /// </summary>
        public ModuleType ModuleType => (ModuleType) ModuleTypeIndex;

        public static DeviceSize CreateUndefined() => new DeviceSize { ModuleTypeIndex = (int)ModuleType.Undefined, NumberModules = 1 };
        public static DeviceSize CreateMm9(int numberModules) => new DeviceSize { ModuleTypeIndex = (int)ModuleType.Mm9, NumberModules = numberModules };
        public static DeviceSize CreateAmp250() => new DeviceSize { ModuleTypeIndex = (int)ModuleType.Amp250, NumberModules = 1 };
        public static DeviceSize CreateAmp630() => new DeviceSize { ModuleTypeIndex = (int)ModuleType.Amp630, NumberModules = 1 };

        /// <summary>
        /// CreateMm9(3) prints as "3 × Mm9".
        /// </summary>
        public override string ToString() => $"{NumberModules} × {ModuleType}";
    }
}
