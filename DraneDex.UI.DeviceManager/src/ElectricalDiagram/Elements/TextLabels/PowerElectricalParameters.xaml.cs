/*
 * Carries a PowerElectrical dependency property for the parameters label's markup to bind against.
 * The property is registered with no change callback, so assigning a new object runs no code in
 * this class, and what is displayed comes from the bindings alone.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.UI.DeviceManager.Properties;

namespace DraneDex.UI.DeviceManager.ElectricalDiagram.Elements.TextLabels {
    /// <summary>
    /// Interaction logic for PowerElectricalParameters.xaml
    /// </summary>
    public partial class PowerElectricalParameters : INotifyPropertyChanged {
        #region Constructors

        public PowerElectricalParameters() {
            InitializeComponent();
        }

        #endregion


        #region Dependency Properties

        public IPowerElectrical PowerElectrical {
            get { return (IPowerElectrical)GetValue(PowerElectricalProperty); }
            set { SetValue(PowerElectricalProperty, value); }
        }

        /// <summary>
        /// Plain registration with no metadata: the default value is null and there is no callback.
        /// </summary>
        public static readonly DependencyProperty PowerElectricalProperty = DependencyProperty.Register("PowerElectrical", typeof(IPowerElectrical), typeof(PowerElectricalParameters));

        #endregion


        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
