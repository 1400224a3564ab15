/*
 * Keeps one shared static reference to a WPF Popup, so opening a popup first closes and forgets
 * whichever popup was opened before.
 */
using System.Windows.Controls.Primitives;

namespace DraneDex.UI.LoadClassificationsSettings.Views.Elements
{
    public class SettingPopupInstance
    {
        private static Popup SettingPopup { get; set; }

        public static void OpenPopup(Popup popup)
        {
            // Closing runs before the null check, so passing null still closes the current popup.
            ClosePopup();
            if (popup == null) return;
            SettingPopup = popup;
            SettingPopup.IsOpen = true;
        }

        public static void ClosePopup()
        {
            if (SettingPopup == null ) return;
            SettingPopup.IsOpen = false;
            SettingPopup = null;
        }
    }
}
