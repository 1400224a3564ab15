/*
 * Switch disconnector model that lists the Monoconnect power tag as its only compatible accessory
 * type.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

// ReSharper disable once IdentifierTypo
namespace DraneDex.DevicesData.SwitchDisconnector;

public class SE_Acti9_iSW : AbstractProductData
{
    public SE_Acti9_iSW() : base(DeviceType.SwitchDisconnector)
    {
        CompatibleTypes.Add(typeof(PowerTags.SE_Acti9_PowerTag_Monoconnect));
    }
}
