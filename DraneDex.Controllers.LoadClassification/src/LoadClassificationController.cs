/*
 * Saves the settings of each electrical load classification to a named setting table and restores
 * them into the existing classification objects. Save writes one item per classification: its Id
 * plus its settings as JSON. Load reads the table back. If the first stored value is not
 * brace-delimited, Load hands the whole job to OldLoadClassificationController; otherwise it
 * copies values across by matching Id. Power cable, circuit breaker and device entries are not
 * used as deserialized; they are looked up again through SytaDorController.DevicesManager by Id.
 * Failures are logged rather than thrown.
 */
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Settings;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Settings;
using DraneDex.ServicePrograms.Logger;
using DraneDex.RevitManagers.Elements.Settings;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Resources.Common;

namespace DraneDex.Controllers.LoadClassification
{
    public class LoadClassificationController : ISaveable
    {
        public void Load()
        {
            try
            {
                var loadClassifications = ElectricalData.LoadClassifications;

                // Settings are only applied to classifications that already exist, never created,
                // so there is nothing to do without them.
                if (loadClassifications == null)
                    return;

                var settingItems = SytaDorController.SettingStorage.LoadSettings(AppInfo.SettingTableLoadClassification);

                if (settingItems.IsEmpty())
                    return;

                // Only the first item is inspected, so one check decides the format for the whole
                // table; a first value like "{...}" sends every item down the JSON path.
                if (!IsJson(settingItems.First().Value))
                {
                    OldLoadClassificationController.Load();
                    return;
                }

                LoadLoadClassifications(loadClassifications, settingItems);
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }

        private void LoadLoadClassifications(IEnumerable<ILoadClassification> newLoadClassifications, IEnumerable<ISettingItem> settingItems)
        {
            if (newLoadClassifications == null)
                return;

            foreach (var loadClassification in newLoadClassifications)
            {
                // Items are matched by Id. A classification with no stored item keeps its current
                // settings, and with duplicate Ids the first item wins.
                var settingItem = settingItems.FirstOrDefault(n => n.Id == loadClassification.Id);

                if (settingItem == null)
                    continue;

                // A malformed JSON value only skips this classification with a warning. Any other
                // exception escapes to Load's handler and ends the loop.
                try
                {
                    var loadClassificationSettings = loadClassification.LoadClassificationSettings;
                    var loadedSettings = JsonConvert.DeserializeObject<LoadClassificationSettings>(settingItem.Value);

                    SetSettings(loadClassificationSettings, loadedSettings);
                }
                catch (JsonReaderException ex)
                {
                    Logger.Warn(ex.Message);
                }
            }
        }

        /// <summary>
        /// Only the outer braces are checked, not validity; "{x}" passes here and then fails in
        /// deserialization. A null value throws, and Load logs it.
        /// </summary>
        public bool IsJson(string text) =>
            text.StartsWith("{") && text.EndsWith("}");

        private void SetSettings(ILoadClassificationSettings loadClassificationSettings,
            ILoadClassificationSettings loadedSettings)
        {
            // BreakNeutral is captured as it is assigned, because each variant's circuit breaker
            // below is set using it.
            var breakNeutral = loadClassificationSettings.BreakNeutral = loadedSettings.BreakNeutral;
            loadClassificationSettings.CableSection = loadedSettings.CableSection;
            loadClassificationSettings.NeutralCore = loadedSettings.NeutralCore;
            loadClassificationSettings.ServiceType = loadedSettings.ServiceType;

            // The cable is replaced only when the loaded cable's Id is in the manager's
            // dictionary; otherwise the current cable stays.
            if (loadedSettings.PowerCable != null && SytaDorController.DevicesManager.PowerCableProductModelDictionary.TryGetValue(loadedSettings.PowerCable.Id, out var powerCable))
                loadClassificationSettings.PowerCable = powerCable;

            var loadClassSettingVariant1 = loadClassificationSettings.LoadClassSettingVariant1;
            var loadClassSettingVariant2 = loadClassificationSettings.LoadClassSettingVariant2;
            var loadClassSettingVariant3 = loadClassificationSettings.LoadClassSettingVariant3;

            var loadedLoadClassSettingsVariant1 = loadedSettings.LoadClassSettingVariant1;
            var loadedLoadClassSettingsVariant2 = loadedSettings.LoadClassSettingVariant2;
            var loadedLoadClassSettingsVariant3 = loadedSettings.LoadClassSettingVariant3;

            SetSettingVariant(loadClassSettingVariant1, loadedLoadClassSettingsVariant1, breakNeutral);
            SetSettingVariant(loadClassSettingVariant2, loadedLoadClassSettingsVariant2, breakNeutral);
            SetSettingVariant(loadClassSettingVariant3, loadedLoadClassSettingsVariant3, breakNeutral);
        }

        public void SetSettingVariant(ILoadClassSettingVariant variant, ILoadClassSettingVariant loadedVariant, bool breakNeutral)
        {
            // Errors are caught per variant, so a failure in one variant does not stop the other
            // two from being restored.
            try
            {
                // The current is copied first, so it is restored even when the method returns
                // early for a missing breaker model.
                variant.VariantCurrent = loadedVariant.VariantCurrent;

                if (loadedVariant.CircuitBreakerModel == null)
                    return;

                var circuitBreakerModel = SytaDorController.DevicesManager.GetProductModel(loadedVariant.CircuitBreakerModel.Id);
                // Devices are added to variant.CircuitBreakerSettingInstance only after this call
                // has set the breaker model.
                variant.SetCircuitBreakerModel(circuitBreakerModel, breakNeutral);

                if (loadedVariant.CircuitBreakerSettingInstance == null)
                    return;

                // Each stored device is replaced by a new instance built from the manager's
                // device; entries the manager cannot resolve are dropped.
                foreach (var deviceInstance in loadedVariant.CircuitBreakerSettingInstance.AdditionalDevices)
                {
                    var clone = GetDeviceInstance(variant, deviceInstance);

                    if (clone != null)
                        variant.CircuitBreakerSettingInstance.AddAdditionalDevice(clone);
                }

                foreach (var deviceInstance in loadedVariant.CircuitBreakerSettingInstance.AuxiliaryDevices)
                {
                    var clone = GetDeviceInstance(variant, deviceInstance);

                    if (clone != null)
                        variant.CircuitBreakerSettingInstance.AddAuxiliaryDevice(clone);
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }

        /// <summary>
        /// Yields null when the manager returns no device for the loaded instance, which the
        /// callers skip.
        /// </summary>
        private static Model.Interfaces.Devices.IDeviceInstance GetDeviceInstance(ILoadClassSettingVariant variant, Model.Interfaces.Devices.IDeviceInstance loadedDeviceInstance) =>
            SytaDorController.DevicesManager
                .GetDevice(loadedDeviceInstance)?
                .CreateDeviceInstance();

        public void Save()
        {
            try
            {
                var loadClassifications = ElectricalData.LoadClassifications;

                if (loadClassifications == null)
                    return;

                // Each item has the same shape Load expects: the classification Id plus its
                // serialized settings.
                var settingItems = loadClassifications?.Select(n => new SettingItem(n.Id, JsonConvert.SerializeObject(n.LoadClassificationSettings))).ToList<ISettingItem>();

                SytaDorController.SettingStorage.SaveSettings(AppInfo.SettingTableLoadClassification, settingItems);
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }
    }
}
