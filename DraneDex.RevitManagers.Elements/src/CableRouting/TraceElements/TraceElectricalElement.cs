namespace DraneDex.RevitManagers.CableRouting.TraceElements
{
    /// <summary>
    /// An electrical family instance joined to a trace network that is not in the electrical model.
    /// </summary>
    public class TraceElectricalElement : TraceNetworkElement
    {
        public TraceElectricalElement(int id) : base(id)
        {
        }
    }
}
