/*
 * Process-wide mutable column mode shared by every reader through one static field.
 */
using DraneDex.Model.Interfaces.Enums.Settings;

namespace DraneDex.UI.MainWindow.ElectricalDataView
{
    public static class SettingColumnMode
    {
        public static CircuitsColumnMode CurrentValue;
    }
}
