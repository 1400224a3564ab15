using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.Contactors;

/// <summary>
/// TeSys D 3P вывод винтами
/// </summary>
public class SE_TeSys_D_Contactors_3P_Screw : AbstractProductData
{
    /// <summary>
    /// Its Id is coded under the contactor type, with no compatible types.
    /// </summary>
    public SE_TeSys_D_Contactors_3P_Screw() : base(DeviceType.Contactor)
    {
    }
}
