using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;

namespace DraneDex.UI.Tools.LogManager
{
    /// <summary>
    /// Lists the log files that the Logger writes to the Logs folder beside the add-in, newest
    /// first, and opens the chosen file or the folder.
    /// </summary>
    public partial class LogManagerWindow : Window
    {
        private static string LogDirectory =>
             Path.Combine(Path.GetDirectoryName(new Uri(typeof(LogManagerWindow).Assembly.CodeBase).LocalPath), "Logs");

        public LogManagerWindow()
        {
            InitializeComponent();
            if (Directory.Exists(LogDirectory))
                LogFilesBox.ItemsSource = new DirectoryInfo(LogDirectory).GetFiles("*.log").OrderByDescending(n => n.LastWriteTime).ToList();
        }

        private void OnOpen(object sender, RoutedEventArgs e)
        {
            if (LogFilesBox.SelectedItem is FileInfo file)
                Process.Start(file.FullName);
        }

        private void OnOpenFolder(object sender, RoutedEventArgs e)
        {
            Directory.CreateDirectory(LogDirectory);
            Process.Start(LogDirectory);
        }
    }
}
