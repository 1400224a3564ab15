/*
 * Product contract with part number, packing, weight and dimensions, linked to its device and
 * product model.
 */
using DraneDex.Model.Interfaces.JsonConverters;
using Newtonsoft.Json;

namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// Json.NET reads and writes this type through ProductJsonConverter.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn), JsonConverter(typeof(ProductJsonConverter))]
    public interface IProduct : IEntity
    {
        /// <summary>
        /// Key "I".
        /// </summary>
        [JsonProperty("I")]
        int Index { get; set; }
        string Type { get; set; }
        string PartNr { get; set; }
        double Packing { get; set; }
        double Weight { get; set; }
        double Depth { get; set; }
        double Height { get; set; }
        double Width { get; set; }
        IDevice Device { get; set; }
        IProductModel ProductModel { get; set; }
    }
}
