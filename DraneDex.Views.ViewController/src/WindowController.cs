/*
 * Broadcasts window requests through static events; each method raises its own event with a null
 * sender, so handlers cannot tell callers apart.
 */
using DraneDex.Views.ViewController.Events;

namespace DraneDex.Views.ViewController
{
    public class WindowController
    {
        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        public static void CloseWindow()
        {
            CloseWindowEvent?.Invoke(null, new CloseWindowEventArgs());
        }
        public static void ShowElectricalDataView()
        {
            ShowElectricalDataViewEvent?.Invoke(null, new ShowElectricalDataViewEventArgs());
        }
        public static event CloseWindowEvent CloseWindowEvent;
        public static event ShowElectricalDataViewEvent ShowElectricalDataViewEvent;
    }
}
