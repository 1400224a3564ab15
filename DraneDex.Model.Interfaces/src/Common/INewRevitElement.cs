namespace DraneDex.Model.Interfaces.Common
{
    using Newtonsoft.Json;

    /// <summary>
    /// Interface for element with createAtCloseRevit
    /// </summary>
    public interface INewRevitElement : IElement
    {
        /// <summary>
        /// Hides the inherited Name so it is left out of the JSON written for these elements.
        /// </summary>
        [JsonIgnore]
        new string Name { get; set; }
    }
}
