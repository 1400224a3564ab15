/*
 * One numbered variant of a load class setting: a current, a breaker model and breaker setting
 * instance, and extra device settings. Its JSON goes through LoadClassSettingVariantJsonConverter
 * with short keys. Index and IsEnabled carry no JsonProperty, so opt-in rules leave them out.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DraneDex.Model.Interfaces.Devices;
using Newtonsoft.Json;
using DraneDex.Model.Interfaces.JsonConverters;

namespace DraneDex.Model.Interfaces.Electrical
{
    [JsonObject(MemberSerialization.OptIn)]
    [JsonConverter(typeof(LoadClassSettingVariantJsonConverter))]
    public interface ILoadClassSettingVariant : INotifyPropertyChanged, ICloneable
    {
        int Index { get; }
        [JsonProperty("C")] double VariantCurrent { get; set; }
        [JsonProperty("AdD")] ObservableCollection<IDeviceSettingInstance> AdditionalDeviceSettings { get; }
        /// <summary>
        /// Newtonsoft calls this before writing AdD and skips the key when it returns false;
        /// ShouldSerializeCircuitBreakerModel plays the same role for CB.
        /// </summary>
        bool ShouldSerializeAdditionalDeviceSettings();
        /// <summary>
        /// Getter-only here; the contract sets it through SetCircuitBreakerModel, which also takes
        /// the breakNeutral flag.
        /// </summary>
        [JsonProperty("CB")] IProductModel CircuitBreakerModel { get; }
        bool ShouldSerializeCircuitBreakerModel();
        [JsonProperty("CBS")] ICircuitBreakerSettingInstance CircuitBreakerSettingInstance { get; set; }
        bool IsEnabled { get; set; }
        void SetCircuitBreakerModel(IProductModel productModel, bool breakNeutral);
        /// <summary>
        /// Returns the model id of the additional device at the given position, as a double.
        /// </summary>
        double GetAdditionalDeviceModelId(int index);
    }
}
