/*
 * Checks that JsonPathConverter fills a flat property from a dotted path through nested objects,
 * and that a null value in the JSON leaves a property at its initialiser value.
 */
using DraneDex.Helpers.Common.Json;
using Newtonsoft.Json;
using NUnit.Framework;

namespace DraneDex.Tests.HelpersCommon
{
    [TestFixture]
    public class JsonPathConverterTests
    {
        [JsonConverter(typeof(JsonPathConverter))]
        private class Product
        {
            [JsonProperty("info.part.number")]
            public string PartNumber { get; set; }

            /// <summary>
            /// The initialiser value 7 is what the test expects to survive the JSON's null Count.
            /// </summary>
            public int Count { get; set; } = 7;
        }

        [Test]
        public void NestedPathsFillFlatPropertiesAndMissingOnesKeepDefaults()
        {
            var product = JsonConvert.DeserializeObject<Product>("{ \"info\": { \"part\": { \"number\": \"A-12\" } }, \"Count\": null }");

            Assert.That(product.PartNumber, Is.EqualTo("A-12"));
            Assert.That(product.Count, Is.EqualTo(7));
        }
    }
}
