/*
 * Requires implementers to expose a readable and writable language tag string.
 */
namespace DraneDex.Model.Elements.Devices.Localizations
{
    public interface ILocalization
    {
        string LanguageTag { get; set; }
    }
}
