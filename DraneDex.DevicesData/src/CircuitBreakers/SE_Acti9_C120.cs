using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CircuitBreakers;
/// <summary>
/// Автоматический выключатель Acti 9 C120
/// </summary>
public class SE_Acti9_C120 : AbstractProductData
{
    /// <summary>
    /// The Vigi C120 lists this model as compatible.
    /// </summary>
    public SE_Acti9_C120() : base(DeviceType.CircuitBreaker)
    {
    }
}
