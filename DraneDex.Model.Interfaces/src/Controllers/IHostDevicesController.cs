/*
 * Disposable contract that hosts devices for a single device container or a whole panel, and keeps
 * panel assemblies, device parameters and circuit and device designations in step with the model.
 * RenameAssembly works on one panel, while RenameAssemblies takes no argument and covers them all.
 */
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using System;

namespace DraneDex.Model.Interfaces.Controllers
{
    public interface IHostDevicesController : IDisposable
    {
        void HostDevices(IDeviceContainer deviceContainer);

        void HostDevices(IElectricalPanel electricalPanel);

        void RefreshAssembly(IElectricalPanel electricalPanel);

        void RenameAssembly(IElectricalPanel electricalPanel);

        void RenameAssemblies();

        void SetDeviceParameters(IElectrical electrical);

        void SetElectricalCircuitDesignation(IElectricalCircuit electricalCircuit);

        void SetPowerElectricalDevicesDesignation(IElectricalDeviceContainer deviceContainer, IDevice device);

        /// <summary>
        /// Returns the product's device id converted to a double.
        /// </summary>
        double GetDeviceIdAsDouble(IProduct product);
    }
}
