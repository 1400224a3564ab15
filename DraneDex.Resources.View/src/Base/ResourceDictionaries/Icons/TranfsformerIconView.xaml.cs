using System.Windows.Controls;

namespace DraneDex.Resources.View.Base.ResourceDictionaries.Icons
{
    /// <summary>
    /// Transformer icon: two overlapping windings.
    /// </summary>
    public partial class TranfsformerIconView : UserControl
    {
        public TranfsformerIconView()
        {
            InitializeComponent();
        }
    }
}
