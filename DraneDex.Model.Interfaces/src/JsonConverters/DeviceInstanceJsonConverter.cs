using System;
using DraneDex.Model.Interfaces.Devices;
using Newtonsoft.Json.Converters;

namespace DraneDex.Model.Interfaces.JsonConverters
{
    /// <summary>
    /// Reads a saved device instance into a StubDeviceInstance that carries its values. Device
    /// setting instances, which take this converter from IDeviceInstance, are read into a
    /// StubCircuitBreakerSettingInstance. Writing is left to the default serializer.
    /// </summary>
    public class DeviceInstanceJsonConverter : CustomCreationConverter<IDeviceInstance>
    {
        public override IDeviceInstance Create(Type objectType) =>
            objectType.IsAssignableFrom(typeof(StubDeviceInstance))
                ? new StubDeviceInstance()
                : (IDeviceInstance)new StubCircuitBreakerSettingInstance();
    }
}
