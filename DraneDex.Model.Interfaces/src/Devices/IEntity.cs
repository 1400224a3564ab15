using Newtonsoft.Json;

namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// Id and name are common to every entity; Name is never serialized, so it must be rebuilt
    /// after loading.
    /// </summary>
    public interface IEntity
    {
        /// <summary>
        /// Gets or sets device element id.
        /// </summary>
        [JsonProperty]
        int Id { get; set; }

        /// <summary>
        /// Gets or sets device name.
        /// </summary>
        [JsonIgnore]
        string Name { get; set; }
    }
}
