using System.Windows.Controls;

namespace DraneDex.ServicePrograms.About
{
    /// <summary>
    /// Shell of the about window: links to its pages and the frame that shows them.
    /// </summary>
    public partial class AboutView : UserControl
    {
        public AboutView()
        {
            InitializeComponent();
        }
    }
}
