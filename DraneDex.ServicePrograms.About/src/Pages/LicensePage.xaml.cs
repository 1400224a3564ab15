/*
 * Code-behind for a page whose content comes entirely from its markup.
 */
using System.Windows.Controls;

namespace DraneDex.ServicePrograms.About.Pages
{
    public partial class LicensePage : Page
    {
        public LicensePage()
        {
            InitializeComponent();
        }
    }
}
