/*
 * Power tag model that the iDPN Vigi breaker lists as compatible.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.PowerTags;

public class SE_Acti9_PowerTag_PhaseNeutral : AbstractProductData
{
    public SE_Acti9_PowerTag_PhaseNeutral() : base(DeviceType.PowerTag)
    {
        
    }
}
