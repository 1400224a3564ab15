/*
 * A user control whose constructor only builds the visual tree declared in its XAML.
 */
using System.Windows.Controls;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views.Menus
{
    public partial class AllPanelsMenu : UserControl
    {
        public AllPanelsMenu()
        {
            InitializeComponent();
        }
    }
}
