/*
 * Residual current device model whose compatibility list holds the C120 breaker type, added after
 * the base constructor has created the list.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CircuitBreakers;

public class SE_Acti9_Vigi_C120 : AbstractProductData
{
    public SE_Acti9_Vigi_C120() : base(DeviceType.ResidualCurrentCircuitBreaker)
    {
        CompatibleTypes.Add(typeof(SE_Acti9_C120));
    }
}
