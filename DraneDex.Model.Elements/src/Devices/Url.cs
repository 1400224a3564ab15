/*
 * Builds a product web link from a manufacturer-specific prefix and the product's part number. For
 * one manufacturer the prefix depends on the current UI language; every other manufacturer gets an
 * empty prefix, so the link is the bare part number.
 */
namespace DraneDex.Model.Elements.Devices
{
    using System.Globalization;

    public class Url
    {
        private const string ZallanexElectricName = "Zallanex Electric";

        private const string ZallanexElectricEnUrl = "https://www.se.com/en/product/";

        private const string ZallanexElectricRuUrl = "https://www.se.com/ru/ru/product/";

        public static string GetUrl(Product product)
        {
            return GetUrlPrefix(product) + product.PartNr;
        }

        private static string GetUrlPrefix(Product product)
        {
            // Compares the name exactly, so any difference in spelling or case falls to the empty
            // prefix.
            switch (product.ProductModel.Manufacturer.Name)
            {
                case ZallanexElectricName:
                    return GetZallanexElectricUrl();
                default:
                    return string.Empty;
            }
        }

        private static string GetZallanexElectricUrl()
        {
            // A two-letter language "ru" selects the localized prefix; every other culture gets
            // the English one.
            switch (CultureInfo.CurrentCulture.TwoLetterISOLanguageName)
            {
                case "ru":
                    return ZallanexElectricRuUrl;
                default:
                    return ZallanexElectricEnUrl;
            }
        }
    }
}
