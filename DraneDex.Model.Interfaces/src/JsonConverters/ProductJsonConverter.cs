using System;
using DraneDex.Model.Interfaces.Devices;
using Newtonsoft.Json.Converters;

namespace DraneDex.Model.Interfaces.JsonConverters
{
    /// <summary>
    /// Reads a saved product into the stub that carries its values; writing is left to the
    /// default serializer.
    /// </summary>
    public class ProductJsonConverter : CustomCreationConverter<IProduct>
    {
        public override IProduct Create(Type objectType) => new StubProduct();
    }
}
