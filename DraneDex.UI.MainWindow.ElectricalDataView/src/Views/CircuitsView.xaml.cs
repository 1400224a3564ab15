/*
 * Code-behind for the circuits view; it only loads the XAML, which holds the circuits grid and
 * circuit menu.
 */
using System.Windows.Controls;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views
{
    /// <summary>
    ///     Логика взаимодействия для CircuitsView.xaml
    /// </summary>
    public partial class CircuitsView : UserControl
    {
        #region Ctors

        public CircuitsView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
