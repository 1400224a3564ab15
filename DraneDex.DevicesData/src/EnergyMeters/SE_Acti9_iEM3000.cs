/*
 * Energy meter model with no compatible types and an Id read from resources.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.EnergyMeters
{
    public class SE_Acti9_iEM3000 : AbstractProductData
    {
        public SE_Acti9_iEM3000() : base(DeviceType.EnergyMeter)
        {
        }
    }
}
