/*
 * Power tag model that the ComPact NSX breaker lists as its compatible type.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.PowerTags;
/// <summary>
/// PowerTag NSX
/// </summary>
public class SE_ComPact_PowerTag_NSX : AbstractProductData
{
    public SE_ComPact_PowerTag_NSX() : base(DeviceType.PowerTag)
    {
        
    }
}
