namespace DraneDex.RevitManagers.CableRouting.TraceElements
{
    /// <summary>
    /// A conduit fitting of a trace network; cables pass between its connectors.
    /// </summary>
    public class TraceConduitFitting : TraceElement
    {
        public TraceConduitFitting(int id) : base(id)
        {
        }
    }
}
