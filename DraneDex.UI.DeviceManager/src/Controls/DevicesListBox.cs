/*
 * A WPF ListBox with one added dependency property, DeviceLabel, that XAML can bind, style or
 * animate. The CLR property only wraps GetValue and SetValue.
 */
using System.Windows;
using System.Windows.Controls;
using DraneDex.UI.DeviceManager.ElectricalDiagram.Elements.Devices;

namespace DraneDex.UI.DeviceManager.Controls;

public class DevicesListBox : ListBox
{
    public DeviceLabel DeviceLabel
    {
        get => (DeviceLabel)GetValue(DeviceLabelProperty);
        set => SetValue(DeviceLabelProperty, value);
    }

    /// <summary>
    /// No metadata is given, so the default value is the enum's zero member,
    /// DeviceTypeAndDescriptionVisibility.
    /// </summary>
    public static readonly DependencyProperty DeviceLabelProperty = DependencyProperty.Register(nameof(DeviceLabel),
        typeof(DeviceLabel), typeof(DevicesListBox));
}
