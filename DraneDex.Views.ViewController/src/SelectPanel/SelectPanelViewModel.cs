using System.Collections.Generic;
using System.Windows.Input;
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.View.Base.ViewModels;
using DraneDex.Views.ViewController;

namespace DraneDex.Views.SelectPanel
{
    /// <summary>
    /// The panel picker. The caller fills AllElectricalPanels before the window is shown and reads
    /// IsElectricalPanelSelected and ElectricalPanel after it closes.
    /// </summary>
    public class SelectPanelViewModel : BaseViewModel
    {
        private IElectricalPanel _selectedElectricalPanel;

        public static List<IElectricalPanel> AllElectricalPanels { get; set; } = new List<IElectricalPanel>();

        public static bool IsElectricalPanelSelected { get; private set; }

        public static IElectricalPanel ElectricalPanel { get; private set; }

        /// <summary>
        /// A new picker forgets the choice of the previous one.
        /// </summary>
        public SelectPanelViewModel()
        {
            IsElectricalPanelSelected = false;
            ElectricalPanel = null;
        }

        public List<IElectricalPanel> ElectricalPanels => AllElectricalPanels;

        public IElectricalPanel SelectedElectricalPanel
        {
            get => _selectedElectricalPanel;
            set
            {
                _selectedElectricalPanel = value;
                OnPropertyChanged();
            }
        }

        public ICommand SelectCommand => new CommandHandler
        {
            CanExecuteFunc = () => SelectedElectricalPanel != null,
            CommandAction = Select
        };

        /// <summary>
        /// Keeps the chosen panel and closes the window.
        /// </summary>
        public void Select()
        {
            if (SelectedElectricalPanel == null)
                return;

            ElectricalPanel = SelectedElectricalPanel;
            IsElectricalPanelSelected = true;
            WindowController.CloseWindow();
        }
    }
}
