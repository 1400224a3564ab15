/*
 * Two modes: power electrical circuit, and power electrical panel (the default).
 */
namespace DraneDex.UI.DeviceManager.Interfaces;

public enum DevicesManagerMode
{
    PowerElectricalCircuit,
    PowerElectricalPanel
}
