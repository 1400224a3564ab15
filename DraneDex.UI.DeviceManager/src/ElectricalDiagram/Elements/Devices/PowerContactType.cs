/*
 * Power contact kinds, each tagged with a German Description text. None is listed first, so
 * default(PowerContactType) and any unset field equal None.
 */
using System.ComponentModel;

namespace DraneDex.UI.DeviceManager.ElectricalDiagram.Elements.Devices;

public enum PowerContactType
{
    [Description("Keine")] None,
    [Description("Standardmäßig")] Default,
    [Description("Leitungsschutzschalter")]CircuitBreaker,
    [Description("Schliesser")]Close,
    [Description("Schütz")]Contactor,
    [Description("Schützschliesser")]ContactorClose,
    [Description("Trenner")]Disconnector,
    [Description("Trennschalter")]SwitchDisconnector
}
