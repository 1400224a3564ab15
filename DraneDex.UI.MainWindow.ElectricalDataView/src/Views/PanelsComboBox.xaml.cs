/*
 * Opens the panel combo box's drop-down as soon as text is typed into it.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views
{
    /// <summary>
    ///     Взаимодействие с PanelsComboBox.xaml
    /// </summary>
    public partial class PanelsComboBox : UserControl
    {
        #region Ctors

        public PanelsComboBox()
        {
            InitializeComponent();
        }

        #endregion

        private void ComboBox_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!(sender is ComboBox comboBox)) return;

            // Opening on preview input keeps the list in view while typing; a sender that isn't a
            // ComboBox is ignored.
            comboBox.IsDropDownOpen = true;
        }
    }
}
