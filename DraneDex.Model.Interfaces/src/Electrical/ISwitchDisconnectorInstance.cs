/*
 * A placed switch disconnector that exposes the ISwitchDisconnector it is built on and its
 * ITripUnitInstance; its JSON goes through SwitchDisconnectorInstanceJsonConverter.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.JsonConverters;

namespace DraneDex.Model.Interfaces.Electrical
{
    [JsonObject(MemberSerialization.OptIn)]
    [JsonConverter(typeof(SwitchDisconnectorInstanceJsonConverter))]
    public interface ISwitchDisconnectorInstance : IDeviceInstance, IElement, INotifyPropertyChanged
    {
        ISwitchDisconnector SwitchDisconnector { get; }
        /// <summary>
        /// The new modifier hides a same-named member of a base interface, so callers holding the
        /// base type reach that member rather than this typed one.
        /// </summary>
        new ITripUnitInstance TripUnitInstance { get; set; }
    }
}
