/*
 * Power tag model referenced by several breakers and the iSW switch through their compatible type
 * lists.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.PowerTags;
/// <summary>
/// PowerTag Monoconnect
/// </summary>
public class SE_Acti9_PowerTag_Monoconnect : AbstractProductData
{
    public SE_Acti9_PowerTag_Monoconnect() : base(DeviceType.PowerTag)
    {
        
    }
}
