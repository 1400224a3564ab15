/*
 * Code-behind for the selected panel menu; it only loads the XAML, so the menu's behaviour lives
 * in markup and bindings.
 */
using System.Windows.Controls;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views.Menus
{
    /// <summary>
    ///     Логика взаимодействия для SelectedPanelMenu.xaml
    /// </summary>
    public partial class SelectedPanelMenu : UserControl
    {
        #region Ctors

        public SelectedPanelMenu()
        {
            InitializeComponent();
        }

        #endregion
    }
}
