using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.UI.DeviceManager
{
    /// <summary>
    /// The device manager's current pick mode: set when a device slot or add button is picked,
    /// read when the device strips refresh their selection.
    /// </summary>
    public static class DeviceController
    {
        public static SelectMode SelectMode { get; set; }
    }
}
