/*
 * Trip unit model; the device type passed to the base sets the middle three digits of its Id, so
 * type code 7 with resource Id 25 would give 1007025.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CircuitBreakers;
/// <summary>
/// Расцепитель ComPact
/// </summary>
public class SE_Compact_TripUnit : AbstractProductData
{
    public SE_Compact_TripUnit() : base(DeviceType.TripUnit)
    {
    }
}
