namespace DraneDex.RevitManagers.CableRouting.TraceElements
{
    /// <summary>
    /// A cable tray of a trace network.
    /// </summary>
    public class TraceCableTray : TraceCableTrayConduit
    {
        public TraceCableTray(int id) : base(id)
        {
        }
    }
}
