/*
 * A per-language description, link and unit for a product model, linked by ProductModelId and the
 * ProductModel reference.
 */
namespace DraneDex.Model.Elements.Devices.Localizations
{
    public class ProductModelLocalization : ILocalization
    {
        public int Id { get; set; }

        public string LanguageTag { get; set; }

        public string Description { get; set; }

        public string Url { get; set; }

        public string Unit { get; set; }

        public int ProductModelId { get; set; }

        public virtual ProductModel ProductModel { get; set; }
    }
}
