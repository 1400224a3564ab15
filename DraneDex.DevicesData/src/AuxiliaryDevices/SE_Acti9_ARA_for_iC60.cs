/*
 * Remote control device model; its Id and data file come from this class's resources.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.AuxiliaryDevices;

public class SE_Acti9_ARA_for_iC60 : AbstractProductData
{
    public SE_Acti9_ARA_for_iC60() : base(DeviceType.RemoteControlDevice)
    {
    }
}
