using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CircuitBreakers;
/// <summary>
/// Литые автоматические выключатели ComPact NSX
/// </summary>
public class SE_ComPact_NSX : AbstractProductData
{
    /// <summary>
    /// Its Id is coded under the circuit-breaker type.
    /// </summary>
    public SE_ComPact_NSX() : base(DeviceType.CircuitBreaker)
    {
        // Uses the NSX power tag, not the monoconnect tag.
        CompatibleTypes.Add(typeof(PowerTags.SE_ComPact_PowerTag_NSX));
    }
}
