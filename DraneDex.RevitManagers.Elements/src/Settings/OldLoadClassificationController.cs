/*
 * Reads legacy load-classification and circuit-breaker settings from tables held by the settings
 * storage and writes them into every load classification in ElectricalData. Load makes two passes.
 * The first matches each classification to one row of the load-classification table and fills
 * cable, neutral, current, breaker-model and device settings for its three variants. The second
 * matches rows of a separate breaker table to classifications and applies breaker parameters to
 * one variant chosen by an index in the row name. During the first pass the static fields
 * _oldTable and _values hold the current row, and every GetValueFromTable-based helper reads
 * through them, so those helpers only work inside LoadLoadClassification. Failures are logged per
 * classification and the remaining classifications still load.
 */
using Autodesk.Revit.DB.Electrical;
using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.Settings;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.ServicePrograms.Logger;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DraneDex.RevitManagers.Elements.Settings
{
    /// <summary>
    /// Контроллер настроек классификации нагрузки электроприемников.
    /// </summary>
    [Obsolete]
    public class OldLoadClassificationController
    {
        /// <summary>
        /// A stored current exactly equal to this value is read back as unbounded:
        /// GetCurrentFromTable turns 1000000 into double.PositiveInfinity, while any other number,
        /// such as 999999 or 63, passes through unchanged.
        /// </summary>
        private const double InfinityEqual = 1000000;
        /// <summary>
        /// Set at the start of LoadLoadClassification and cleared in its finally block, so it is
        /// non-null only while one classification row is being read.
        /// </summary>
        private static OldTable _oldTable;
        /// <summary>
        /// Values of the row matched to the classification being loaded; column positions come from
        /// _oldTable.Headers through OldTable.GetValue.
        /// </summary>
        private static IList<double> _values;
        /// <summary>
        /// Загружает настройки классификаций нагрузки и автоматических выключателей.
        /// </summary>
        public static void Load()
        {
            // The breaker-parameter pass runs second, so its ApplySetting calls act on each
            // variant's breaker setting as it stands after the first pass has called
            // SetCircuitBreakerModel.
            LoadLoadClassifications();
            LoadCircuitBreakersSettings();
        }

        /// <summary>
        /// Загружает настройки классификаций нагрузки.
        /// </summary>
        private static void LoadLoadClassifications()
        {
            // GetTable creates an empty table with a single "Value" header when none exists, so
            // null here means creating that table failed too; a newly created empty table just
            // matches no classification.
            OldTable oldTableLoadClassification = OldInstanceSettingStorage.OldSettingStorage.GetTable(Resources.Common.AppInfo.SettingTableLoadClassification);
            if (oldTableLoadClassification == null)
                return;
            // LoadLoadClassification already logs its own errors, so this handler only sees
            // exceptions raised outside that method's try block.
            foreach (ILoadClassification sytaDorLoadClassification in ElectricalData.LoadClassifications)
            {
                try
                {
                    // The same table object is passed for every classification; only the matched
                    // row differs.
                    LoadLoadClassification(oldTableLoadClassification, sytaDorLoadClassification);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Загружает настройки классификации нагрузки.
        /// </summary>
        /// <param name="oldTable">Таблица с настройками по классификации нагрузки.</param>
        /// <param name="sytaDorLoadClassification">Классификация нагрузки.</param>
        private static void LoadLoadClassification(OldTable oldTable, ILoadClassification sytaDorLoadClassification)
        {
            try
            {
                _oldTable = oldTable;
                ILoadClassificationSettings settings = sytaDorLoadClassification.LoadClassificationSettings;
                string loadClassName = sytaDorLoadClassification.Name;
                // Row names have the form "ClassName:ServiceType" and only the text before the
                // first colon is compared. With classification "Lighting", a row named
                // "Lighting:Emergency" matches, and the first matching row wins if several do.
                OldSettingItem oldSettingItem = oldTable.Items.FirstOrDefault(n => n.Name.Split(':').ElementAtOrDefault(0) == loadClassName);
                // For "Lighting:Emergency" this gives ["Lighting", "Emergency"]; for a row named
                // just "Lighting" it has one element and ServiceType becomes empty.
                string[] serviceData = oldSettingItem?.Name.Split(':');
                _values = oldSettingItem?.Values;
                // No matching row or no settings object ends the load for this classification
                // without changes; the finally block still clears the shared fields.
                if (_oldTable == null || _values == null || settings == null)
                    return;
                var variant1 = settings.LoadClassSettingVariant1;
                var variant2 = settings.LoadClassSettingVariant2;
                var variant3 = settings.LoadClassSettingVariant3;
                // Flags are stored as numbers and only the value 1 means true; 0, a missing column
                // (GetValue returns 0) or any other number gives false.
                var varyBreakNeutral = (int)GetValueFromTable(LoadClassificationSetting.BreakNeutral) == 1;
                // The cable is stored as a numeric index; fractional parts are dropped by the
                // cast, and an index not found in PowerCableProductModelDictionary leaves the
                // existing PowerCable unchanged.
                var powerCableIndex = (int)GetValueFromTable(LoadClassificationSetting.CableId);
                settings.CableSection = GetValueFromTable(LoadClassificationSetting.CableSection);
                settings.NeutralCore = (int)GetValueFromTable(LoadClassificationSetting.NeutralCore) == 1;
                settings.BreakNeutral = varyBreakNeutral;
                // ServiceType is always overwritten, with an empty string when the row name has no
                // colon.
                settings.ServiceType = serviceData != null && serviceData.Length > 1 ? serviceData.ElementAt(1) : string.Empty;
                if (SytaDorController.DevicesManager.PowerCableProductModelDictionary.TryGetValue(powerCableIndex, out var powerCable))
                    settings.PowerCable = powerCable;
                // Each variant's current comes from its own column, with the 1000000 marker
                // becoming infinity.
                variant1.VariantCurrent = GetCurrentFromTable(LoadClassificationSetting.Current1);
                variant2.VariantCurrent = GetCurrentFromTable(LoadClassificationSetting.Current2);
                variant3.VariantCurrent = GetCurrentFromTable(LoadClassificationSetting.Current3);
                // The neutral-break flag read above is passed with each breaker model, so all
                // three variants get the same flag.
                variant1.SetCircuitBreakerModel(GetProductModelFromTable(LoadClassificationSetting.Breaker1), varyBreakNeutral);
                variant2.SetCircuitBreakerModel(GetProductModelFromTable(LoadClassificationSetting.Breaker2), varyBreakNeutral);
                variant3.SetCircuitBreakerModel(GetProductModelFromTable(LoadClassificationSetting.Breaker3), varyBreakNeutral);
                // Auxiliary devices, additional breaker devices and additional power devices are
                // cleared before the table's devices are added, so loading twice does not
                // duplicate them.
                variant1.CircuitBreakerSettingInstance.AuxiliaryDevices.Clear();
                variant2.CircuitBreakerSettingInstance.AuxiliaryDevices.Clear();
                variant3.CircuitBreakerSettingInstance.AuxiliaryDevices.Clear();
                variant1.CircuitBreakerSettingInstance.AdditionalDevices.Clear();
                variant2.CircuitBreakerSettingInstance.AdditionalDevices.Clear();
                variant3.CircuitBreakerSettingInstance.AdditionalDevices.Clear();
                variant1.AdditionalDeviceSettings.Clear();
                variant2.AdditionalDeviceSettings.Clear();
                variant3.AdditionalDeviceSettings.Clear();
                // Each variant has four slots per device kind, and the enum member's name is the
                // column header read. Additional devices are added first, then auxiliary devices,
                // then additional power devices.
                AddAdditionalDevicesFromTable(variant1, LoadClassificationSetting.Breaker1Add1);
                AddAdditionalDevicesFromTable(variant1, LoadClassificationSetting.Breaker1Add2);
                AddAdditionalDevicesFromTable(variant1, LoadClassificationSetting.Breaker1Add3);
                AddAdditionalDevicesFromTable(variant1, LoadClassificationSetting.Breaker1Add4);
                AddAdditionalDevicesFromTable(variant2, LoadClassificationSetting.Breaker2Add1);
                AddAdditionalDevicesFromTable(variant2, LoadClassificationSetting.Breaker2Add2);
                AddAdditionalDevicesFromTable(variant2, LoadClassificationSetting.Breaker2Add3);
                AddAdditionalDevicesFromTable(variant2, LoadClassificationSetting.Breaker2Add4);
                AddAdditionalDevicesFromTable(variant3, LoadClassificationSetting.Breaker3Add1);
                AddAdditionalDevicesFromTable(variant3, LoadClassificationSetting.Breaker3Add2);
                AddAdditionalDevicesFromTable(variant3, LoadClassificationSetting.Breaker3Add3);
                AddAdditionalDevicesFromTable(variant3, LoadClassificationSetting.Breaker3Add4);
                AddAuxiliaryDevicesFromTable(variant1, LoadClassificationSetting.Breaker1Aux1);
                AddAuxiliaryDevicesFromTable(variant1, LoadClassificationSetting.Breaker1Aux2);
                AddAuxiliaryDevicesFromTable(variant1, LoadClassificationSetting.Breaker1Aux3);
                AddAuxiliaryDevicesFromTable(variant1, LoadClassificationSetting.Breaker1Aux4);
                AddAuxiliaryDevicesFromTable(variant2, LoadClassificationSetting.Breaker2Aux1);
                AddAuxiliaryDevicesFromTable(variant2, LoadClassificationSetting.Breaker2Aux2);
                AddAuxiliaryDevicesFromTable(variant2, LoadClassificationSetting.Breaker2Aux3);
                AddAuxiliaryDevicesFromTable(variant2, LoadClassificationSetting.Breaker2Aux4);
                AddAuxiliaryDevicesFromTable(variant3, LoadClassificationSetting.Breaker3Aux1);
                AddAuxiliaryDevicesFromTable(variant3, LoadClassificationSetting.Breaker3Aux2);
                AddAuxiliaryDevicesFromTable(variant3, LoadClassificationSetting.Breaker3Aux3);
                AddAuxiliaryDevicesFromTable(variant3, LoadClassificationSetting.Breaker3Aux4);
                // Unlike the two previous groups, these devices are added to the variant's
                // AdditionalDeviceSettings rather than to its breaker setting instance.
                AddAdditionalPowerDevicesFromTable(variant1, LoadClassificationSetting.AddDevice11);
                AddAdditionalPowerDevicesFromTable(variant1, LoadClassificationSetting.AddDevice12);
                AddAdditionalPowerDevicesFromTable(variant1, LoadClassificationSetting.AddDevice13);
                AddAdditionalPowerDevicesFromTable(variant1, LoadClassificationSetting.AddDevice14);
                AddAdditionalPowerDevicesFromTable(variant2, LoadClassificationSetting.AddDevice21);
                AddAdditionalPowerDevicesFromTable(variant2, LoadClassificationSetting.AddDevice22);
                AddAdditionalPowerDevicesFromTable(variant2, LoadClassificationSetting.AddDevice23);
                AddAdditionalPowerDevicesFromTable(variant2, LoadClassificationSetting.AddDevice24);
                AddAdditionalPowerDevicesFromTable(variant3, LoadClassificationSetting.AddDevice31);
                AddAdditionalPowerDevicesFromTable(variant3, LoadClassificationSetting.AddDevice32);
                AddAdditionalPowerDevicesFromTable(variant3, LoadClassificationSetting.AddDevice33);
                AddAdditionalPowerDevicesFromTable(variant3, LoadClassificationSetting.AddDevice34);
            }
            catch (Exception e)
            {
                // Any failure mid-way is logged and leaves the classification partly updated,
                // since earlier assignments are not undone.
                Logger.Error(e);
            }
            finally
            {
                // Clearing the row context here means a later helper call outside
                // LoadLoadClassification fails on a null _oldTable instead of reading a previous
                // classification's row.
                _oldTable = null;
                _values = null;
            }
        }

        /// <summary>
        /// Возвращает значение из таблицы.
        /// </summary>
        /// <param name="loadClassificationSetting">Классификация нагрузок.</param>
        private static double GetValueFromTable(LoadClassificationSetting loadClassificationSetting) =>
            _oldTable.GetValue(_values, loadClassificationSetting.ToString());

        /// <summary>
        /// Возвращает величину тока из таблицы.
        /// </summary>
        /// <param name="setting">Настройка автоматического выключателя.</param>
        private static double GetCurrentFromTable(LoadClassificationSetting setting)
        {
            double value = GetValueFromTable(setting);
            // Equals(object, object) boxes both doubles and compares their values, so only an
            // exact 1000000.0 maps to infinity.
            return Equals(value, InfinityEqual) ? double.PositiveInfinity : value;
        }

        /// <summary>
        /// Возвращает модель продукта автоматического выключателя из таблицы.
        /// </summary>
        /// <param name="setting">Настройка автоматического выключателя.</param>
        private static IProductModel GetProductModelFromTable(LoadClassificationSetting setting)
        {
            // The stored double is truncated to an int, so 12.7 looks up product model 12.
            int index = (int)GetValueFromTable(setting);
            return SytaDorController.DevicesManager.GetProductModel(index);
        }

        /// <summary>
        /// Добавляет силовые устройства из таблицы в указанный вариант исполнения.
        /// </summary>
        /// <param name="variant">Вариант исполнения.</param>
        /// <param name="setting">Идентификатор настройки.</param>
        private static void AddAdditionalPowerDevicesFromTable(ILoadClassSettingVariant variant, LoadClassificationSetting setting)
        {
            // The cell packs a device id and a pole count into one number, decoded by
            // GetDeviceFromDoubleId.
            var deviceIdAsDouble = GetValueFromTable(setting);
            var additionalDevice = GetDeviceFromDoubleId(deviceIdAsDouble);
            if (additionalDevice != null)
                variant.AdditionalDeviceSettings.Add(new DeviceSettingInstance(additionalDevice, (int)setting));
        }

        /// <summary>
        /// Добавляет дополнительные устройства из таблицы в указанный вариант исполнения.
        /// </summary>
        /// <param name="variant">Вариант исполнения.</param>
        /// <param name="setting">Идентификатор настройки.</param>
        private static void AddAdditionalDevicesFromTable(ILoadClassSettingVariant variant, LoadClassificationSetting setting)
        {
            var deviceIdAsDouble = GetValueFromTable(setting);
            // CreateDeviceInstance is only called when a device was resolved; an unresolved id
            // adds nothing to the variant.
            var device = GetDeviceFromDoubleId(deviceIdAsDouble)?.CreateDeviceInstance((int)setting);
            if (device != null)
                variant.CircuitBreakerSettingInstance.AddAdditionalDevice(device);
        }

        /// <summary>
        /// Добавляет вспомогательные устройства из таблицы в указанный вариант исполнения.
        /// </summary>
        /// <param name="variant">Вариант исполнения.</param>
        /// <param name="setting">Идентификатор настройки.</param>
        private static void AddAuxiliaryDevicesFromTable(ILoadClassSettingVariant variant, LoadClassificationSetting setting)
        {
            var deviceIdAsDouble = GetValueFromTable(setting);
            var device = GetDeviceFromDoubleId(deviceIdAsDouble)?.CreateDeviceInstance((int)setting);
            if (device != null)
                variant.CircuitBreakerSettingInstance.AddAuxiliaryDevice(device);
        }

        /// <summary>
        /// Возвращает модель устройства из числового значения.
        /// </summary>
        /// <param name="deviceIdAsDouble">Числовое значение модели устройства.</param>
        private static IDevice GetDeviceFromDoubleId(double deviceIdAsDouble)
        {
            // The number is split at the decimal point: the integer part is the device id and the
            // fractional digits, read in reverse, give the pole count.
            var deviceIdAsString = deviceIdAsDouble.ToString(CultureInfo.InvariantCulture);
            var deviceIdAndPowerPole = deviceIdAsString.Split('.');
            // A negative integer part, for example from -5, yields -1 here as well, and no device
            // is returned.
            var deviceId = int.TryParse(deviceIdAndPowerPole[0], out int integerPart) ? integerPart : -1;
            if (deviceId < 0)
                return null;
            // The fractional digits are reversed: 25.3 gives device 25 with 3 poles, 12.01 gives
            // "01", reversed to "10", so 10 poles. A whole number such as 7 has no fraction and
            // defaults to 1 pole.
            var powerPoleAsString = deviceIdAndPowerPole.Length > 1 ? new string(deviceIdAndPowerPole[1].ToCharArray().AsEnumerable().Reverse().ToArray()) : "1";
            // A fraction that fails to parse as an int also falls back to 1 pole.
            var powerPole = int.TryParse(powerPoleAsString, out integerPart) ? integerPart : 1;
            // A cell value of 0 still reaches this call, as device 0 with 1 pole, because only
            // negative ids are rejected.
            return SytaDorController.DevicesManager.GetDevice(deviceId, powerPole, false);
        }

        /// <summary>
        /// Загружает настройки автоматических выключателей.
        /// </summary>
        private static void LoadCircuitBreakersSettings()
        {
            // Breaker parameters live in a separate table, created empty by GetTable if it is
            // missing.
            OldTable oldTableCircuitBreakerSettings = OldInstanceSettingStorage.OldSettingStorage.GetTable(Resources.Common.AppInfo.SettingTableLoadClassificationCircuitBreakers);
            if (oldTableCircuitBreakerSettings == null)
                return;
            foreach (ILoadClassification sytaDorLoadClassification in ElectricalData.LoadClassifications)
            {
                try
                {
                    // A classification whose LoadClassificationSettings is null throws on its Name
                    // inside the callee and is logged here.
                    LoadCircuitBreakersSettings(oldTableCircuitBreakerSettings, sytaDorLoadClassification.LoadClassificationSettings);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Загружает настройки автоматических выключателей для указанной классификации.
        /// </summary>
        /// <param name="oldTable">Таблица с настройками автоматических выключателей.</param>
        /// <param name="loadClassificationSettings">Классификация нагрузки.</param>
        private static void LoadCircuitBreakersSettings(OldTable oldTable, ILoadClassificationSettings loadClassificationSettings)
        {
            string name = loadClassificationSettings.Name;
            // Breaker row names have the form "ClassName#Index:Poles#…"; a row belongs to this
            // classification when the text before the colon, cut at '#', equals its name. For
            // example "Lighting#2:ABC#x" matches "Lighting", targets variant 2 and sets
            // PolesProtected to "ABC".
            var table = oldTable.Items.Where(n =>
            {
                var id = n.Name.Split(':').ElementAtOrDefault(0);
                var nameAndIndex = id?.Split('#');
                return nameAndIndex?.ElementAtOrDefault(0) == name;
            });
            // Column names are the enum member names, looked up in the table headers; a missing
            // column reads as 0.
            var ratedVoltage = BuiltInCircuitBreakerSetting.RatedVoltage.ToString();
            var breakingCapacity = BuiltInCircuitBreakerSetting.BreakingCapacity.ToString();
            var leakageCurrent = BuiltInCircuitBreakerSetting.LeakageCurrent.ToString();
            foreach (OldSettingItem item in table)
            {
                var serviceName = item.Name.Split(':');
                var id = serviceName.ElementAtOrDefault(0)?.Split('#');
                var poles = serviceName.ElementAtOrDefault(1)?.Split('#');
                // A row without '#' before the colon yields a null index, and
                // SetCircuitBreakerSettings then ignores it.
                int? index = id?.ElementAtOrDefault(1).FirstInt();
                // Values are fetched again by the full row name, which returns the first row with
                // that name, so duplicate row names all read the first row's values.
                IList<double> values = oldTable.GetItemValues(item.Name);
                if (values == null)
                    continue;
                // A fresh setting is built for each row; fields whose table value is unknown keep
                // this object's defaults, and those defaults then reach ApplySetting.
                var circuitBreakerSetting = new CircuitBreakerSetting
                {
                    RatedVoltage = oldTable.GetValue(values, ratedVoltage),
                    BreakingCapacity = oldTable.GetValue(values, breakingCapacity),
                    LeakageCurrent = oldTable.GetValue(values, leakageCurrent),
                    PolesProtected = poles?.ElementAtOrDefault(0) ?? string.Empty
                };
                // Each Set step assigns its field only when the stored id resolves to a known
                // value.
                SetCircuitBreakerType(oldTable, values, circuitBreakerSetting);
                SetCurve(oldTable, values, circuitBreakerSetting);
                SetPoles(oldTable, values, circuitBreakerSetting);
                SetEarthLeakageProtectionClassIndex(oldTable, values, circuitBreakerSetting);
                // Applied last so the variant receives the setting with every field already
                // filled.
                SetCircuitBreakerSettings(loadClassificationSettings, index, circuitBreakerSetting);
            }
        }

        /// <summary>
        /// Устанавливает настройки выключателя в вариант исполнения в выбранной классификации.
        /// </summary>
        /// <param name="loadClassification">Классификация нагрузки.</param>
        /// <param name="index">Индекс варианта исполнения.</param>
        /// <param name="circuitBreakerSetting">Настройки выключателя.</param>
        private static void SetCircuitBreakerSettings(ILoadClassificationSettings loadClassification, int? index, ICircuitBreakerSetting circuitBreakerSetting)
        {
            // Only indices 1 to 3 select a variant; null or any other index drops the row
            // silently.
            switch (index)
            {
                case 1: loadClassification.LoadClassSettingVariant1.CircuitBreakerSettingInstance.CircuitBreakerSetting.ApplySetting(circuitBreakerSetting); break;
                case 2: loadClassification.LoadClassSettingVariant2.CircuitBreakerSettingInstance.CircuitBreakerSetting.ApplySetting(circuitBreakerSetting); break;
                case 3: loadClassification.LoadClassSettingVariant3.CircuitBreakerSettingInstance.CircuitBreakerSetting.ApplySetting(circuitBreakerSetting); break;
            }
        }

        /// <summary>
        /// Устанавливает тип выключателя.
        /// </summary>
        /// <param name="oldTable">Таблица с настройками автоматических выключателей.</param>
        /// <param name="values">Список значений строки с настройкой.</param>
        /// <param name="circuitBreakerSetting">Настройки выключателя.</param>
        private static void SetCircuitBreakerType(OldTable oldTable, IList<double> values, ICircuitBreakerSetting circuitBreakerSetting)
        {
            // The breaker type is stored as its integer enum value.
            int id = (int)oldTable.GetValue(values, BuiltInCircuitBreakerSetting.CircuitBreakerType.ToString());
            // Ids that are not defined in SwitchDisconnectorType leave the setting's type as it
            // was.
            if (Enum.IsDefined(typeof(Model.Interfaces.Enums.Devices.SwitchDisconnectorType), id))
                circuitBreakerSetting.SwitchDisconnectorType = (Model.Interfaces.Enums.Devices.SwitchDisconnectorType)id;
        }

        /// <summary>
        /// Устанавливает характеристику срабатывания выключателя.
        /// </summary>
        /// <param name="oldTable">Таблица с настройками автоматических выключателей.</param>
        /// <param name="values">Список значений строки с настройкой.</param>
        /// <param name="circuitBreakerSetting">Настройки выключателя.</param>
        private static void SetCurve(OldTable oldTable, IList<double> values, CircuitBreakerSetting circuitBreakerSetting)
        {
            // The curve id is truncated to int, and Curve.GetName turns it into the key looked up
            // in CurveDictionary.
            int curveId = (int)oldTable.GetValue(values, BuiltInCircuitBreakerSetting.Curve.ToString());
            string name = Curve.GetName(curveId);
            // A name not in the dictionary leaves Curve unset.
            if (SytaDorController.DevicesManager.CurveDictionary.TryGetValue(name, out var curve))
                circuitBreakerSetting.Curve = curve;
        }

        /// <summary>
        /// Устанавливает количество полюсов выключателя.
        /// </summary>
        /// <param name="oldTable">Таблица с настройками автоматических выключателей.</param>
        /// <param name="values">Список значений строки с настройкой.</param>
        /// <param name="circuitBreakerSetting">Настройки выключателя.</param>
        private static void SetPoles(OldTable oldTable, IList<double> values, CircuitBreakerSetting circuitBreakerSetting)
        {
            int poleId = (int)oldTable.GetValue(values, BuiltInCircuitBreakerSetting.Poles.ToString());
            // Poles follow the same id-to-name-to-dictionary lookup as the curve; an unknown name
            // leaves Poles unset.
            string name = Poles.GetName(poleId);
            if (SytaDorController.DevicesManager.PolesDictionary.TryGetValue(name, out var pole))
                circuitBreakerSetting.Poles = pole;
        }

        /// <summary>
        /// Устанавливает класс защиты выключателя.
        /// </summary>
        /// <param name="oldTable">Таблица с настройками автоматических выключателей.</param>
        /// <param name="values">Список значений строки с настройкой.</param>
        /// <param name="circuitBreakerSetting">Настройки выключателя.</param>
        private static void SetEarthLeakageProtectionClassIndex(OldTable oldTable, IList<double> values, CircuitBreakerSetting circuitBreakerSetting)
        {
            int classId = (int)oldTable.GetValue(values, BuiltInCircuitBreakerSetting.EarthLeakageProtectionClass.ToString());
            // The earth-leakage protection class uses the same id-to-name lookup; a name not in
            // EarthLeakageProtectionDictionary leaves the class unset.
            string name = EarthLeakageProtectionClass.GetName(classId);
            if (SytaDorController.DevicesManager.EarthLeakageProtectionDictionary.TryGetValue(name, out var leakageProtectionClass))
                circuitBreakerSetting.EarthLeakageProtectionClass = leakageProtectionClass;
        }
    }
}
