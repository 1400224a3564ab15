using Newtonsoft.Json;

namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// A catalogue property value held by list index.
    /// </summary>
    public interface IAbstractProperty : IEntity
    {
        /// <summary>
        /// Get the item index.
        /// </summary>
        int GetIndex();
        /// <summary>
        /// Matches this property against a name.
        /// </summary>
        bool Equals(string name);

    }
}
