/*
 * Hosts the about window and picks which page its frame shows first. The constructor that takes a
 * start page chains to the parameterless one, so CloseAction already points at this window's Close
 * before navigation begins. Pages shown in the frame, such as UpdatePage, read that static and
 * Version instead of receiving them as arguments. Because both are static, the most recently built
 * window's values are the ones in effect, and Dispose resets them to null.
 */
using System;
using System.Windows;
using DraneDex.Helpers.Common.Converters;
using DraneDex.ServicePrograms.About.Pages;

using Action = System.Action;

namespace DraneDex.ServicePrograms.About
{
    public enum AboutStartPage
    {
        Home, Update
    }

    public partial class AboutWindow : Window, IDisposable
    {
        #region Fields

        private const string UriPrefix = "pack://application:,,,/DraneDex.ServicePrograms.About;component/";

        private const string HomePage = UriPrefix + "Pages/HomePage.xaml";
        private const string UpdatePage = UriPrefix + "Pages/Update/UpdatePage.xaml";

        public static bool IsBeta; 

        #endregion

        #region Properties
        #pragma warning disable 1591

        public static Version Version { get; set; }
        public static Action CloseAction { get; set; }

        #endregion

        #region Constructors
        #pragma warning restore 1591

        public AboutWindow()
        {
            InitializeComponent();

            Icon = BitmapConverter.Bitmap2BitmapSource(new System.Drawing.Bitmap(1, 1));
            // Stored in the static so pages created inside the frame can close this window; each
            // new window replaces the previous value.
            CloseAction = Close;
        }

        public AboutWindow(AboutStartPage aboutStartPage, Version version) : this()
        {
            Version = version;

            switch (aboutStartPage)
            {
                case AboutStartPage.Home:
                    AboutView.ContentFrame.Navigate(new Uri(HomePage, UriKind.Absolute));
                    break;
                case AboutStartPage.Update:
                    AboutView.ContentFrame.Navigate(new Uri(UpdatePage, UriKind.Absolute));
                    break;
                default:
                    // Reached only for values outside the enum, such as an integer cast to
                    // AboutStartPage.
                    throw new ArgumentOutOfRangeException(nameof(aboutStartPage), aboutStartPage, null);
            }
        }

        #endregion

        #region Methods

        #pragma warning restore

        public void Dispose()
        {
            CloseAction = null;
            Version = null;
        } 

        #endregion
    }
}
