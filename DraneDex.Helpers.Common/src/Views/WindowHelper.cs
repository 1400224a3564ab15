using System.Windows;

namespace DraneDex.Helpers.Views
{
    public static class WindowHelper
    {
        /// <summary>
        /// Sizes the window to the given share of the screen's work area and centres it there.
        /// </summary>
        public static void SetPositionAndSizes(Window window, double widthFactor, double heightFactor)
        {
            var workArea = SystemParameters.WorkArea;
            window.Width = workArea.Width * widthFactor;
            window.Height = workArea.Height * heightFactor;
            window.Left = workArea.Left + (workArea.Width - window.Width) / 2;
            window.Top = workArea.Top + (workArea.Height - window.Height) / 2;
        }
    }
}
