/*
 * Identifies the per-device fields that the device-set family exposes as parameters.
 */
namespace DraneDex.RevitManagers.Families.InstanceCreators
{
    public enum DeviceInstanceParameter
    {
        Designation,
        Name,
        Model,
        PartNr,
        Manufacturer,
        Unit,
        Mass,
        IsVisible
    }
}
