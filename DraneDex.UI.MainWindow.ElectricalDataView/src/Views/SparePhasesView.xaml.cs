using System.Windows.Controls;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views
{
    /// <summary>
    /// The choice of phases for a new spare circuit; its view model creates the spare.
    /// </summary>
    public partial class SparePhasesView : UserControl
    {
        public SparePhasesView()
        {
            InitializeComponent();
        }
    }
}
