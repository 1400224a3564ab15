/*
 * Defines the JSON request body for the curve service. A CurveRequest starts with session
 * defaults, a fixed voltage and standard, and empty Cb and fuse lists. Callers add Cb entries
 * through AddCircuitBreaker, which copies and numbers each one. Each Cb carries a Settings object
 * whose flat values and nested Others flags are serialized as they stand.
 */
using System.Collections.Generic;
using DraneDex.Model.Interfaces.Common;
using Newtonsoft.Json;

namespace DraneDex.Curves.Api.Request
{
    /// <summary>
    /// One entry of the "cbs" array; it has no JsonProperty attributes, so its properties serialize
    /// under their own PascalCase names.
    /// </summary>
    public class Cb
    {
        public string Range { get; set; }
        public string Designation { get; set; }
        public double Rating { get; set; }
        public string Poles { get; set; }
        public string ProtectionDesignation { get; set; }
        public int ProtectionRating { get; set; }
        public object TripClass { get; set; }
        public Settings Settings { get; set; }
        /// <summary>
        /// Both constructors leave this at 0; AddCircuitBreaker assigns the value that is sent.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Owner is kept out of the JSON, so it can reference a model element without that element
        /// being serialized.
        /// </summary>
        [JsonIgnore]
        public IElement Owner { get; set; }

        public Cb()
        {
        }

        /// <summary>
        /// This is a shallow copy: Settings and Owner are shared with the source, so later edits to
        /// the source's Settings also show up in the copy. Id is not copied.
        /// </summary>
        public Cb(Cb cb)
        {
            Range = cb.Range;
            Designation = cb.Designation;
            Rating = cb.Rating;
            Poles = cb.Poles;
            ProtectionDesignation = cb.ProtectionDesignation;
            ProtectionRating = cb.ProtectionRating;
            TripClass = cb.TripClass;
            Settings = cb.Settings;
            Owner = cb.Owner;
        }
    }

    public class CurveRequest
    {
        [JsonProperty("wcfSessionInfo")]
        public WcfSessionInfo WcfSessionInfo { get; set; }
        
        [JsonProperty("voltage")]
        public int Voltage { get; set; }
        [JsonProperty("standard")]
        public string Standard { get; set; }
        
        [JsonProperty("cbs")]
        public IList<Cb> Cbs { get; set; }
        
        [JsonProperty("fuses")]
        public IList<object> Fuses { get; set; }

        /// <summary>
        /// Every list starts non-null, so AddCircuitBreaker works at once and an unused fuse list
        /// is sent as an empty array.
        /// </summary>
        public CurveRequest()
        {
            WcfSessionInfo = new WcfSessionInfo();
            Voltage = 400;
            Standard = "Industrial";
            Cbs = new List<Cb>();
            Fuses = new List<object>();
        }

        public void AddCircuitBreaker(Cb cb)
        {
            // Id is one more than the count before adding: the first Cb gets 1 and the third gets
            // 3. The caller's object itself is neither added nor changed.
            Cb cB = new Cb(cb)
            {
                Id = Cbs.Count + 1
            };
            Cbs.Add(cB);
        }
    }

    /// <summary>
    /// Each key contains a literal dot, as in "ThermalTLongDelay.SelectedIndex", which Json.NET
    /// writes as one flat property name rather than a nested object.
    /// </summary>
    public class Others
    {
        [JsonProperty("ThermalIsInhibited.IsApplicable")]
        public bool ThermalIsInhibitedIsApplicable { get; set; }
        [JsonProperty("ThermalILongThreshold.IsApplicable")]
        public bool ThermalILongThresholdIsApplicable { get; set; }
        [JsonProperty("ThermalILongThreshold.SelectedIndex")]
        public double ThermalILongThresholdSelectedIndex { get; set; }
        [JsonProperty("ThermalTLongDelay.IsApplicable")]
        public bool ThermalTLongDelayIsApplicable { get; set; }
        [JsonProperty("ThermalTLongDelay.SelectedIndex")]
        public double ThermalTLongDelaySelectedIndex { get; set; }
        [JsonProperty("ThermalTLongDelay.IsTripClass")]
        public bool ThermalTLongDelayIsTripClass { get; set; }

        [JsonProperty("MagneticIsInhibited.IsApplicable")]
        public bool MagneticIsInhibitedIsApplicable { get; set; }
        [JsonProperty("MagneticIShortThreshold.IsApplicable")]
        public bool MagneticIShortThresholdIsApplicable { get; set; }
        [JsonProperty("MagneticIShortThreshold.SelectedIndex")]
        public double MagneticIShortThresholdSelectedIndex { get; set; }
        [JsonProperty("MagneticI2T.IsApplicable")]
        public bool MagneticI2TIsApplicable { get; set; }
        [JsonProperty("MagneticTShortDelay.IsApplicable")]
        public bool MagneticTShortDelayIsApplicable { get; set; }
        [JsonProperty("MagneticTShortDelay.SelectedIndex")]
        public double MagneticTShortDelaySelectedIndex { get; set; }

        [JsonProperty("InstantaneousIsInhibited.IsApplicable")]
        public bool InstantaneousIsInhibitedIsApplicable { get; set; }
        [JsonProperty("InstantaneousIInstantaneousThreshold.IsApplicable")]
        public bool InstantaneousIInstantaneousThresholdIsApplicable { get; set; }
        [JsonProperty("InstantaneousIInstantaneousThreshold.SelectedIndex")]
        public double InstantaneousIInstantaneousThresholdSelectedIndex { get; set; }
        [JsonProperty("InstantaneousTInstantaneousDelay.IsApplicable")]
        public bool InstantaneousTInstantaneousDelayIsApplicable { get; set; }
        [JsonProperty("InstantaneousTInstantaneousDelay.SelectedIndex")]
        public double InstantaneousTInstantaneousDelaySelectedIndex { get; set; }
    }

    /// <summary>
    /// Unlike the response type of the same name, this holds plain values rather than objects with
    /// IsApplicable and CurrentIndex.
    /// </summary>
    public class Settings
    {
        public Others Others { get; set; }

        public bool ThermalIsInhibited { get; set; }

        public double ThermalILongThreshold { get; set; }

        public double ThermalTLongDelay { get; set; }

        public bool MagneticIsInhibited { get; set; }
        public double MagneticIShortThreshold { get; set; }

        public bool MagneticI2T { get; set; }

        public double MagneticTShortDelay { get; set; }

        public bool InstantaneousIsInhibited { get; set; }
        public double InstantaneousIInstantaneousThreshold { get; set; }
        public double InstantaneousTInstantaneousDelay { get; set; }
        public bool MagneticIsI2T { get; set; }
    }

    public class WcfSessionInfo
    {
        public string Id { get; set; }
        public string Lang { get; set; }
        public string Regulation { get; set; }

        /// <summary>
        /// These defaults fill every field, so a bare new CurveRequest already carries session
        /// info.
        /// </summary>
        public WcfSessionInfo()
        {
            Id = "cbt";
            Lang = "en-GB";
            Regulation = "EuropeCenelec";
        }
    }
}
