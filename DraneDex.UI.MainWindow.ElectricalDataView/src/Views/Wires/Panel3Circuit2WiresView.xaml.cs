/*
 * A markup-only user control; the constructor just calls InitializeComponent to build the
 * XAML-defined layout.
 */
using System.Windows.Controls;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views.Wires
{
    public partial class Panel3Circuit2WiresView : UserControl
    {
        public Panel3Circuit2WiresView()
        {
            InitializeComponent();
        }
    }
}
