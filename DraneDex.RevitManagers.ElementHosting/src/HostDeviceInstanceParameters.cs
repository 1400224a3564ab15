/*
 * Writes device data and electrical designations into the parameters of a Revit family instance
 * that represents a panel's set of devices. Entry methods take a circuit, panel or device
 * container and resolve its electrical panel. They get that panel's cached
 * HostPanelDevicesController from HostDevicesStaticData, ask it for the family instance, and run
 * the parameter writes inside DocumentController transactions. The instance has eight numbered
 * device slots, each a group of parameters whose names come from
 * DeviceInstancesSetFamilyCreator.GetParameterName; occupied slots get product data and the rest
 * are cleared. Writing device slots is skipped while UpdateInstanceLock is held.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.RevitData;
using DraneDex.Resources.Common.Revit;
using DraneDex.RevitManagers.Families.InstanceCreators;

namespace DraneDex.RevitManagers.ElementHosting.Devices
{
    internal class HostDeviceInstanceParameters
    {
        #region Внешние методы

        internal static void SetDeviceParameters(IElectrical electrical)
        {
            // While the lock is held nothing is written, and the assembly check below does not run
            // either.
            if (UpdateInstanceLock.Locked)
                return;

            // Throws for anything that is neither a circuit nor a panel; a circuit without a panel
            // ends the call here.
            var electricalPanel = GetElectricalPanel(electrical);
            if (electricalPanel is null)
                return;

            var devicesHostController = HostDevicesStaticData.HostControllerInstance(electricalPanel);
            // Unlike the designation entry points, this result is not null-checked here;
            // SetDeviceInstances itself returns early for a null or invalid instance.
            var devicesFamilyInstance = devicesHostController.GetDevicesFamilyInstance(electrical, false);
            // The current DeleteAllWarnings setting is saved, forced to true for these
            // transactions, and put back at the end.
            var deleteAllWarnings = DocumentController.DeleteAllWarnings;
            DocumentController.DeleteAllWarnings = true;
            DocumentController.ExecuteTransaction(() => SetDeviceInstances(devicesFamilyInstance, electrical.Devices), TransactionNames.ParameterSet);
            // The assembly check runs in its own transaction only when TransactionIsOpened reports
            // no open transaction; otherwise it is not run.
            if (!DocumentController.TransactionIsOpened())
                DocumentController.ExecuteTransaction(() => devicesHostController.CheckAssemblyContains(devicesFamilyInstance), TransactionNames.AssemblyEdit);
            DocumentController.DeleteAllWarnings = deleteAllWarnings;
        }

        /// <summary>
        /// Rewrites only the circuit designation and panel name on the circuit's device-set
        /// instance. Returns without writing when the circuit has no panel or no instance is found.
        /// </summary>
        internal static void SetElectricalCircuitDesignation(IElectricalCircuit electricalCircuit)
        {
            var electricalPanel = GetElectricalPanel(electricalCircuit);
            if (electricalPanel is null)
                return;

            var devicesFamilyInstance = HostDevicesStaticData.HostControllerInstance(electricalPanel).GetDevicesFamilyInstance(electricalCircuit, true);
            if (devicesFamilyInstance is null)
                return;

            DocumentController.ExecuteTransaction(() => SetElectricalCircuitDesignation(devicesFamilyInstance, electricalCircuit), TransactionNames.ParameterSet);
        }

        /// <summary>
        /// A null device ends the call before any panel or instance lookup; the panel is resolved
        /// from the container's ReferenceElectrical.
        /// </summary>
        internal static void SetPowerElectricalDevicesDesignation(IElectricalDeviceContainer deviceContainer, IDevice device)
        {
            if (device is null)
                return;

            var electricalPanel = GetElectricalPanel(deviceContainer.ReferenceElectrical);
            if (electricalPanel is null)
                return;

            var devicesFamilyInstance = HostDevicesStaticData.HostControllerInstance(electricalPanel).GetDevicesFamilyInstance(deviceContainer.ReferenceElectrical, true);
            if (devicesFamilyInstance is null)
                return;

            DocumentController.ExecuteTransaction(() => SetPowerElectricalDevicesDesignation(devicesFamilyInstance, deviceContainer, device), TransactionNames.ParameterSet);
        }

        /// <summary>
        /// Maps a circuit to its panel, which may be null, and a panel to itself; any other
        /// element, including null, throws ArgumentOutOfRangeException.
        /// </summary>
        private static IElectricalPanel GetElectricalPanel(IElement element)
        {
            switch (element)
            {
                case IElectricalCircuit electricalCircuit:
                    return electricalCircuit.ElectricalPanel;
                case IElectricalPanel electricalPanel:
                    return electricalPanel;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion Внешние методы

        #region Внутренние методы

        /// <summary>
        /// A switch disconnector is written into slot 1 with the container's circuit-breaker
        /// designation. The reference electrical's type then selects the circuit or panel branch;
        /// any other type matches neither case.
        /// </summary>
        internal static void SetPowerDeviceParameters(FamilyInstance familyInstance, IElectricalDeviceContainer electricalDeviceContainer, IDevice device)
        {
            if (device is ISwitchDisconnector switchDisconnector)
                SetDeviceParameters(familyInstance, switchDisconnector, 1, electricalDeviceContainer.CircuitBreakerDesignation);

            switch (electricalDeviceContainer.ReferenceElectrical.ElectricalType)
            {
                case ElectricalType.ElectricalCircuit:
                    SetPowerCircuitDeviceParameters(familyInstance, electricalDeviceContainer, device);
                    break;

                case ElectricalType.ElectricalPanel:
                    SetPowerPanelDeviceParameters(familyInstance, electricalDeviceContainer, device);
                    break;
            }
        }

        private static void SetPowerCircuitDeviceParameters(FamilyInstance familyInstance, IElectricalDeviceContainer electricalDeviceContainer, IDevice device)
        {

        }

        private static void SetPowerPanelDeviceParameters(FamilyInstance familyInstance, IElectricalDeviceContainer electricalDeviceContainer, IDevice device)
        {
            if (!(device is EnergyMeter energyMeter))
                return;
        }

        /// <summary>
        /// Both arguments arrive as object and must be a FamilyInstance and a boxed int, or
        /// ArgumentException is thrown. The slot at that index is then cleared; an index outside 1
        /// to 8 leaves everything untouched.
        /// </summary>
        internal static void ResetDeviceParameters(object familyInstanceObject, object indexObject)
        {
            if (!(familyInstanceObject is FamilyInstance familyInstance) || !(indexObject is int index))
                throw new ArgumentException();

            SetDeviceParameters(familyInstance, null, index);
        }

        #endregion Внутренние методы

        #region Внутренние методы: Electrical sets

        /// <summary>
        /// The common slot 1 designation is written first, then the reference electrical's type
        /// picks the circuit or panel overload.
        /// </summary>
        internal static void SetPowerElectricalDevicesDesignation(FamilyInstance familyInstance, IElectricalDeviceContainer electricalDeviceContainer, IDevice device)
        {
            SetCommonPowerElectricalDevicesDesignation(familyInstance, electricalDeviceContainer, device);

            var electrical = electricalDeviceContainer.ReferenceElectrical;
            switch (electricalDeviceContainer.ReferenceElectrical.ElectricalType)
            {
                case ElectricalType.ElectricalCircuit:
                    SetPowerElectricalDevicesDesignation(familyInstance, electrical.AsElectricalCircuit, device);
                    break;

                case ElectricalType.ElectricalPanel:
                    SetPowerElectricalDevicesDesignation(familyInstance, electrical.AsElectricalPanel, device);
                    break;
            }
        }

        /// <summary>
        /// Only switch disconnectors get a designation here, always in slot 1. There is no
        /// null-conditional, so the slot 1 Designation parameter has to exist on the family.
        /// </summary>
        private static void SetCommonPowerElectricalDevicesDesignation(FamilyInstance familyInstance, IElectricalDeviceContainer electricalDeviceContainer, IDevice device)
        {
            if (!(device is ISwitchDisconnector))
                return;

            familyInstance.LookupParameter(DeviceInstancesSetFamilyCreator.GetParameterName(1, DeviceInstanceParameter.Designation))
                          .Set(electricalDeviceContainer.CircuitBreakerDesignation);
        }

        private static void SetPowerElectricalDevicesDesignation(FamilyInstance familyInstance, IElectricalCircuit electricalCircuit, IDevice device)
        {
        }

        private static void SetPowerElectricalDevicesDesignation(FamilyInstance familyInstance, IElectricalPanel electricalPanel, IDevice device)
        {
        }

        #endregion Внутренние методы: Electrical sets

        #region Внутренние методы: Electrical parameters

        /// <summary>
        /// Dispatches on the element's runtime type; anything else throws
        /// ArgumentOutOfRangeException with the element's text as message, or a null message when
        /// the element is null.
        /// </summary>
        internal static void SetParameters(FamilyInstance familyInstance, IElement element)
        {
            switch (element)
            {
                case IElectricalCircuit electricalCircuit:
                    SetElectricalCircuitParameters(familyInstance, electricalCircuit);
                    break;

                case IElectricalPanel electricalPanel:
                    SetElectriaclPanelParameters(familyInstance, electricalPanel);
                    break;

                default:
                    throw new ArgumentOutOfRangeException(element?.ToString());
            }
        }

        private static void SetElectricalCircuitParameters(FamilyInstance familyInstance, IElectricalCircuit electricalCircuit)
        {
            // The owner parameter holds the circuit's Id as text and is addressed by the shared
            // parameter's GUID rather than by name.
            familyInstance.SetParameter(SytaDorSharedParameters.Id_Owner.Guid, electricalCircuit.Id.ToString());
            SetElectricalCircuitDesignation(familyInstance, electricalCircuit);
        }

        /// <summary>
        /// A panel gets only its owner id and name; no circuit designation is written.
        /// </summary>
        private static void SetElectriaclPanelParameters(FamilyInstance familyInstance, IElectricalPanel electricalPanel)
        {
            familyInstance.SetParameter(SytaDorSharedParameters.Id_Owner.Guid, electricalPanel.Id.ToString());
            familyInstance.SetParameter(SytaDorSharedParameters.Panel_Name.Guid, electricalPanel.Name);
        }

        #endregion Внутренние методы: Electrical parameters

        #region Внутренние методы: Device instances

        /// <summary>
        /// Always walks exactly eight slots: device i goes to slot i+1, slots past the device count
        /// are cleared, and devices beyond the eighth are not written. For example, three devices
        /// fill slots 1 to 3 and clear slots 4 to 8.
        /// </summary>
        internal static void SetDeviceInstances(FamilyInstance familyInstance, IDeviceContainer deviceContainer)
        {
            if (!(familyInstance?.IsValidObject ?? false))
                return;

            // Materialised once so the loop can count it and index into it.
            var devices = deviceContainer.GetAllDevices().ToList();
            for (int i = 0; i < 8; i++)
            {
                // A designation is passed only for a concrete SwitchDisconnector in an electrical
                // container whose reference electrical has IsPower set. Every other device gets
                // null, which ends up as an empty string.
                if (i < devices.Count)
                    SetDeviceParameters(familyInstance, devices[i], i + 1, deviceContainer is IElectricalDeviceContainer electricalDeviceContainer &&
                                                                           electricalDeviceContainer.ReferenceElectrical.IsPower &&
                                                                           devices[i] is SwitchDisconnector
                                                                                ? electricalDeviceContainer.CircuitBreakerDesignation : null);
                else
                    SetDeviceParameters(familyInstance, null, i + 1);
            }
        }


        /// <summary>
        /// Returns without writing for a null or invalid instance and for any index outside 1 to 8.
        /// A null device or a cable clears its slot, so for a breaker followed by a cable, slot 2
        /// ends up hidden and empty. Parameters missing from the family are skipped through the
        /// null-conditional calls.
        /// </summary>
        private static void SetDeviceParameters(FamilyInstance familyInstance, IDevice device, int index, string designation = null)
        {
            if (!(!(familyInstance is null) && familyInstance.IsValidObject && index >= 1) || index > 8)
                return;

            if (!(device is null) && !(device is AbstractCable))
            {
                familyInstance.LookupParameter(DeviceInstancesSetFamilyCreator.GetParameterName(index, DeviceInstanceParameter.IsVisible))?.Set(1);
                // A missing designation is written as an empty string rather than null.
                familyInstance.LookupParameter(DeviceInstancesSetFamilyCreator.GetParameterName(index, DeviceInstanceParameter.Designation))?.Set(designation ?? string.Empty);
                familyInstance.LookupParameter(DeviceInstancesSetFamilyCreator.GetParameterName(index, DeviceInstanceParameter.Name))?.Set(device.Product.Name);
                familyInstance.LookupParameter(DeviceInstancesSetFamilyCreator.GetParameterName(index, DeviceInstanceParameter.Model))?.Set(device.ModelAsString);
                familyInstance.LookupParameter(DeviceInstancesSetFamilyCreator.GetParameterName(index, DeviceInstanceParameter.PartNr))?.Set(device.Product.PartNr);
                // A product model without a manufacturer passes a null name.
                familyInstance.LookupParameter(DeviceInstancesSetFamilyCreator.GetParameterName(index, DeviceInstanceParameter.Manufacturer))?.Set(device.Product.ProductModel.Manufacturer?.Name);
                familyInstance.LookupParameter(DeviceInstancesSetFamilyCreator.GetParameterName(index, DeviceInstanceParameter.Unit))?.Set(device.Product.ProductModel.Unit);
                // Mass is stored as text rather than as a number.
                familyInstance.LookupParameter(DeviceInstancesSetFamilyCreator.GetParameterName(index, DeviceInstanceParameter.Mass))?.Set(device.Product.Weight.ToString());
            }
            else
            {
                // Clearing sets IsVisible to 0 and every text field, including mass, to an empty
                // string.
                familyInstance.LookupParameter(DeviceInstancesSetFamilyCreator.GetParameterName(index, DeviceInstanceParameter.IsVisible))?.Set(0);
                familyInstance.LookupParameter(DeviceInstancesSetFamilyCreator.GetParameterName(index, DeviceInstanceParameter.Designation))?.Set(string.Empty);
                familyInstance.LookupParameter(DeviceInstancesSetFamilyCreator.GetParameterName(index, DeviceInstanceParameter.Name))?.Set(string.Empty);
                familyInstance.LookupParameter(DeviceInstancesSetFamilyCreator.GetParameterName(index, DeviceInstanceParameter.Model))?.Set(string.Empty);
                familyInstance.LookupParameter(DeviceInstancesSetFamilyCreator.GetParameterName(index, DeviceInstanceParameter.PartNr))?.Set(string.Empty);
                familyInstance.LookupParameter(DeviceInstancesSetFamilyCreator.GetParameterName(index, DeviceInstanceParameter.Manufacturer))?.Set(string.Empty);
                familyInstance.LookupParameter(DeviceInstancesSetFamilyCreator.GetParameterName(index, DeviceInstanceParameter.Unit))?.Set(string.Empty);
                familyInstance.LookupParameter(DeviceInstancesSetFamilyCreator.GetParameterName(index, DeviceInstanceParameter.Mass))?.Set(string.Empty);
            }
        }


        /// <summary>
        /// Prefers the circuit's own designation and falls back to its number when the designation
        /// is null or empty; for example, an empty designation with number "3" writes "3". A
        /// circuit without a panel writes a null panel name.
        /// </summary>
        internal static void SetElectricalCircuitDesignation(FamilyInstance familyInstance, IElectricalCircuit electricalCircuit)
        {
            var designation = !string.IsNullOrEmpty(electricalCircuit.CircuitDesignation) ? electricalCircuit.CircuitDesignation : electricalCircuit.CircuitNumber;
            familyInstance.SetParameter(SytaDorSharedParameters.Circuit_Designation.Guid, designation);
            familyInstance.SetParameter(SytaDorSharedParameters.Panel_Name.Guid, electricalCircuit.ElectricalPanel?.Name);
        }

        /// <summary>
        /// Writes only the panel name; the owner id is written by SetParameters.
        /// </summary>
        internal static void SetElectricalPanelDesignation(FamilyInstance familyInstance, IElectricalPanel electricalPanel)
        {
            familyInstance.SetParameter(SytaDorSharedParameters.Panel_Name.Guid, electricalPanel.Name);
        }
        #endregion Внутренние методы: Device instances

    }
}
