using System;
using DraneDex.Model.Interfaces.Electrical;
using Newtonsoft.Json.Converters;

namespace DraneDex.Model.Interfaces.JsonConverters
{
    /// <summary>
    /// Reads a saved switch-disconnector instance into the stub that carries its values; writing is left to the
    /// default serializer.
    /// </summary>
    public class SwitchDisconnectorInstanceJsonConverter : CustomCreationConverter<ISwitchDisconnectorInstance>
    {
        public override ISwitchDisconnectorInstance Create(Type objectType) => new StubSwitchDisconnectorInstance();
    }
}
