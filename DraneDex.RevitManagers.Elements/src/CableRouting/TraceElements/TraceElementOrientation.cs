namespace DraneDex.RevitManagers.CableRouting.TraceElements
{
    /// <summary>
    /// Direction of a straight trace element: None until its end points are read.
    /// </summary>
    public enum TraceElementOrientation
    {
        None,
        Horizontal,
        Vertical,
        Inclined
    }
}
