namespace DraneDex.ServicePrograms.WebInstaller;

using System.Windows.Controls;

/// <summary>
/// Interaction logic for WebInstallerView.xaml
/// </summary>
public partial class WebInstallerView : UserControl
{
    public WebInstallerView()
    {
        this.InitializeComponent();
    }
}
