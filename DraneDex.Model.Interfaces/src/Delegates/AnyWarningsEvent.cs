/*
 * Handler signature for the event exposed by IWarningsController, carrying AnyWarningsEventArgs.
 */
namespace DraneDex.Model.Interfaces.Delegates
{
    public delegate void AnyWarningsEvent(object sender, AnyWarningsEventArgs args);
}
