/*
 * Code-behind with no logic; the constructor only loads the interface defined in the matching
 * XAML.
 */
using System.Windows.Controls;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views.Menus
{
    public partial class CircuitMenu : UserControl
    {
        public CircuitMenu()
        {
            InitializeComponent();
        }
    }
}
