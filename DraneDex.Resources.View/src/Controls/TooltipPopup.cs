/*
 * Adds a bindable IsFixated flag to the WPF Popup, false by default. The class itself never reads
 * the flag, so its effect depends entirely on whatever binds or triggers on it.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace DraneDex.Resources.View.Controls
{
    public class TooltipPopup : Popup
    {
        public static readonly DependencyProperty IsFixatedProperty =
            DependencyProperty.Register(nameof(IsFixated), typeof(bool), typeof(TooltipPopup), new PropertyMetadata(false));

        public bool IsFixated
        {
            get => (bool)GetValue(IsFixatedProperty);
            set => SetValue(IsFixatedProperty, value);
        }
    }
}
