/*
 * Centers the window, gives it a blank one-pixel icon, and binds it to a release-channel
 * WebInstallerViewModel whose close request closes this window.
 */
namespace DraneDex.ServicePrograms.WebInstaller
{
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Логика взаимодействия для WebInstallerWindow.xaml
    /// </summary>
    public partial class WebInstallerWindow : Window
    {
        public WebInstallerWindow()
        {
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            // One 1×1 Bgra32 pixel from a zeroed four-byte buffer; the stride of 4 is that pixel's
            // width in bytes.
            var bitmap = BitmapImage.Create(
            
                1,
                1,
                96,
                96,
                PixelFormats.Bgra32,
                null,
                new byte[4],
                4);
            this.Icon = bitmap;

            this.InitializeComponent();

            this.DataContext = new WebInstallerViewModel(false){CloseAction = () => this.Close()};
        }
    }
}
