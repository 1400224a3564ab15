/*
 * Runs automatic equipment selection for one circuit, one panel or all panels, each following
 * broadly the same sequence. Under a calculate lock and a delete lock it prepares the
 * device-instance family and selects devices inside a document transaction. It then recalculates
 * circuit parameters and selects again, so the second pass works on the freshly calculated values,
 * before hosting devices and renaming assemblies. Progress-bar titles mark each stage, and the bar
 * is closed in finally. On a file-load or file-not-found exception, selection and calculation are
 * re-run directly, outside any transaction.
 */
using DraneDex.Controllers.DevicesManager.Selectors;
using DraneDex.Controllers.Locker;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.Common.Revit;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.RevitData;
using DraneDex.RevitManagers.Families.InstanceCreators;
using DraneDex.Views.ProgressBar;

namespace DraneDex.Controllers.DevicesManager
{
    /// <summary>
    /// Holds no fields; every call goes through the shared static controllers.
    /// </summary>
    public class ElectricalEquipmentSelector : IElectricalEquipmentSelector

    {
        public void SelectCircuitEquipment(IElectricalCircuit electricalCircuit)
        {
            // The calculate lock is held for the whole method including the catch handlers, while
            // the delete lock is released before any handler runs.
            using (new CalculateLock(false))
            {
                try
                {
                    using (new DeleteLock(false))
                    {
                        // The device-instance family is prepared before any selection runs.
                        FamilyCreatingManager.CreateDeviceInstancesSetFamily();
                        ProgressBarController.Title =
                            ProgressBarDescriptions.SelectionDevicesForCircuit + " " + electricalCircuit.Name;
                        // The first pass selects devices against the circuit's parameters as they
                        // stand.
                        DocumentController.ExecuteTransaction(
                            () => CircuitDeviceSelector
                                .SelectAndHostDevicesOfPowerElectricalCircuit(electricalCircuit),
                            TransactionNames.Refresh);
                        ProgressBarController.Title =
                            ProgressBarDescriptions.CalculationCircuitParameters + " " + electricalCircuit.Name;
                        // Recalculation sits between the two selection passes so the correction
                        // pass sees updated circuit values.
                        SytaDorController.ElectricalCalculator
                            .CalculateCircuitParameters(electricalCircuit.PowerElectrical.ResistanceReactance);
                        ProgressBarController.Title =
                            ProgressBarDescriptions.CorrectingEquipmentSelection ?? "";
                        // The second pass repeats the same selection on the recalculated circuit.
                        DocumentController.ExecuteTransaction(
                            () => CircuitDeviceSelector
                                .SelectAndHostDevicesOfPowerElectricalCircuit(electricalCircuit),
                            TransactionNames.Refresh);
                        // Hosting writes parameters in its own transaction, and assembly renaming
                        // then runs outside any transaction.
                        DocumentController.ExecuteTransaction(() =>
                            SytaDorController.HostDevicesController.HostDevices(electricalCircuit.Devices),
                            TransactionNames.ParameterSet);
                        SytaDorController.HostDevicesController.RenameAssemblies();
                    }
                }
                catch (System.IO.FileLoadException ex)
                {
                    // The fallback repeats selection and calculation without transactions,
                    // progress titles, hosting or renaming. An exception thrown here propagates
                    // after finally closes the progress bar.
                    CircuitDeviceSelector.SelectAndHostDevicesOfPowerElectricalCircuit(electricalCircuit);
                    SytaDorController.ElectricalCalculator.CalculateCircuitParameters(electricalCircuit
                        .PowerElectrical.ResistanceReactance);
                }
                catch (System.IO.FileNotFoundException ex)
                {
                    CircuitDeviceSelector.SelectAndHostDevicesOfPowerElectricalCircuit(electricalCircuit);
                    SytaDorController.ElectricalCalculator.CalculateCircuitParameters(electricalCircuit
                        .PowerElectrical.ResistanceReactance);
                }
                finally
                {
                    // Closes the bar on success, on a handled failure, or on an exception that
                    // escapes.
                    ProgressBarController.Close();
                }
            }
        }

        /// <summary>
        /// Panel variant of the same sequence: the title is set before the family is prepared, and
        /// hosting takes the whole panel.
        /// </summary>
        public void SelectCircuitEquipment(IElectricalPanel electricalPanel)
        {
            using (new CalculateLock(false))
            {
                try
                {
                    using (new DeleteLock(false))
                    {
                        ProgressBarController.Title =
                            ProgressBarDescriptions.SelectionDevicesForPanel + " " + electricalPanel.Name;
                        FamilyCreatingManager.CreateDeviceInstancesSetFamily();
                        DocumentController.ExecuteTransaction(
                            () => CircuitDeviceSelector.SelectDevicesOfElectricalPanel(electricalPanel),
                            TransactionNames.Refresh);
                        ProgressBarController.Title =
                            ProgressBarDescriptions.CalculationCircuitParameters ?? "";
                        // Goes through the null-guarded helper below, so a panel without
                        // calculation data still reaches the second selection pass.
                        CalculatePanelParameters(electricalPanel);
                        ProgressBarController.Title =
                            ProgressBarDescriptions.CorrectingEquipmentSelection ?? "";
                        DocumentController.ExecuteTransaction(
                            () => CircuitDeviceSelector.SelectDevicesOfElectricalPanel(electricalPanel),
                            TransactionNames.Refresh);
                        DocumentController.ExecuteTransaction(
                            () => SytaDorController.HostDevicesController.HostDevices(electricalPanel),
                            TransactionNames.ParameterSet);
                        SytaDorController.HostDevicesController.RenameAssemblies();
                    }
                }
                catch (System.IO.FileLoadException ex)
                {
                    CircuitDeviceSelector.SelectDevicesOfElectricalPanel(electricalPanel);
                    CalculatePanelParameters(electricalPanel);
                }
                catch (System.IO.FileNotFoundException ex)
                {
                    CircuitDeviceSelector.SelectDevicesOfElectricalPanel(electricalPanel);
                    CalculatePanelParameters(electricalPanel);
                }
                finally
                {
                    ProgressBarController.Close();
                }
            }
        }

        private static void CalculatePanelParameters(IElectricalPanel electricalPanel)
        {
            // The empty property pattern is a null check across the whole chain, so a panel
            // without a circuit, supply or resistance data skips calculation silently.
            if (electricalPanel?.ElectricalCircuit?.PowerElectrical?.ResistanceReactance is
                {
            })
                SytaDorController.ElectricalCalculator.CalculateCircuitParameters(electricalPanel
                    .ElectricalCircuit.PowerElectrical.ResistanceReactance);
        }

        /// <summary>
        /// Whole-document variant: both selection passes run as transaction groups over every
        /// panel, and the calculation covers all circuits. No separate hosting step follows before
        /// renaming.
        /// </summary>
        public void SelectCircuitEquipmentAllPanels()
        {
            using (new CalculateLock(false))
            {
                try
                {
                    using (new DeleteLock(false))
                    {
                        ProgressBarController.Title = ProgressBarDescriptions.TitleEquipmentSelection;
                        FamilyCreatingManager.CreateDeviceInstancesSetFamily();
                        DocumentController.ExecuteTransactionGroup(
                            CircuitDeviceSelector.SelectDevicesOfAllElectricalPanels,
                            TransactionNames.SelectElectricalEquipment);
                        ProgressBarController.Title =
                            ProgressBarDescriptions.CalculationCircuitParameters ?? "";
                        SytaDorController.ElectricalCalculator.CalculateAllCircuitsParameters();
                        ProgressBarController.Title =
                            ProgressBarDescriptions.CorrectingEquipmentSelection ?? "";
                        DocumentController.ExecuteTransactionGroup(
                            CircuitDeviceSelector.SelectDevicesOfAllElectricalPanels,
                            TransactionNames.SelectElectricalEquipment);
                        SytaDorController.HostDevicesController.RenameAssemblies();
                    }
                }
                catch (System.IO.FileLoadException ex)
                {
                    // Same transaction-free fallback as the single-circuit and panel variants.
                    CircuitDeviceSelector.SelectDevicesOfAllElectricalPanels();
                    SytaDorController.ElectricalCalculator.CalculateAllCircuitsParameters();
                }
                catch (System.IO.FileNotFoundException ex)
                {
                    CircuitDeviceSelector.SelectDevicesOfAllElectricalPanels();
                    SytaDorController.ElectricalCalculator.CalculateAllCircuitsParameters();
                }
                finally
                {
                    ProgressBarController.Close();
                }
            }
        }
    }
}
