/*
 * Shows a Yes/No question box under the shared warning title and returns true only when the user
 * picks Yes.
 */
using System.Windows;

namespace DraneDex.Views.LoadFamilies.Helpers
{
    public class DialogHelper
    {
        public static bool Confirmation(string message)
        {
            return MessageBox.Show(
                    message,
                    Resources.Common.UserInterface.DialogTitles.Warning,
                    MessageBoxButton.YesNo, 
                    MessageBoxImage.Question) == MessageBoxResult.Yes;
        }
    }
}
