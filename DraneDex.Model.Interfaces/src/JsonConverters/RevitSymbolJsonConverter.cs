using System;
using DraneDex.Model.Interfaces.Common;
using Newtonsoft.Json.Converters;

namespace DraneDex.Model.Interfaces.JsonConverters
{
    /// <summary>
    /// Reads a saved family symbol into the stub that carries its values; writing is left to the
    /// default serializer.
    /// </summary>
    public class RevitSymbolJsonConverter : CustomCreationConverter<IRevitSymbol>
    {
        public override IRevitSymbol Create(Type objectType) => new StubRevitSymbol();
    }
}
