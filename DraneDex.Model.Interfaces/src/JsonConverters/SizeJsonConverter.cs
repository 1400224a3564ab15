using System;
using DraneDex.Model.Interfaces.Common;
using Newtonsoft.Json.Converters;

namespace DraneDex.Model.Interfaces.JsonConverters
{
    /// <summary>
    /// Reads a saved size into the stub that carries its values; writing is left to the
    /// default serializer.
    /// </summary>
    public class SizeJsonConverter : CustomCreationConverter<ISize>
    {
        public override ISize Create(Type objectType) => new StubSize();
    }
}
