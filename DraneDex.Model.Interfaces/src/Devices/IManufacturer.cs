/*
 * Manufacturer contract with a URL string and logo bytes.
 */
namespace DraneDex.Model.Interfaces.Devices
{
    public interface IManufacturer : IEntity
    {
        string Url { get; set; }
        byte[] Logo { get; set; }
    }
}
