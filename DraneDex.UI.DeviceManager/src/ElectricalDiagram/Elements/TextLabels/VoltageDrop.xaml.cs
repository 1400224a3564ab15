/*
 * Holds the PowerElectrical object whose voltage drop the markup displays. No change callback is
 * registered and no events are subscribed, so any refresh depends entirely on the XAML bindings to
 * that object.
 */
using System.Windows;
using System.Windows.Controls;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.UI.DeviceManager.Properties;

namespace DraneDex.UI.DeviceManager.ElectricalDiagram.Elements.TextLabels {
    /// <summary>
    /// Interaction logic for VoltageDrop.xaml
    /// </summary>
    public partial class VoltageDrop : UserControl {
        #region Constructors

        public VoltageDrop() {
            InitializeComponent();

        }

        #endregion


        #region Dependency Properties

        public IPowerElectrical PowerElectrical {
            get { return (IPowerElectrical)GetValue(PowerElectricalProperty); }
            set { SetValue(PowerElectricalProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so the default value is null.
        /// </summary>
        public static readonly DependencyProperty PowerElectricalProperty = DependencyProperty.Register("PowerElectrical", typeof(IPowerElectrical), typeof(VoltageDrop));

        #endregion
    }
}
