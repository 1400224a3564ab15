using System;
using DraneDex.Model.Interfaces.Devices;
using Newtonsoft.Json.Converters;

namespace DraneDex.Model.Interfaces.JsonConverters
{
    /// <summary>
    /// Reads a saved product model into the stub that carries its values; writing is left to the
    /// default serializer.
    /// </summary>
    public class ProductModelJsonConverter : CustomCreationConverter<IProductModel>
    {
        public override IProductModel Create(Type objectType) => new StubProductModel();
    }
}
