/*
 * Exposes ControlCommands.ControlApplyCommand as TextBoxApplyCommand, so the cable-length text
 * box's markup can bind to it. The property reads the shared command each time it is accessed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DraneDex.Resources.View.Commands;

namespace DraneDex.UI.DeviceManager.ElectricalDiagram.Elements.TextLabels {
    /// <summary>
    /// Interaction logic for CableLengthView.xaml
    /// </summary>
    public partial class CableLengthView : UserControl {
        #region Constructors

        public CableLengthView() {
            InitializeComponent();
        }

        #endregion


        #region Properties

        public ICommand TextBoxApplyCommand => ControlCommands.ControlApplyCommand;

        #endregion
    }
}
