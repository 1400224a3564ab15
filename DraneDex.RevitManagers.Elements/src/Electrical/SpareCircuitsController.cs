/*
 * Adds and deletes spare circuits in a panel's schedule and keeps their other parameters as JSON
 * in the SpareCircuits setting table, one row per circuit id. SaveParameters serializes spare
 * circuits into a pending map and Delete records removed ids; Save then merges both into the
 * stored table in one write and clears them, so nothing reaches storage until Save runs.
 * LoadParameters reads one circuit's row back and rebuilds its devices from the catalogue.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Controllers;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Settings;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Settings;
using DraneDex.Resources.Common.Revit;
using DraneDex.RevitData;
using DraneDex.ServicePrograms.Logger;
using Newtonsoft.Json;
using CircuitType = DraneDex.Model.Interfaces.Electrical.Enums.CircuitType;

namespace DraneDex.RevitManagers.Electrical
{
    /// <summary>
    /// Spare circuits live in the panel's schedule in Revit, which keeps only their slot and poles;
    /// their breaker, devices, designations and phase are kept as JSON per circuit id in the
    /// setting storage.
    /// </summary>
    public class SpareCircuitsController : ISpareCircuitsController
    {
        private const string SettingTableSpareCircuits = "SpareCircuits";
        /// <summary>
        /// Schedule column whose cells are checked for a circuit id when looking for a free slot.
        /// </summary>
        private const int CircuitColumn = 1;

        private readonly ISettingStorage _settingStorage;
        /// <summary>
        /// Pending JSON per spare circuit id, filled by SaveParameters and written by Save.
        /// </summary>
        private readonly Dictionary<int, string> _parameters = new Dictionary<int, string>();
        /// <summary>
        /// Ids deleted since the last Save, whose stored rows Save drops.
        /// </summary>
        private readonly List<int> _deletedIds = new List<int>();

        public SpareCircuitsController(ISettingStorage settingStorage) => _settingStorage = settingStorage;

        public void Create(IElectricalPanel electricalPanel, PhasesNumber phasesNumber)
        {
            ElectricalSystem spare = null;
            DocumentController.ExecuteTransaction(() =>
            {
                var document = DocumentController.Document;
                var panelId = new ElementId(electricalPanel.Id);
                // The panel's existing schedule view is used, else a new one is made in the same
                // transaction.
                var panelSchedule = new FilteredElementCollector(document).OfClass(typeof(PanelScheduleView))
                                        .Cast<PanelScheduleView>().FirstOrDefault(n => n.GetPanel() == panelId)
                                    ?? PanelScheduleView.CreateInstanceView(document, panelId);

                // The spare takes the panel's first free slot.
                var row = 1;
                while (panelSchedule.GetCircuitIdByCell(row, CircuitColumn) != ElementId.InvalidElementId) row++;
                // The spare's id is read back from the same cell AddSpare filled.
                panelSchedule.AddSpare(row, CircuitColumn);
                spare = (ElectricalSystem)document.GetElement(panelSchedule.GetCircuitIdByCell(row, CircuitColumn));
                // The enum's integer value is used as the pole count.
                spare.PolesNumber = (int)phasesNumber;
            }, TransactionNames.AddSpare);

            // Runs after the transaction, with the spare read inside it; the model circuit gets
            // the panel voltage and is registered with the panel and the global circuit list.
            var electricalCircuit = ElectricalElementCreator.CreateSpareElectricalCircuit(spare.Id.IntegerValue, phasesNumber, electricalPanel.PowerElectrical.Voltage);
            electricalCircuit.CircuitNumber = spare.CircuitNumber;
            electricalCircuit.Name = spare.Name;
            electricalPanel.AddElectricalCircuit(electricalCircuit);
            ElectricalData.AddElectricalCircuit(electricalCircuit);
        }

        public void Delete(IElectricalCircuit spareElectricalCircuit)
        {
            var id = spareElectricalCircuit.Id;
            // The Revit element goes first, then the circuit leaves its panel and the global list;
            // its pending JSON is dropped and its id marked so Save removes the stored row.
            DocumentController.ExecuteTransaction(() => DocumentController.DeleteById(id), TransactionNames.Delete);

            spareElectricalCircuit.ElectricalPanel?.ElectricalCircuits.Remove(spareElectricalCircuit);
            ElectricalData.ElectricalCircuits.Remove(spareElectricalCircuit);
            _parameters.Remove(id);
            _deletedIds.Add(id);
        }

        public void LoadParameters(IElectricalCircuit electricalCircuit)
        {
            // With no storage or no row for this id, the circuit keeps its current values.
            var json = _settingStorage?.LoadSetting(SettingTableSpareCircuits, electricalCircuit.Id);
            if (string.IsNullOrEmpty(json)) return;

            SpareCircuitDto spareCircuitDto;
            try
            {
                // A row that fails to parse is logged and skipped, leaving the circuit unchanged.
                spareCircuitDto = JsonConvert.DeserializeObject<SpareCircuitDto>(json);
            }
            catch (JsonException ex)
            {
                Logger.Warn(ex.Message);
                return;
            }

            var devices = electricalCircuit.Devices;
            // A null designation keeps the current one, while the breaker designation and phase
            // are always overwritten, even with null or the default.
            if (spareCircuitDto.CircuitDesignation != null) electricalCircuit.CircuitDesignation = spareCircuitDto.CircuitDesignation;
            devices.CircuitBreakerDesignation = spareCircuitDto.CircuitBreakerDesignation;
            electricalCircuit.PowerElectrical.Phase = spareCircuitDto.Phase;
            // Only a circuit of more than one phase has three-phase data.
            if (electricalCircuit.PowerElectrical.ThreePhases != null)
                electricalCircuit.PowerElectrical.ThreePhases.IsBalancedLoad = spareCircuitDto.IsBalancedLoad;

            // Saved devices are found again in the catalogue and placed as new instances.
            if (GetDevice(spareCircuitDto.CircuitBreakerInstance) is ISwitchDisconnector circuitBreaker)
            {
                // The breaker's own additional and auxiliary devices are attached only when its
                // catalogue device is found.
                devices.CreateCircuitBreakerInstance(circuitBreaker);
                foreach (var deviceInstance in CreateDeviceInstances(spareCircuitDto.CircuitBreakerInstance.AdditionalDevices))
                    devices.CircuitBreakerInstance.AddAdditionalDevice(deviceInstance);
                foreach (var deviceInstance in CreateDeviceInstances(spareCircuitDto.CircuitBreakerInstance.AuxiliaryDevices))
                    devices.CircuitBreakerInstance.AddAuxiliaryDevice(deviceInstance);
            }
            // Circuit-level devices are added whether or not a breaker was restored.
            foreach (var deviceInstance in CreateDeviceInstances(spareCircuitDto.AdditionalDevices))
                devices.AddAdditionalDevice(deviceInstance);
            foreach (var deviceInstance in CreateDeviceInstances(spareCircuitDto.AuxiliaryDevices))
                devices.AddAuxiliaryDevice(deviceInstance);
        }

        public void SaveParameters(IEnumerable<IElectricalCircuit> electricalCircuits)
        {
            // Only spare circuits are kept; a later call for the same id replaces the earlier
            // JSON.
            foreach (var electricalCircuit in electricalCircuits.Where(n => n.CircuitType == CircuitType.Spare))
                _parameters[electricalCircuit.Id] = JsonConvert.SerializeObject(SpareCircuitDto.Create(electricalCircuit));
        }

        public void Save()
        {
            // With nothing pending the table is neither read nor written.
            if (!_parameters.Any() && !_deletedIds.Any()) return;

            // Stored rows whose id is rewritten or deleted are dropped and the rest kept. Example:
            // stored 5, 7 and 9, pending 7, deleted 9: the result is the old row 5 and the new row
            // 7.
            var settingItems = _settingStorage.LoadSettings(SettingTableSpareCircuits)
                                              .Where(n => !_parameters.ContainsKey(n.Id) && !_deletedIds.Contains(n.Id))
                                              .ToList();
            settingItems.AddRange(_parameters.Select(n => new SettingItem(n.Key, n.Value)));
            _settingStorage.SaveSettings(SettingTableSpareCircuits, settingItems);

            // Cleared only after the write, so if it throws the changes stay pending.
            _parameters.Clear();
            _deletedIds.Clear();
        }

        private static IDevice GetDevice(IDeviceInstance deviceInstance) =>
            deviceInstance == null ? null : SytaDorController.DevicesManager.GetDevice(deviceInstance);

        /// <summary>
        /// Null input gives an empty sequence; each saved instance whose device is found yields a
        /// new instance, the others are dropped.
        /// </summary>
        private static IEnumerable<IDeviceInstance> CreateDeviceInstances(IEnumerable<IDeviceInstance> deviceInstances) =>
            deviceInstances?.Select(n => GetDevice(n)?.CreateDeviceInstance()).Where(n => n != null) ?? Enumerable.Empty<IDeviceInstance>();
    }
}
