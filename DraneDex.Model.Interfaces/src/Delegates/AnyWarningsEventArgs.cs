namespace DraneDex.Model.Interfaces.Delegates
{
    /// <summary>
    /// Arguments of the AnyWarningsEvent.
    /// </summary>
    public class AnyWarningsEventArgs
    {
    }
}
