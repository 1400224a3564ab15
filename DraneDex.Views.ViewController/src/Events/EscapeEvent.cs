/*
 * Defines an empty argument class and matching handler delegate for escape notifications.
 */
namespace DraneDex.Views.ViewController.Events
{
    public class EscapeEventArgs
    {
        #region constructor
        public EscapeEventArgs() 
        { }
        #endregion
    }

    public delegate void EscapeEvent (object sender, EscapeEventArgs args);
}
