/*
 * Contract for a model element that hosts devices, holding additional and auxiliary devices and a
 * reference element. The hosted devices are also kept as a JSON string in DevicesAsJson, which
 * RefreshDevicesAsJson brings up to date.
 */
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums.Devices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace DraneDex.Model.Interfaces.Devices
{
    public interface IDeviceContainer : IElement, INotifyPropertyChanged, IAdditionalDeviceContainer, IAuxiliaryDeviceContainer, IReferenceElement
    {
        string DevicesAsJson { get; set; }

        IList<IDevice> HostedDevices { get; set; }

        void RefreshDevicesAsJson();

        /// <summary>
        /// Returns the device ids as strings.
        /// </summary>
        IEnumerable<string> GetDeviceIds();

        IEnumerable<IDevice> GetAllDevices();

        /// <summary>
        /// Read-only enumeration of every device instance held.
        /// </summary>
        IEnumerable<IDeviceInstance> AllDeviceInstances { get; }

        /// <summary>
        /// Counts the modules of the given ModuleType across the devices.
        /// </summary>
        int GetAllModulesNumber(ModuleType moduleType);
        string AdditionalDevicesAsString { get; }
    }
}
