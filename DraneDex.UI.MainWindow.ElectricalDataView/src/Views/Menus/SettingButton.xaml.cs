/*
 * A user control with no logic of its own; its constructor only builds the interface declared in
 * the paired XAML.
 */
using System.Windows.Controls;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views.Menus
{
    public partial class SettingButton : UserControl
    {
        public SettingButton()
        {
            InitializeComponent();
        }
    }
}
