/*
 * Defines an empty argument class and matching handler delegate for close-window notifications.
 */
namespace DraneDex.Views.ViewController.Events
{
    public class CloseWindowEventArgs
    {
        #region constructor
        public CloseWindowEventArgs() 
        { }
        #endregion
    }

    public delegate void CloseWindowEvent (object sender, CloseWindowEventArgs args);
}
