/*
 * Contactor model; DataFile looks up a byte array resource named after this class.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.Contactors
{
    /// <summary>
    /// iCT контакторы
    /// </summary>
    public class SE_Acti9_iCT : AbstractProductData
    {
        public SE_Acti9_iCT() : base(DeviceType.Contactor)
        {
        }
    }
}
