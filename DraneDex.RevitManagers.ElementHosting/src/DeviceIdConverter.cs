/*
 * Combines a product's model id and product id into one double: the model id goes before the point
 * and the product id's digits, reversed, go after it.
 */
using System;
using System.Globalization;
using System.Linq;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.RevitManagers.ElementHosting.Devices
{
    internal class DeviceIdConverter
    {
        internal static double GetDeviceIdAsDouble(IProduct product)
        {
            var productId = product.Id;
            var productModelId = product.ProductModel.Id;
            // Reversing keeps trailing zeros. For example, model 12 with product 340 gives
            // "12.043", while product 34 gives "12.43", so the two stay distinct; a string that
            // does not parse yields -1.
            var doubleAsString = $"{productModelId}.{new string(productId.ToString().ToCharArray().AsEnumerable().Reverse().ToArray())}";
            return double.TryParse(doubleAsString, NumberStyles.Number, CultureInfo.InvariantCulture, out double doubleValue) ? doubleValue : -1;
        }
    }
}
