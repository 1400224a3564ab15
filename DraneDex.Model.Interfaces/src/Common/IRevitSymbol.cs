/*
 * Symbol contract that JSON handles through RevitSymbolJsonConverter; its reference back to the
 * family is marked JsonIgnore.
 */
namespace DraneDex.Model.Interfaces.Common
{
    using Newtonsoft.Json;
    using DraneDex.Model.Interfaces.JsonConverters;

    /// <summary>
    /// Interface for a RevitSymbol
    /// </summary>
    [JsonConverter(typeof(RevitSymbolJsonConverter))]
    public interface IRevitSymbol : INewRevitElement, IRevitFamilyParameters
    {
        [JsonIgnore]
        IRevitFamily RevitFamily { get; }
    }
}
