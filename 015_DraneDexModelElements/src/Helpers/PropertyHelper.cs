namespace DraneDex.Model.Elements.Helpers
{
    /// <summary>
    /// Holds no members.
    /// </summary>
    public class PropertyHelper
    {
    }
}
