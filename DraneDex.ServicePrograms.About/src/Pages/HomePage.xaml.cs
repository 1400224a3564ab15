using System.Windows.Controls;
using DraneDex.Resources.Common;

namespace DraneDex.ServicePrograms.About.Pages
{
    /// <summary>
    /// Start page: the product and the version AboutWindow was opened with.
    /// </summary>
    public partial class HomePage : Page
    {
        public HomePage()
        {
            InitializeComponent();
            ProductText.Text = AppInfo.Name;
            VersionText.Text = AboutWindow.Version?.ToString();
        }
    }
}
