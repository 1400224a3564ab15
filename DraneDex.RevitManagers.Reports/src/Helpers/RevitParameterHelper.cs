/*
 * Finds Revit parameters on a family instance or its type by shared-parameter GUID, with an
 * optional name fallback. It also writes element parameters by name. Each setter quietly skips a
 * parameter that is missing or read-only, so callers can push values to families that lack some
 * fields.
 */
using System;
using Autodesk.Revit.DB;

namespace DraneDex.RevitManagers.Reports.Helpers;

public static class RevitParameterHelper
{
    /// <summary>
    /// A null instance gives null. The name fallback is tried only when the GUID finds nothing and
    /// a non-empty name was given.
    /// </summary>
    public static Parameter GetInstanceParameter(FamilyInstance familyInstance, Guid guid,
        string? alternativeName = null)
    {
        return familyInstance == null ? null : familyInstance.get_Parameter(guid) ??
            (string.IsNullOrEmpty(alternativeName) ? null : familyInstance.LookupParameter(alternativeName));;
    }
    
    /// <summary>
    /// The lookup order is type by GUID, then instance by GUID, then type by name, then instance by
    /// name. A type parameter therefore shadows an instance parameter found the same way.
    /// </summary>
    public static Parameter GetSymbolOrInstanceParameter(FamilyInstance familyInstance, Guid guid, string? alternativeName = null)
    {
        if (familyInstance == null)
            return null;

        var familySymbol = familyInstance.Symbol;
        
        return familySymbol.get_Parameter(guid) ?? familyInstance.get_Parameter(guid) ??
               (string.IsNullOrEmpty(alternativeName)
                   ? null
                   : familySymbol.LookupParameter(alternativeName) ?? familyInstance.LookupParameter(alternativeName));
    }
    
    public static Parameter GetSymbolOrInstanceParameter(FamilyInstance familyInstance, string parameterName)
    {
        if (familyInstance == null)
            return null;

        var familySymbol = familyInstance.Symbol;

        return familySymbol.LookupParameter(parameterName) ?? familyInstance.LookupParameter(parameterName);
    }

    /// <summary>
    /// The result of Set is not read, so these overloads give no sign whether a value was accepted.
    /// </summary>
    public static void SetParameter(this Element element, string parameterName, double value)
    {
        var p = element.LookupParameter(parameterName);
        if (p != null && !p.IsReadOnly)
            p.Set(value);
    }

    public static void SetParameter(this Element element, string parameterName, int value)
    {
        var p = element.LookupParameter(parameterName);
        if (p != null && !p.IsReadOnly)
            p.Set(value);
    }

    public static void SetParameter(this Element element, string parameterName, string value)
    {
        var p = element.LookupParameter(parameterName);
        if (p != null && !p.IsReadOnly)
            p.Set(value);
    }

    public static void SetParameter(this Element element, string parameterName, ElementId value)
    {
        var p = element.LookupParameter(parameterName);
        if (p != null && !p.IsReadOnly)
            p.Set(value);
    }
}
