/*
 * Code-behind for the cable routes control, which loads its XAML components on construction and
 * declares a get-only ElectricalData property.
 */
using DraneDex.Model.Elements.Electrical;
using System.Windows.Controls;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views.CableRoutes
{
    
    public partial class CableRoutesView : UserControl
    {
        private ElectricalData ElectricalData { get;}

        public CableRoutesView()
        {
            InitializeComponent();
            ElectricalData = ElectricalData;
        }
    }
}
