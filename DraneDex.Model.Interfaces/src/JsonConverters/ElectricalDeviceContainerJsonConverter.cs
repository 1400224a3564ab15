using System;
using DraneDex.Model.Interfaces.Devices;
using Newtonsoft.Json.Converters;

namespace DraneDex.Model.Interfaces.JsonConverters
{
    /// <summary>
    /// Reads a saved device container into the stub that carries its values; writing is left to the
    /// default serializer.
    /// </summary>
    public class ElectricalDeviceContainerJsonConverter : CustomCreationConverter<IElectricalDeviceContainer>
    {
        public override IElectricalDeviceContainer Create(Type objectType) => new StubElectricalDeviceContainer();
    }
}
