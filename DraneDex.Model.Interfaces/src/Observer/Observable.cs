namespace DraneDex.Model.Interfaces.Observer
{
    /// <summary>
    /// Base of a shared observable value of type T.
    /// </summary>
    public class Observable<T>
    {
    }
}
