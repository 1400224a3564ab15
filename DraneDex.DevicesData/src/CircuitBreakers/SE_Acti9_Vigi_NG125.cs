/*
 * Residual current device model with an empty compatibility list and an Id read from resources.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CircuitBreakers;

public class SE_Acti9_Vigi_NG125 : AbstractProductData
{
    public SE_Acti9_Vigi_NG125() : base(DeviceType.ResidualCurrentCircuitBreaker)
    {
        
    }
}
