namespace DraneDex.Model.Interfaces.Common
{
    using Newtonsoft.Json;

    /// <summary>
    /// Interface for parameter of a RevitFamily
    /// </summary>
    public interface IRevitFamilyParameters
    {
        /// <summary>
        /// Both parameters carry JsonIgnore and are not written when the model is saved.
        /// </summary>
        [JsonIgnore]
        string CodeFunction { get; set; }

        [JsonIgnore]
        string FamilyVersion { get; set; }
    }
}
