/*
 * A second remote control device model, identified through its own resources.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.AuxiliaryDevices;

public class SE_Acti9_RCA : AbstractProductData
{
    public SE_Acti9_RCA() : base(DeviceType.RemoteControlDevice)
    {
    }
}
