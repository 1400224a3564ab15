/*
 * Manufacturer record with a name, a web address and a logo held as raw bytes.
 */
namespace DraneDex.Model.Elements.Devices
{
    using Interfaces.Devices;

    public class Manufacturer : IManufacturer
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Url { get; set; }

        public byte[] Logo { get; set; }
    }
}
