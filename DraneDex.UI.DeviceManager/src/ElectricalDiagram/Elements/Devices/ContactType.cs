/*
 * Contact kinds, each carrying a German Description attribute text; Default is zero.
 */
using System.ComponentModel;

namespace DraneDex.UI.DeviceManager.ElectricalDiagram.Elements.Devices;

public enum ContactType
{
    [Description("Standardmäßig")] Default,

    [Description("Umschalter")] Changeover,

    [Description("Schließer")] NormalClose
}
