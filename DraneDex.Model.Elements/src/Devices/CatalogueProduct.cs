/*
 * Catalogue entry read from JSON, where the "id" field fills Reference and "ean" fills EAN, with
 * the custom JsonPathConverter attached to the whole class.
 */
using DraneDex.Helpers.Common.Json;
using Newtonsoft.Json;

namespace DraneDex.Model.Elements.Devices
{
    [JsonConverter(typeof(JsonPathConverter))]
    public class CatalogueProduct
    {
        [JsonProperty("id")]
        public string Reference { get; set; }

        [JsonProperty("ean")]
        public string EAN { get; set; }

        public string Description { get; set; }
    }
}
