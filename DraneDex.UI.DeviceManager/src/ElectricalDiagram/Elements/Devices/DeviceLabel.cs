using System.ComponentModel;

namespace DraneDex.UI.DeviceManager.ElectricalDiagram.Elements.Devices;

/// <summary>
/// Selects the label text for a device; Description holds the German caption shown.
/// </summary>
public enum DeviceLabel
{
    [Description("GA-Typ und GA-Beschreibung anzeigen")]
    DeviceTypeAndDescriptionVisibility,

    [Description("Gerätemodellname anzeigen")]
    ProductModelName,

    /// <summary>
    /// No label (the electrical manager's device strips, 043).
    /// </summary>
    [Description("Keine Beschriftung")]
    NoLabel
}
