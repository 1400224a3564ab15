/*
 * Holds four side values (bottom, left, right, top) whose JSON property names are the single
 * letters B, L, R and T, and SizeJsonConverter is attached to the interface. Each side also has a
 * Feet counterpart, which JSON skips.
 */
namespace DraneDex.Model.Interfaces.Common
{
    using Newtonsoft.Json;
    using DraneDex.Model.Interfaces.JsonConverters;

    [JsonConverter(typeof(SizeJsonConverter))]
    public interface ISize
    {
        [JsonProperty("B")]
        double Bottom { get; set; }

        [JsonProperty("L")]
        double Left { get; set; }


        [JsonProperty("R")]
        double Right { get; set; }

        [JsonProperty("T")]
        double Top { get; set; }

        [JsonIgnore]
        double BottomFeet { get; set; }

        [JsonIgnore]
        double LeftFeet { get; set; }

        [JsonIgnore]
        double RightFeet { get; set; }

        [JsonIgnore]
        double TopFeet { get; set; }
    }
}
