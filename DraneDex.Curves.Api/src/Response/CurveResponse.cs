/*
 * Describes the curve service's JSON reply as Json.NET reads it in CurveClient.GetCurveResult.
 * CurveResponse holds a list of CurvesResult. Each result has an Id, a Limits box, a list of X/Y
 * Points and a Settings object. Each member of Settings describes one setting with applicability,
 * inhibition and a label, plus either a bool Value or a CurrentIndex with Values. None of these
 * types has logic; their shape must match the reply's keys.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DraneDex.Curves.Api.Response
{
    /// <summary>
    /// The list is read from the reply's "GetCurvesResult" key; if the key is absent, the property
    /// stays null.
    /// </summary>
    public class CurveResponse
    {
        public IList<CurvesResult> GetCurvesResult { get; set; }
    }

    public class CurvesResult
    {
        public string ECatUrl { get; set; }
        public int Id { get; set; }
        public Limits Limits { get; set; }
        public IList<Point> Points { get; set; }
        public Settings Settings { get; set; }
        public string Type { get; set; }
    }
    
    /// <summary>
    /// Members typed as object take whatever JSON token arrives; for arrays or objects Json.NET
    /// stores a JToken, so readers must cast or convert it.
    /// </summary>
    public class InstantaneousIInstantaneousThreshold
    {
        public bool IsApplicable { get; set; }
        public bool IsInhibited { get; set; }
        public string Key { get; set; }
        public string Label { get; set; }
        public int CurrentIndex { get; set; }
        public IList<object> Values { get; set; }
        public object DisplayedValues { get; set; }
    }

    /// <summary>
    /// Boolean-style settings use Value instead of CurrentIndex and Values, and Key is typed as
    /// object.
    /// </summary>
    public class InstantaneousIsInhibited
    {
        public bool IsApplicable { get; set; }
        public bool IsInhibited { get; set; }
        public object Key { get; set; }
        public string Label { get; set; }
        public bool Value { get; set; }
    }
    
    public class InstantaneousTInstantaneousDelay
    {
        public bool IsApplicable { get; set; }
        public bool IsInhibited { get; set; }
        public string Key { get; set; }
        public string Label { get; set; }
        public int CurrentIndex { get; set; }
        public IList<object> Values { get; set; }
        public object DisplayedValues { get; set; }
    }
    
    /// <summary>
    /// These are integer bounds; all four are 0 if the reply omits them.
    /// </summary>
    public class Limits
    {
        public int NoInfinityMaxX { get; set; }
        public int NoInfinityMaxY { get; set; }
        public int NoInfinityMinX { get; set; }
        public int NoInfinityMinY { get; set; }
    }
    
    public class MagneticI2T
    {
        public bool IsApplicable { get; set; }
        public bool IsInhibited { get; set; }
        public object Key { get; set; }
        public string Label { get; set; }
        public bool Value { get; set; }
    }
    
    /// <summary>
    /// Values and DisplayedValues are typed here as double lists, so a non-numeric entry makes
    /// deserialization throw.
    /// </summary>
    public class MagneticIShortThreshold
    {
        public bool IsApplicable { get; set; }
        public bool IsInhibited { get; set; }
        public string Key { get; set; }
        public string Label { get; set; }
        public int CurrentIndex { get; set; }
        public IList<double> Values { get; set; }
        public IList<double> DisplayedValues { get; set; }
    }
    
    public class MagneticIsInhibited
    {
        public bool IsApplicable { get; set; }
        public bool IsInhibited { get; set; }
        public object Key { get; set; }
        public object Label { get; set; }
        public bool Value { get; set; }
    }
    
    public class MagneticTShortDelay
    {
        public bool IsApplicable { get; set; }
        public bool IsInhibited { get; set; }
        public string Key { get; set; }
        public string Label { get; set; }
        public int CurrentIndex { get; set; }
        public IList<object> Values { get; set; }
        public object DisplayedValues { get; set; }
    }
    
    /// <summary>
    /// One curve point; Points keeps the reply's order.
    /// </summary>
    public class Point
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
    
    /// <summary>
    /// This is distinct from the request's Settings class despite the shared name; the namespace
    /// decides which one a file uses.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Reads the reply's "__type" key into Type; Json.NET needs the attribute because the two
        /// names differ.
        /// </summary>
        [JsonProperty("__type")]
        public string Type { get; set; }
        public InstantaneousIInstantaneousThreshold InstantaneousIInstantaneousThreshold { get; set; }
        public InstantaneousIsInhibited InstantaneousIsInhibited { get; set; }
        public InstantaneousTInstantaneousDelay InstantaneousTInstantaneousDelay { get; set; }
        public MagneticI2T MagneticI2T { get; set; }
        public MagneticIShortThreshold MagneticIShortThreshold { get; set; }
        public MagneticIsInhibited MagneticIsInhibited { get; set; }
        public MagneticTShortDelay MagneticTShortDelay { get; set; }
        /// <summary>
        /// ThermalFragments has no typed class, so it holds whatever token Json.NET produces.
        /// </summary>
        public object ThermalFragments { get; set; }
        public ThermalILongThreshold ThermalILongThreshold { get; set; }
        public ThermalIsInhibited ThermalIsInhibited { get; set; }
        public ThermalTLongDelay ThermalTLongDelay { get; set; }
    }
    
    public class ThermalILongThreshold
    {
        public bool IsApplicable { get; set; }
        public bool IsInhibited { get; set; }
        public string Key { get; set; }
        public string Label { get; set; }
        public int CurrentIndex { get; set; }
        public IList<double> Values { get; set; }
        public IList<double> DisplayedValues { get; set; }
    }
    
    public class ThermalIsInhibited
    {
        public bool IsApplicable { get; set; }
        public bool IsInhibited { get; set; }
        public object Key { get; set; }
        public string Label { get; set; }
        public bool Value { get; set; }
    }
    
    public class ThermalTLongDelay
    {
        public bool IsApplicable { get; set; }
        public bool IsInhibited { get; set; }
        public string Key { get; set; }
        public string Label { get; set; }
        public int CurrentIndex { get; set; }
        public IList<object> Values { get; set; }
        public object DisplayedValues { get; set; }
    }
}
