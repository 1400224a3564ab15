/*
 * Remote control auxiliary device contract, limited by one-device-allowed, with its poles as a
 * list and as a string.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DraneDex.Model.Interfaces.Devices
{
    public interface IRemoteControlDevice : IAuxiliaryDevice, IDevice, IEntity, IOneDeviceAllowed
    {
        List<IPoles> PolesList { get; }
        string PolesListAsString { get; }
    }
}
