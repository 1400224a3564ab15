/*
 * Code-behind for the view shown for constant demand factors: it binds a ConstantViewModel built
 * from the given factor and exposes the shared apply command.
 */
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.View.Commands;
using System.Windows.Controls;
using System.Windows.Input;

namespace DraneDex.UI.LoadClassifications.Views
{
    public partial class ConstantView : UserControl
    {
        public ConstantView(IDemandFactor demandFactor)
        {
            InitializeComponent();

            DataContext = new ConstantViewModel(demandFactor);
        }

        public ICommand ApplyCommand => ControlCommands.ControlApplyCommand;
    }
}
