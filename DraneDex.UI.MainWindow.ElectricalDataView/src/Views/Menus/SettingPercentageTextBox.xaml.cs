/*
 * Exposes Label and Value as dependency properties so a parent can bind to them, and Value binds
 * two-way by default. Whenever Value changes, from the control or from its source, the static
 * callback raises this control's own PropertyChanged, so bindings that go through
 * INotifyPropertyChanged refresh too. ApplyChangesCommand forwards
 * ControlCommands.ControlApplyCommand for the markup to bind to.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using DraneDex.Resources.View.Commands;
using DraneDex.Model.Elements.Annotations;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views.Menus
{
    public partial class SettingPercentageTextBox : UserControl, INotifyPropertyChanged
    {
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(SettingPercentageTextBox));

        /// <summary>
        /// With the LostFocus trigger, typed text reaches the bound source only when the box loses
        /// focus, not on each keystroke. Value stays null until something sets or binds it.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(string), typeof(SettingPercentageTextBox), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, ValueChanged, null, false, UpdateSourceTrigger.LostFocus));

        public SettingPercentageTextBox()
        {
            InitializeComponent();
        }

        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback is static and shared by every instance, so it checks the sender's type
            // before raising the event on that instance.
            if (!(d is SettingPercentageTextBox settingPercentageTextBox)) return;
            settingPercentageTextBox.OnPropertyChanged(nameof(Value));
        }

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public string Value
        {
            get => (string)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public ICommand ApplyChangesCommand => ControlCommands.ControlApplyCommand;

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
