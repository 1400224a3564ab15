namespace DraneDex.Model.Interfaces.Common
{
    /// <summary>
    /// A room of the building: an element with its number, outline and level.
    /// </summary>
    public interface IRoom : IElement, ISpatialElement
    {
    }
}
