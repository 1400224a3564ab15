/*
 * Energy meter contract with accuracy class, direct input and flags for Modbus, multiple tariffs
 * and pulse output.
 */
namespace DraneDex.Model.Interfaces.Devices
{
    public interface IEnergyMeter : IElectricalDevice, IDevice, IEntity
    {
        string AccuracyClass { get; set; }

        bool DirectInput { get; set; }

        bool IsModbus { get; set; }

        bool IsMultiTariff { get; set; }

        bool IsPulseOutput { get; set; }
    }
}
