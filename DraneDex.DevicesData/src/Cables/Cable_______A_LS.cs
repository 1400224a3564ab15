using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.Cables;

/// <summary>
/// Кабель силовой с медными жилами с изоляцией, оболочкой и поясной изоляцией из поливинилхлоридного пластиката
/// пониженной пожарной опасности
/// </summary>
public class Cable_ВВГнг_A_LS : AbstractProductData
{
    /// <summary>
    /// The resource lookup uses the Cyrillic class name, so renaming it breaks the lookup.
    /// </summary>
    public Cable_ВВГнг_A_LS() : base(DeviceType.PowerCable)
    {
        
    }
}
