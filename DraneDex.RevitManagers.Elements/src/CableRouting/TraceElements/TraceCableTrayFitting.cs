namespace DraneDex.RevitManagers.CableRouting.TraceElements
{
    /// <summary>
    /// A cable tray fitting of a trace network; cables pass between its connectors.
    /// </summary>
    public class TraceCableTrayFitting : TraceElement
    {
        public TraceCableTrayFitting(int id) : base(id)
        {
        }
    }
}
