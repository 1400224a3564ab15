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
    ProductModelName
}
