/*
 * Holds the settings of a load classification: three variants and a collection of variants, cable
 * choices, additional power devices, and neutral and service-type options. Opt-in JSON writes only
 * the keyed members, and all keyed members except the variants have a ShouldSerialize method that
 * Newtonsoft calls before writing them.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;
using Newtonsoft.Json;

namespace DraneDex.Model.Interfaces.Electrical
{
    [JsonObject(MemberSerialization.OptIn)]
    public interface ILoadClassificationSettings : IElement, INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// V1 to V3 have no ShouldSerialize method, so they are always written;
        /// LoadClassSettingVariants, PowerCables and AdditionalPowerDevices carry no key and are
        /// never written.
        /// </summary>
        [JsonProperty("V1")] ILoadClassSettingVariant LoadClassSettingVariant1 { get; set; }
        [JsonProperty("V2")] ILoadClassSettingVariant LoadClassSettingVariant2 { get; set; }
        [JsonProperty("V3")] ILoadClassSettingVariant LoadClassSettingVariant3 { get; set; }
        /// <summary>
        /// A separate property from the three numbered variants; nothing in this contract keeps the
        /// two in step.
        /// </summary>
        ObservableCollection<ILoadClassSettingVariant> LoadClassSettingVariants { get; set; }
        ObservableCollection<IProductModel> PowerCables { get; set; }
        ObservableCollection<IDeviceInstance> AdditionalPowerDevices { get; }
        [JsonProperty("NC")] bool NeutralCore { get; set; }
        /// <summary>
        /// When this returns false, Newtonsoft omits NC, so a reader has to handle a missing key;
        /// each ShouldSerialize pair below works the same way.
        /// </summary>
        bool ShouldSerializeNeutralCore();
        [JsonProperty("BN")] bool BreakNeutral { get; set; }
        bool ShouldSerializeBreakNeutral();
        [JsonProperty("C")] IProductModel PowerCable { get; set; }
        bool ShouldSerializePowerCable();
        [JsonProperty("CS")] double CableSection { get; set; }
        bool ShouldSerializeCableSection();
        [JsonProperty("ST")] string ServiceType { get; set; }
        bool ShouldSerializeServiceType();
    }
}
