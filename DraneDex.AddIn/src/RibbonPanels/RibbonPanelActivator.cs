/*
 * Keeps static references to the login, logout and update buttons and the About panel, and
 * switches the add-in's ribbon tab between two states. When locked, only the login button shows
 * and every panel except About is disabled; when unlocked, the opposite holds. All four references
 * must be assigned before any method here runs, because each method uses them without a null
 * check. IsActivated records which state was applied last.
 */
using System.Linq;
using DraneDex.AddIn.Properties;
using Autodesk.Revit.UI;
using Autodesk.Windows;
using RibbonItem = Autodesk.Revit.UI.RibbonItem;
using RibbonPanel = Autodesk.Revit.UI.RibbonPanel;

namespace DraneDex.AddIn.RibbonPanels
{
    /// <summary>
    /// Класс управляет возможностью использования RibbonPanel внутри Revit
    /// </summary>
    public class RibbonPanelActivator
    {
        /// <summary>
        /// Хранит значение активации RibinTab панелей
        /// </summary>
        public static bool IsActivated { get; set; }
        
        /// <summary>
        /// Хранит кнопку LogIn
        /// </summary>
        public static RibbonItem LogInButton { get; set; }

        /// <summary>
        /// Хранит кнопку LogOut
        /// </summary>
        public static RibbonItem LogOutButton { get; set; }

        /// <summary>
        /// Хранит панель About
        /// </summary>
        public static RibbonPanel AboutRibbonPanel { get; set; }
        
        /// <summary>
        /// Хранит кнопку Update
        /// </summary>
        public static RibbonItem UpdateButton { get; set; }

        /// <summary>
        /// Проверка состояния для блока или разблока панелей
        /// </summary>
        public static void CheckoutStatus()
        {
            // Always ends in the locked state; no condition is checked before blocking.
            BlockRibbonPanels();
        }

        /// <summary>
        /// Разблокирует панель и прячет кнопку входа
        /// </summary>
        public static void UnblockRibbonPanels()
        {
            // The buttons are swapped and the panels enabled first, and IsActivated is set last,
            // so it turns true only once every earlier step has run without throwing.
            LogInButton.Visible = false;
            LogOutButton.Visible = true;
            SetEnabledPanels(true);
            IsActivated = true;
        }

        /// <summary>
        /// Блокирует панель и показывает кнопку входа
        /// </summary>
        public static void BlockRibbonPanels()
        {
            LogInButton.Visible = true;
            LogOutButton.Visible = false;
            SetEnabledPanels(false);
            IsActivated = false;
        }

        /// <summary>
        /// Показывает кнопку Update
        /// </summary>
        public static void ShowUpdateButton()
        {
            UpdateButton.Visible = true;
        }

        /// <summary>
        /// Прячет кнопку Update
        /// </summary>
        public static void HideUpdateButton()
        {
            UpdateButton.Visible = false;
        }

        /// <summary>
        /// Управляет возможностью использования панелей
        /// </summary>
        /// <param name="state">Состояние блока/разблока</param>
        private static void SetEnabledPanels(bool state)
        {
            // Takes the first tab whose runtime type is exactly RibbonTab, not a subclass, and
            // whose Name equals the configured tab name. It then takes every panel on that tab
            // except the one whose Source has the About panel's name, so About stays usable while
            // locked. If no such tab exists, the null-conditional chain falls back to an empty
            // list and nothing changes.
            var panels = ComponentManager.Ribbon.Tabs.Where(x => x.GetType() == typeof(RibbonTab))
                            .FirstOrDefault(n => n.Name == Properties.Resources.RibbonTabName)?.Panels.Where(
                                n => n.Source.Name != AboutRibbonPanel.Name).ToList() ??
                        new System.Collections.Generic.List<Autodesk.Windows.RibbonPanel>();
            panels.ForEach(n => n.IsEnabled = state);
        }
    }
}
