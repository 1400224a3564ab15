using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// The index is stored, and ModuleType is derived from it.
    /// </summary>
    public interface IDeviceSize
    {
        /// <summary>
        /// Gets or sets module type list index in devices database.
        /// </summary>
        int ModuleTypeIndex { get; set; }

        /// <summary>
        /// Gets or sets number of modules.
        /// </summary>
        int NumberModules { get; set; }

        /// <summary>
        /// Gets module type.
        /// </summary>
        ModuleType ModuleType { get; }
    }
}
