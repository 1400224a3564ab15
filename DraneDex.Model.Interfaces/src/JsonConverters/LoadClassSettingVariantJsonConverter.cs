using System;
using DraneDex.Model.Interfaces.Electrical;
using Newtonsoft.Json.Converters;

namespace DraneDex.Model.Interfaces.JsonConverters
{
    /// <summary>
    /// Reads a saved load-class setting variant into the stub that carries its values; writing is left to the
    /// default serializer.
    /// </summary>
    public class LoadClassSettingVariantJsonConverter : CustomCreationConverter<ILoadClassSettingVariant>
    {
        public override ILoadClassSettingVariant Create(Type objectType) => new StubLoadClassSettingVariant();
    }
}
