/*
 * Shows or hides the second and third phase lines of a panel icon by the panel's phase count.
 */
using System.Windows;
using System.Windows.Controls;

namespace DraneDex.Resources.View.Base.ResourceDictionaries.Icons
{
    /// <summary>
    /// Panel icon with one line per phase.
    /// </summary>
    public partial class PanelIconView : UserControl
    {
        public PanelIconView(ElectricalPanelType panelType)
        {
            InitializeComponent();
            // Single phase shows only the first line, two phases show lines one and two, and three
            // phases show all three.
            Phase2.Visibility = panelType == ElectricalPanelType.Single_phase ? Visibility.Collapsed : Visibility.Visible;
            Phase3.Visibility = panelType == ElectricalPanelType.Three_phases ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
