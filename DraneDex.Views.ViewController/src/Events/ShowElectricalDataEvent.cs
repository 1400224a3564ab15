/*
 * Defines an empty argument class and matching handler delegate for showing the electrical data
 * view.
 */
namespace DraneDex.Views.ViewController.Events
{
    public class ShowElectricalDataViewEventArgs
    {
        #region constructor
        public ShowElectricalDataViewEventArgs() 
        { }
        #endregion
    }

    public delegate void ShowElectricalDataViewEvent (object sender, ShowElectricalDataViewEventArgs args);
}
