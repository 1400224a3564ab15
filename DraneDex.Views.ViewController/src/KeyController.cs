/*
 * Broadcasts escape through a static event; Escape raises it with a null sender, doing nothing
 * without subscribers.
 */
using DraneDex.Views.ViewController.Events;

namespace DraneDex.Views.ViewController
{
    public class KeyController 
    {
        public static void Escape()
        {
            EscapeEvent?.Invoke(null, new EscapeEventArgs());
        }
        
        public static event EscapeEvent EscapeEvent;
    }
}
