using System.Windows.Controls;

namespace DraneDex.ServicePrograms.About.Pages.License
{
    /// <summary>
    /// The Russian licence document shown by LicensePage.
    /// </summary>
    public partial class LicenseRu : UserControl
    {
        public LicenseRu()
        {
            InitializeComponent();
        }
    }
}
