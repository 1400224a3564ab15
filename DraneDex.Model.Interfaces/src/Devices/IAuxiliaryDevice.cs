using Newtonsoft.Json;

namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// Base contract for auxiliary devices.
    /// </summary>
    public interface IAuxiliaryDevice : IDevice, IEntity
    {
        /// <summary>
        /// Is TI > 24°C.
        /// </summary>
        bool Ti24 { get; set; }




    }
}
