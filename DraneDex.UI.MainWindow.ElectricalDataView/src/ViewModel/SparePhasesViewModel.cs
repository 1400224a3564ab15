/*
 * Offers commands that add a one-, two- or three-phase spare circuit to whichever panel is
 * currently selected, then reset the main block view. The panel is read from the controller's
 * selection on every access, so each command acts on the selection at execution time.
 */
using System.Windows.Input;
using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Resources.View.Base.ViewModels;

namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel
{
    public class SparePhasesViewModel : BaseViewModel
    {
        #region Constructors

        public SparePhasesViewModel()
        {
           
        }

        #endregion

        #region Properties

        private static IElectricalPanel ElectricalPanel => SytaDorController.SelectionData.SelectedElectricalPanel;

        /// <summary>
        /// False when the panel has no PowerElectrical.
        /// </summary>
        public bool IsThreePhasePanel => ElectricalPanel.PowerElectrical?.IsThreePhases ?? false;

        /// <summary>
        /// The getter builds a new handler on every read. It can always execute, and it performs
        /// the create before the view reset.
        /// </summary>
        public ICommand CreateOnePhaseSpareCommand => new CommandHandler
        {
            CanExecuteFunc = () => true,
            CommandAction = () =>
            {
                SytaDorController.SpareCircuitsController.Create(ElectricalPanel, PhasesNumber.One);
                ContentViewModel.ResetMainBlockView();
            }
        };


        public ICommand CreateTwoPhasesSpareCommand => new CommandHandler
        {
            CanExecuteFunc = () => true,
            CommandAction = () =>
            {
                SytaDorController.SpareCircuitsController.Create(ElectricalPanel, PhasesNumber.Two);
                ContentViewModel.ResetMainBlockView();
            }
        };

        public ICommand CreateThreePhasesSpareCommand => new CommandHandler
        {
            CanExecuteFunc = () => true,
            CommandAction = () =>
            {
                SytaDorController.SpareCircuitsController.Create(ElectricalPanel, PhasesNumber.Three);
                ContentViewModel.ResetMainBlockView();
            }
        };

        #endregion
    }
}
