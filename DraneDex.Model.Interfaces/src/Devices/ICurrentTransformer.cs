/*
 * Current transformer contract with diameter, bus sizes, profile, secondary current and a
 * read-only ratio string.
 */
namespace DraneDex.Model.Interfaces.Devices
{
    public interface ICurrentTransformer : IElectricalDevice, IDevice, IEntity
    {
        double Diameter { get; set; }
        string BusSize1 { get; set; }
        string BusSize2 { get; set; }
        string BusSize3 { get; set; }
        string Profile { get; set; }

        double SecondaryCurrent { get; set; }

        bool Ti24 { get; set; }

        string CurrentTransformerRatio { get; }
    }
}
