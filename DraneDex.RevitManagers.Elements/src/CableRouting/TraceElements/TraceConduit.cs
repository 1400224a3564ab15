namespace DraneDex.RevitManagers.CableRouting.TraceElements
{
    /// <summary>
    /// A conduit of a trace network.
    /// </summary>
    public class TraceConduit : TraceCableTrayConduit
    {
        public TraceConduit(int id) : base(id)
        {
        }
    }
}
