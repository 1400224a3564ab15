using Newtonsoft.Json;

namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// Only members marked JsonProperty are serialized.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public interface IPoles : IAbstractProperty, IEntity
    {
        /// <summary>
        /// Gets value of the number of poles.
        /// </summary>
        int PolesNumber { get; }

        /// <summary>
        /// Display text of the poles.
        /// </summary>
        string Value { get; }
    }
}
