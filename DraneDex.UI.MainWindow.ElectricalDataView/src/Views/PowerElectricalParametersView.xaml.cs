/*
 * Code-behind for the power parameters view; it only loads the XAML, so any behaviour comes from
 * markup and bindings.
 */
using System.Windows.Controls;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views
{
    /// <summary>
    ///     Взаимодействие с PowerElectricalParametersView.xaml
    /// </summary>
    public partial class PowerElectricalParametersView : UserControl
    {
        #region Ctors

        public PowerElectricalParametersView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
