/*
 * Reads the saved proxy settings into the form when the window is built. On save, it checks the
 * port, writes the settings with the password passed through Encryption.Encrypt, warns when a
 * restart is needed and closes the dialog.
 */
using System;
using System.Windows;
using ServicePrograms.NetworkRequests;

namespace UI.ProxySettings
{
    /// <summary>
    /// Edits the proxy settings file (SytaDorController.ProxySettingPath) through GlobalProxySettings;
    /// saved settings apply after Revit restarts.
    /// </summary>
    public partial class ProxySettingsWindow : Window
    {
        public ProxySettingsWindow()
        {
            InitializeComponent();
            ProxyTypeBox.ItemsSource = Enum.GetValues(typeof(ProxyType));
            var settings = GlobalProxySettings.ReadProxySettingsFromFile();
            // With no saved settings the type falls back to None, and the host, port, user name
            // and password boxes all stay empty.
            ProxyTypeBox.SelectedItem = settings?.ProxyType ?? ProxyType.None;
            HostBox.Text = settings?.Host;
            PortBox.Text = settings?.Port.ToString();
            UserNameBox.Text = settings?.UserName;
            // The password is decrypted here because the save step stores only its encrypted form.
            PasswordBox.Password = settings == null ? null : Encryption.Decrypt(settings.EncryptedPassword);
        }

        private void OnSave(object sender, RoutedEventArgs e)
        {
            // A bad port blocks the save only when a proxy type other than None is chosen. With
            // None, TryParse leaves port at 0 and that value is saved, so an empty box saves port
            // 0.
            if (!int.TryParse(PortBox.Text, out var port) && (ProxyType)ProxyTypeBox.SelectedItem != ProxyType.None)
            {
                MessageBox.Show(this, "The port must be a whole number.", Title);
                return;
            }
            GlobalProxySettings.SaveProxySettingsToFile((ProxyType)ProxyTypeBox.SelectedItem, HostBox.Text, port,
                UserNameBox.Text, Encryption.Encrypt(PasswordBox.Password));
            if (GlobalProxySettings.IsRestartRequired)
                MessageBox.Show(this, "The proxy settings apply after Revit restarts.", Title);
            // Setting DialogResult closes the window and returns true to the caller of ShowDialog.
            DialogResult = true;
        }
    }
}
