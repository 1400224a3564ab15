/*
 * A per-language name and description for a product, linked by ProductId and the Product
 * reference.
 */
namespace DraneDex.Model.Elements.Devices.Localizations
{
    public class ProductLocalization : ILocalization
    {
        public int Id { get; set; }

        public string LanguageTag { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int ProductId { get; set; }

        public virtual Product Product { get; set; }
    }
}
