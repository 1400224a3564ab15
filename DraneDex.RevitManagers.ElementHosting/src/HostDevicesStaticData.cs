/*
 * Keeps process-wide static state for device hosting: one HostPanelDevicesController per
 * electrical panel, created on first request and then reused, and a pending batch of assembly
 * instances mapped to the type names they should get. RenameAssemblies applies the batch in one
 * transaction and drops it, and Reset drops both collections. The properties recreate a dictionary
 * whenever its field has been nulled, so callers going through them never see null.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.RevitData;
using DraneDex.Resources.Common.Revit;

namespace DraneDex.RevitManagers.ElementHosting.Devices
{
    public class HostDevicesStaticData
    {
        /// <summary>
        /// The value is the panel name captured when the assembly was queued, not read again at
        /// rename time.
        /// </summary>
        private static Dictionary<AssemblyInstance, string> _assemblyInstancesToRename = new Dictionary<AssemblyInstance, string>();
        private static Dictionary<IElectricalPanel, HostPanelDevicesController> _hostDevicesControllers = new Dictionary<IElectricalPanel, HostPanelDevicesController>();

        private static Dictionary<AssemblyInstance, string> AssemblyInstancesToRename { get => _assemblyInstancesToRename ?? (_assemblyInstancesToRename = new Dictionary<AssemblyInstance, string>()); }
        private static Dictionary<IElectricalPanel, HostPanelDevicesController> HostDevicesControllers { get => _hostDevicesControllers ?? (_hostDevicesControllers = new Dictionary<IElectricalPanel, HostPanelDevicesController>()); }

        internal static void AddAssemblyInstanceToRename(AssemblyInstance assemblyInstance, IElectricalPanel electricalPanel)
        {
            // An assembly queued again keeps its first name.
            if (!AssemblyInstancesToRename.ContainsKey(assemblyInstance))
                AssemblyInstancesToRename.Add(assemblyInstance, electricalPanel.Name);
        }

        internal static void RenameAssemblies()
        {
            void action()
            {
                foreach (var assemblyInstance in AssemblyInstancesToRename)
                    assemblyInstance.Key.AssemblyTypeName = assemblyInstance.Value;
            }
            DocumentController.ExecuteTransaction(action, TransactionNames.Rename);
            // Dropped after the transaction so the next batch starts empty; the property rebuilds
            // it on the next access.
            _assemblyInstancesToRename = null;
        }

        internal static bool HostControllerInstanceIsExists(IElectricalPanel electricalPanel) => HostDevicesControllers.ContainsKey(electricalPanel);

        /// <summary>
        /// The panel object is the dictionary key, so a later call with the same key returns the
        /// same controller along with its state.
        /// </summary>
        internal static HostPanelDevicesController HostControllerInstance(IElectricalPanel electricalPanel)
        {
            if (HostDevicesControllers.ContainsKey(electricalPanel))
                return HostDevicesControllers[electricalPanel];

            HostPanelDevicesController hostDevicesController = new HostPanelDevicesController(electricalPanel);
            HostDevicesControllers.Add(electricalPanel, hostDevicesController);
            return hostDevicesController;
        }

        internal static void Reset()
        {
            _assemblyInstancesToRename = null;
            _hostDevicesControllers = null;
        }
    }
}
