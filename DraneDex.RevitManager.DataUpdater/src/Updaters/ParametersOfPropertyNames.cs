/*
 * Maps model property names to Revit parameters through an extension method on Element. It looks
 * first for a built-in parameter and then for a shared parameter GUID. A name found in both
 * tables, such as SchemeNotes, resolves to the built-in parameter when the element has it and
 * falls back to the shared parameter otherwise. Names in neither table yield null.
 * GetBuiltInParameterByPropertyName answers INVALID for any name without a built-in entry.
 */
using DraneDex.Helpers.Revit.SharedParameters;
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace DraneDex.RevitManager.DataUpdater.Updaters
{
  internal static class ParametersOfPropertyNames
  {
    /// <summary>
    /// Built-in parameters are given as numeric enum values cast to BuiltInParameter. Only four
    /// property names are covered here.
    /// </summary>
    private static readonly Dictionary<string, BuiltInParameter> PropertyNameBuiltInParameter = new Dictionary<string, BuiltInParameter>
    {
      ["SchemeNotes"] = (BuiltInParameter)(-1140156),

      ["LoadName"] = (BuiltInParameter)(-1140089),
      ["Rating"] = (BuiltInParameter)(-1140038),
      ["LoadClassification"] = (BuiltInParameter)(-1140014),
    };

    /// <summary>
    /// GUIDs are read from SytaDorSharedParameters when this class is first used. A property whose
    /// name is not a key here, nor in the built-in table, gets no parameter.
    /// </summary>
    private static readonly Dictionary<string, Guid> PropertyNameGuidSharedParameter = new Dictionary<string, Guid>
    {
      ["SchemeNotes"] = SytaDorSharedParameters.Scheme_Notes.Guid,
      ["CableDesignation"] = SytaDorSharedParameters.Cable_Designation.Guid,
      ["CableLength"] = SytaDorSharedParameters.Cable_Length.Guid,
      ["CableLengthInCableTray"] = SytaDorSharedParameters.Cable_Length_InCableTray.Guid,
      ["CableLengthOutsideCableTray"] = SytaDorSharedParameters.Cable_Length_OutsideCableTray.Guid,
      ["CableLengthMax"] = SytaDorSharedParameters.Cable_LengthMax.Guid,
      ["CableMounting"] = SytaDorSharedParameters.Cable_MountingMethod.Guid,
      ["CircuitDesignation"] = SytaDorSharedParameters.Circuit_Designation.Guid,
      ["LockCableLength"] = SytaDorSharedParameters.LockCableLength.Guid,
      ["RoomsAsString"] = SytaDorSharedParameters.Rooms.Guid,
      ["Topology"] = SytaDorSharedParameters.Circuit_Topology.Guid,
      ["DevicesAsJson"] = SytaDorSharedParameters.Ids_Devices.Guid,
      ["CablesCount"] = SytaDorSharedParameters.Cables_Count.Guid,
      ["CableCoresSection"] = SytaDorSharedParameters.Cable_CoresSection.Guid,
      ["CableDiameter"] = SytaDorSharedParameters.Cable_Diameter.Guid,
      ["CableName"] = SytaDorSharedParameters.Cable_Name.Guid,
      ["CableType"] = SytaDorSharedParameters.Cable_Type.Guid,
      ["CircuitBreakerDesignation"] = SytaDorSharedParameters.CircuitBreaker_Designation.Guid,
      ["AdditionalDemandFactor"] = SytaDorSharedParameters.DemandFactor_Additional.Guid,
      ["EstimateApparentLoad"] = SytaDorSharedParameters.LoadApparent_Estimate.Guid,
      ["EstimateCurrent"] = SytaDorSharedParameters.Current_Estimate.Guid,
      ["EstimateTrueLoad"] = SytaDorSharedParameters.LoadTrue_Estimate.Guid,
      ["Phase"] = SytaDorSharedParameters.Circuit_Phase.Guid,
      ["PowerFactor"] = SytaDorSharedParameters.PowerFactor.Guid,
      ["ShortCurrent1"] = SytaDorSharedParameters.Current_Short1.Guid,
      ["ShortCurrent3"] = SytaDorSharedParameters.Current_Short3.Guid,
      ["ShockShortCurrent3"] = SytaDorSharedParameters.Current_Short3_Shock.Guid,
      ["TotalDemandFactor"] = SytaDorSharedParameters.DemandFactor_Total.Guid,
      ["TrueLoad"] = SytaDorSharedParameters.LoadTrue.Guid,
      ["VoltageDrop"] = SytaDorSharedParameters.VoltageDrop.Guid,
      ["CircuitBreakerCurveCode"] = SytaDorSharedParameters.CircuitBreaker_CurveCode.Guid,
      ["CircuitBreakerManufacturer"] = SytaDorSharedParameters.CircuitBreaker_Manufacturer.Guid,
      ["CircuitBreakerPartNumber"] = SytaDorSharedParameters.CircuitBreaker_PartNumber.Guid,
      ["CircuitBreakerPoles"] = SytaDorSharedParameters.CircuitBreaker_PolesNumber.Guid,
      ["CircuitBreakerType"] = SytaDorSharedParameters.CircuitBreaker_Type.Guid,
      ["IsResidualCircuitBreaker"] = SytaDorSharedParameters.CircuitBreaker_RCD.Guid,
      ["LockCalculateCircuit"] = SytaDorSharedParameters.LockCalculateCircuit.Guid,
      ["ReducingFactor"] = SytaDorSharedParameters.ReducingFactor.Guid,
      ["EstimateCurrent1"] = SytaDorSharedParameters.Current_Estimate_L1.Guid,
      ["EstimateCurrent2"] = SytaDorSharedParameters.Current_Estimate_L2.Guid,
      ["EstimateCurrent3"] = SytaDorSharedParameters.Current_Estimate_L3.Guid,
      ["IdsReportsAsString"] = SytaDorSharedParameters.Ids_Reports.Guid,
      ["AllCablesSection"] = SytaDorSharedParameters.CableTray_Filling.Guid,
      ["ElectricalCircuitsIds"] = SytaDorSharedParameters.Ids_Refs.Guid,
      ["ElectricalCircuitsNames"] = SytaDorSharedParameters.CableTrace.Guid
    };


    internal static Parameter GetParameterByPropertyName(this Element element, string propertyName)
    {
      // Any exception from the lookups is rethrown as KeyNotFoundException carrying the element id
      // and the property name.
      try
      {
        // A null element returns null before any lookup, so it never reaches the catch.
        if (element == null)
          return null;

        // Dictionary.TryGetValue throws ArgumentNullException on a null propertyName, which the
        // catch turns into KeyNotFoundException.
        if (PropertyNameBuiltInParameter.TryGetValue(propertyName, out var builtInParameter))
        {
          var parameter = element.get_Parameter(builtInParameter);
          // A null result falls through to the GUID table instead of returning. For example,
          // SchemeNotes on an element without the built-in parameter is then looked up by its
          // shared GUID.
          if (parameter != null)
            return parameter;
        }

        if (PropertyNameGuidSharedParameter.TryGetValue(propertyName, out var sharedParameterGuid))
          return element.get_Parameter(sharedParameterGuid);
      }
      catch { throw new KeyNotFoundException($"Element: [{element?.Id.ToString() ?? "NULL"}]; PropertyName: {propertyName}"); }

      return null;
    }


    internal static BuiltInParameter GetBuiltInParameterByPropertyName(string propertyName)
    {
      // For example, LoadName yields its mapped value, while CableLength, which is present only in
      // the GUID table, yields INVALID.
      return PropertyNameBuiltInParameter.ContainsKey(propertyName) ? PropertyNameBuiltInParameter[propertyName] : BuiltInParameter.INVALID;
    }
  }
}
