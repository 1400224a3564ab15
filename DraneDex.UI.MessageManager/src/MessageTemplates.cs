using System.Windows;

namespace DraneDex.UI.MessageManager
{
    /// <summary>
    /// Class used to display messages to the user.
    /// </summary>
    public class MessageTemplates
    {
        /// <summary>
        /// Displays an error message.
        /// </summary>
        /// <param name="title">The title of the error message.</param>
        /// <param name="message">The error message to be displayed.</param>
        /// <param name="ownerWindow">The owner window of the error message.</param>
        /// <returns>The <see cref="MessageBoxResult"/> of the user input.</returns>
        public static MessageBoxResult ShowError(string title, string message, Window ownerWindow = null)
        {
            // MessageBoxImage.Hand is the same enum value as Error and Stop, so this shows the
            // standard error icon.
            return ShowWindow(ownerWindow, title, message, MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        /// <summary>
        /// Displays an information message. 
        /// </summary>
        /// <param name="title">The title of the information message.</param>
        /// <param name="message">The information message to be displayed..</param>
        /// <param name="ownerWindow">The owner window of the information message.</param>
        /// <returns>The <see cref="MessageBoxResult"/> of the user input.</returns>
        public static MessageBoxResult ShowInformation(string title, string message, Window ownerWindow = null)
        {
            // MessageBoxImage.Asterisk shares its value with Information; with a single OK button
            // the result is always MessageBoxResult.OK.
            return ShowWindow(ownerWindow, title, message, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Displays a question message.
        /// </summary>
        /// <param name="title">The title of the question message.</param>
        /// <param name="message">The question message to be displayed.</param>
        /// <param name="ownerWindow">The owner window of the question message.</param>
        /// <returns>The <see cref="MessageBoxResult"/> of the user input.</returns>
        public static MessageBoxResult ShowQuestion(string title, string message, Window ownerWindow = null)
        {
            // Only this template offers two buttons, so callers must check for
            // MessageBoxResult.Yes or MessageBoxResult.No. Closing the box with the window's close
            // button is disabled for YesNo, so the result is always one of those two.
            return ShowWindow(ownerWindow, title, message, MessageBoxButton.YesNo, MessageBoxImage.Question);
        }

        /// <summary>
        /// Displays a warning message.
        /// </summary>
        /// <param name="title">The title of the warning message.</param>
        /// <param name="message">The warning message to be displayed.</param>
        /// <param name="ownerWindow">The owner window of the warning message.</param>
        /// <returns>The <see cref="MessageBoxResult"/> of the user input.</returns>
        public static MessageBoxResult ShowWarning(string title, string message, Window ownerWindow = null)
        {
            // MessageBoxImage.Exclamation shares its value with Warning.
            return ShowWindow(ownerWindow, title, message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// Displays a message with the given parameters.
        /// </summary>
        /// <param name="ownerWindow">The owner window to display the message on.</param>
        /// <param name="title">The title of the message.</param>
        /// <param name="message">The message to be displayed.</param>
        /// <param name="messageBoxButton">The <see cref="MessageBoxButton"/> for this message.</param>
        /// <param name="messageBoxImage">The <see cref="MessageBoxImage"/> for this message.</param>
        private static MessageBoxResult ShowWindow(Window ownerWindow, string title, string message, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage)
        {
            // MessageBox.Show has separate overloads for owned and unowned dialogs. With an owner,
            // the box is modal to that window and stays on top of it. Without one, WPF uses no
            // owner window, so the box may appear behind the application's windows.
            if (ownerWindow != null)
                return MessageBox.Show(ownerWindow, message, title, messageBoxButton, messageBoxImage);

            // Note that MessageBox.Show takes the message before the title, the reverse of this
            // method's parameters.
            return MessageBox.Show(message, title, messageBoxButton, messageBoxImage);
        }
    }
}
