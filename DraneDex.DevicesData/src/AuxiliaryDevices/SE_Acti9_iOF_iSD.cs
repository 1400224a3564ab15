/*
 * Auxiliary contact model; the base constructor reads its Id from this class's resources.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.AuxiliaryDevices;

public class SE_Acti9_iOF_iSD : AbstractProductData
{
    public SE_Acti9_iOF_iSD() : base(DeviceType.AuxiliaryContact)
    {
    }
}
