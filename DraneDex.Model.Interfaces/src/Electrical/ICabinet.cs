/*
 * Describes a cabinet as a product with its own ICabinetSettings and a string IP; panels hold
 * these cabinets in IElectricalPanel.Cabinets.
 */
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface ICabinet
    {
        IProduct Product { get; set; }
        ICabinetSettings CabinetSettings { get; set; }
        string IP { get; set; }
    }
}
