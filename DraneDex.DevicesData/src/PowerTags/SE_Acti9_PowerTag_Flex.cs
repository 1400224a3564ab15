/*
 * Power tag model; its Id combines the power tag type code with the Id from its resources.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.PowerTags;
/// <summary>
/// PowerTag Flex
/// </summary>
public class SE_Acti9_PowerTag_Flex : AbstractProductData
{
    public SE_Acti9_PowerTag_Flex() : base(DeviceType.PowerTag)
    {
        
    }
}
