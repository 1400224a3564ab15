using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// One enclosure of a power panel with its bus current.
    /// </summary>
    public class PowerCabinet : ICabinet
    {
        public IProduct Product { get; set; }

        public ICabinetSettings CabinetSettings { get; set; }

        public string IP { get; set; }

        public int BusCurrent { get; set; }
    }
}
