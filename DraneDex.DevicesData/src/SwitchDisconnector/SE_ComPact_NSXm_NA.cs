/*
 * Switch disconnector model built like NSX NA, with its own resources supplying its Id and data.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

// ReSharper disable once IdentifierTypo
namespace DraneDex.DevicesData.SwitchDisconnector;

public class SE_ComPact_NSXm_NA : AbstractProductData
{
    public SE_ComPact_NSXm_NA() : base(DeviceType.SwitchDisconnector)
    {
    }
}
