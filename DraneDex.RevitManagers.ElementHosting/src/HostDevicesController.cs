/*
 * Exposes the device-hosting operations as an IHostDevicesController and keeps no state of its
 * own: each member forwards to HostPanelDevicesController, HostDeviceInstanceParameters,
 * HostDevicesStaticData or DeviceIdConverter. Disposing it clears the shared static caches in
 * HostDevicesStaticData, which affects every user of those caches, not only this instance.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.RevitManagers.ElementHosting.Devices
{
    public class HostDevicesController : IHostDevicesController, IDisposable
    {
        #region Внешние методы

        public void RefreshAssembly(IElectricalPanel electricalPanel) => HostPanelDevicesController.RefreshAssembly(electricalPanel);
        public void RenameAssembly(IElectricalPanel electricalPanel) => HostPanelDevicesController.RenameAssembly(electricalPanel);
        public void RenameAssemblies() => HostDevicesStaticData.RenameAssemblies();
        public void SetDeviceParameters(IElectrical element) => HostDeviceInstanceParameters.SetDeviceParameters(element);
        public void SetElectricalCircuitDesignation(IElectricalCircuit electricalCircuit) => HostDeviceInstanceParameters.SetElectricalCircuitDesignation(electricalCircuit);
        public void SetPowerElectricalDevicesDesignation(IElectricalDeviceContainer deviceContainer, IDevice device) => HostDeviceInstanceParameters.SetPowerElectricalDevicesDesignation(deviceContainer, device);
        public void HostDevices(IElectricalPanel electricalPanel) => HostPanelDevicesController.HostDevices(electricalPanel);
        public void HostDevices(IDeviceContainer deviceContainer) => HostPanelDevicesController.HostDevices(deviceContainer);
        public double GetDeviceIdAsDouble(IProduct product) => DeviceIdConverter.GetDeviceIdAsDouble(product);
        /// <summary>
        /// Static, so it can be called with just a document and an id, without a controller
        /// instance.
        /// </summary>
        public static List<FamilyInstance> GetDeviceInstancesSets(Document document, int id) => HostPanelDevicesController.GetDeviceInstancesSets(document, id);

        #endregion Внешние методы

        #region Реализация интерфейса IDisposable

        /// <summary>
        /// Touching HostDevicesStaticData can fail to load its type or assembly. Those three
        /// exceptions are swallowed so disposal does not throw for them, while any other exception
        /// still propagates.
        /// </summary>
        public void Dispose()
        {
            try
            {
                HostDevicesStaticData.Reset();
            }
            catch (System.IO.FileLoadException) { }
            catch (System.IO.FileNotFoundException) { }
            catch (TypeInitializationException) { }
        }

        #endregion Реализация интерфейса IDisposable
    }
}
