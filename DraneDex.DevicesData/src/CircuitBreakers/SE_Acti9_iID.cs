/*
 * Residual current device model that accepts two of the iC60 breaker's accessory types, the ARA
 * remote control and the auxiliary contact, without RCA or a power tag.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CircuitBreakers;
/// <summary>
/// Устройство защитного отключения (УЗО) Acti9 iID
/// </summary>
public class SE_Acti9_iID : AbstractProductData
{
    public SE_Acti9_iID() : base(DeviceType.ResidualCurrentCircuitBreaker)
    {
        CompatibleTypes.Add(typeof(AuxiliaryDevices.SE_Acti9_ARA_for_iC60));
        CompatibleTypes.Add(typeof(AuxiliaryDevices.SE_Acti9_iOF_iSD));
    }
}
