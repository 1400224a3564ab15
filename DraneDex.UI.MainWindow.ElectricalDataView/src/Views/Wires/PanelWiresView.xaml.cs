/*
 * A user control with no behaviour of its own beyond loading its XAML.
 */
using System.Windows.Controls;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views.Wires
{
    public partial class PanelWiresView : UserControl
    {
        public PanelWiresView()
        {
            InitializeComponent();
        }
    }
}
