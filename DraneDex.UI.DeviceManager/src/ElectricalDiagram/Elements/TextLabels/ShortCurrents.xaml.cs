/*
 * Shows short-circuit currents for a PowerElectrical object and exposes IsThreePhases for the
 * markup to bind. The flag is computed only when PowerElectrical is assigned. The view subscribes
 * to nothing on the object, so a later change to its phase count leaves the flag as it was until
 * the object is reassigned.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.UI.DeviceManager.Properties;

namespace DraneDex.UI.DeviceManager.ElectricalDiagram.Elements.TextLabels {
    /// <summary>
    /// Interaction logic for ShortCurrents.xaml
    /// </summary>
    public partial class ShortCurrents : UserControl, INotifyPropertyChanged {
        private bool _isThreePhases;


        public ShortCurrents() {
            InitializeComponent();
        }
        

        public IPowerElectrical PowerElectrical {
            get { return (IPowerElectrical)GetValue(PowerElectricalProperty); }
            set { SetValue(PowerElectricalProperty, value); }
        }
        public static readonly DependencyProperty PowerElectricalProperty = DependencyProperty.Register("PowerElectrical", typeof(IPowerElectrical), typeof(ShortCurrents), new PropertyMetadata(PowerElectricalChanged));
        private static void PowerElectricalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (!(d is ShortCurrents view))
                return;

            // Reads the property's new value. A null object makes the comparison false, so
            // IsThreePhases becomes false instead of throwing.
            view.IsThreePhases = view.PowerElectrical?.PhasesNumber == PhasesNumber.Three;
        }


        /// <summary>
        /// Raises PropertyChanged on every set, so bound elements follow each reassignment.
        /// </summary>
        public bool IsThreePhases {
            get => _isThreePhases;
            set {
                _isThreePhases = value;

                OnPropertyChanged();
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
