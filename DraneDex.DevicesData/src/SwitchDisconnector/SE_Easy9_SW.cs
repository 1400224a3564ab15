/*
 * Switch disconnector model; it declares no compatible types.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.SwitchDisconnector;

public class SE_Easy9_SW : AbstractProductData
{
    public SE_Easy9_SW() : base(DeviceType.SwitchDisconnector)
    {
    }
}
