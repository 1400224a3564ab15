using System;
using DraneDex.Model.Interfaces.Electrical;
using Newtonsoft.Json.Converters;

namespace DraneDex.Model.Interfaces.JsonConverters
{
    /// <summary>
    /// Reads a saved circuit-breaker setting instance into the stub that carries its values; writing is left to the
    /// default serializer.
    /// </summary>
    public class CircuitBreakerSettingInstanceJsonConverter : CustomCreationConverter<ICircuitBreakerSettingInstance>
    {
        public override ICircuitBreakerSettingInstance Create(Type objectType) => new StubCircuitBreakerSettingInstance();
    }
}
