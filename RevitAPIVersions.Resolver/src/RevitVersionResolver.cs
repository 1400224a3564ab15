/*
 * Routes Revit API calls to one of two implementation sets, RevitObsolete or RevitRelevant,
 * depending on a single shared year number. Each method compares RevitVersion with a fixed year
 * (2017, 2019, 2021 or 2022) and hands its arguments, unchanged or lightly adapted, to the
 * matching implementation, returning its result. RevitVersion should be assigned before any call:
 * as an int auto-property it starts at 0, which is below every threshold and so sends every call
 * down the RevitObsolete branch. Several methods are extension methods, so callers can invoke them
 * directly on a FamilyInstance or a double.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using RevitAPIVersions.Resolver.Parameters;
using System.Collections.Generic;


namespace RevitAPIVersions.Resolver
{
    /// <summary>
    /// Declared static so that the methods marked with this can act as extension methods on
    /// FamilyInstance and double.
    /// </summary>
    public static class RevitVersionResolver
    {
        /// <summary>
        /// Shared static state read by every method on each call, so assigning it changes routing
        /// for all callers at once. Every comparison is a strict less-than, so the threshold year
        /// itself takes the RevitRelevant path.
        /// </summary>
        public static int RevitVersion { get; set; }

        /// <summary>
        /// Threshold 2017. For example, RevitVersion 2016 uses RevitObsolete and 2017 uses
        /// RevitRelevant.
        /// </summary>
        public static bool EqualsInternalDefinitions(InternalDefinition internalDefinition1, InternalDefinition internalDefinition2)
        {
            return RevitVersion < 2017
                ? DraneDex.RevitAPIVersions.RevitObsolete.InternalDefinition.Equals(internalDefinition1, internalDefinition2)
                : DraneDex.RevitAPIVersions.RevitRelevant.InternalDefinition.Equals(internalDefinition1, internalDefinition2);
        }

        /// <summary>
        /// Uses the same 2017 threshold as the definition comparison above.
        /// </summary>
        public static Plane CreatePlane(XYZ normal, XYZ origin)
        {
            return RevitVersion < 2017
                ? DraneDex.RevitAPIVersions.RevitObsolete.Plane.CreateByNormalAndOrigin(normal, origin)
                : DraneDex.RevitAPIVersions.RevitRelevant.Plane.CreateByNormalAndOrigin(normal, origin);
        }

        /// <summary>
        /// Threshold 2019. Only the RevitObsolete branch receives the document. The RevitRelevant
        /// call takes just the connector and system type, so the document argument goes unused from
        /// 2019 on.
        /// </summary>
        public static ElectricalSystem CreateElectricalSystem(Document document, Connector connector, ElectricalSystemType electricalSystemType)
        {
            return RevitVersion < 2019
                ? DraneDex.RevitAPIVersions.RevitObsolete.ElectricalSystem.Create(document, connector, electricalSystemType)
                : DraneDex.RevitAPIVersions.RevitRelevant.ElectricalSystem.Create(connector, electricalSystemType);
        }

        /// <summary>
        /// Threshold 2019. Both branches receive the same four arguments.
        /// </summary>
        public static ParameterFilterElement CreateParameterFilterElement(Document document, string name, IList<ElementId> idsCategories, IList<FilterRule> rules)
        {
            return RevitVersion < 2019
                ? DraneDex.RevitAPIVersions.RevitObsolete.ParameterFilterElement.Create(document, name, idsCategories,rules)
                : DraneDex.RevitAPIVersions.RevitRelevant.ParameterFilterElement.Create(document, name, idsCategories, rules) ;
        }

        /// <summary>
        /// This and the next two graphic-override setters share the 2019 threshold. They return
        /// nothing and act on the passed settings object.
        /// </summary>
        public static void SetSurfaceForegroundPatternColor(OverrideGraphicSettings graphicSettings, Color color)
        {
            if (RevitVersion < 2019)
                DraneDex.RevitAPIVersions.RevitObsolete.OverrideGraphicSettings.SetSurfaceForegroundPatternColor(graphicSettings, color);
            else
                DraneDex.RevitAPIVersions.RevitRelevant.OverrideGraphicSettings.SetSurfaceForegroundPatternColor(graphicSettings, color);
        }

        /// <summary>
        /// solidPattern.Id is read before the call goes to either implementation, so a null pattern
        /// throws NullReferenceException whatever the version.
        /// </summary>
        public static void SetSurfaceForegroundPatternId(OverrideGraphicSettings graphicSettings, FillPatternElement solidPattern)
        {
            if (RevitVersion < 2019)
                DraneDex.RevitAPIVersions.RevitObsolete.OverrideGraphicSettings.SetSurfaceForegroundPatternId(graphicSettings, solidPattern.Id);
            else
                DraneDex.RevitAPIVersions.RevitRelevant.OverrideGraphicSettings.SetSurfaceForegroundPatternId(graphicSettings, solidPattern.Id);
        }

        /// <summary>
        /// Takes no flag of its own. Both branches pass the fixed value false to the
        /// implementation.
        /// </summary>
        public static void SetSurfaceForegroundPatternVisible(OverrideGraphicSettings graphicSettings)
        {
            if (RevitVersion < 2019)
                DraneDex.RevitAPIVersions.RevitObsolete.OverrideGraphicSettings.SetSurfaceForegroundPatternVisible(graphicSettings, false);
            else
                DraneDex.RevitAPIVersions.RevitRelevant.OverrideGraphicSettings.SetSurfaceForegroundPatternVisible(graphicSettings, false);
        }

        /// <summary>
        /// Extension method on FamilyInstance with a 2021 threshold. The result is whatever
        /// sequence the chosen implementation returns.
        /// </summary>
        public static IEnumerable<ElectricalSystem> GetElectricalSystems(this FamilyInstance familyInstance)
        {
            return RevitVersion < 2021
                ? DraneDex.RevitAPIVersions.RevitObsolete.FamilyInstance.GetElectricalSystems(familyInstance)
                : DraneDex.RevitAPIVersions.RevitRelevant.FamilyInstance.GetElectricalSystems(familyInstance);
        }

        /// <summary>
        /// Same 2021 split as GetElectricalSystems, but not declared as an extension method, so
        /// callers must pass the instance explicitly.
        /// </summary>
        public static IEnumerable<ElectricalSystem> GetAssignedElectricalSystems(FamilyInstance familyInstance)
        {
            return RevitVersion < 2021
                ? DraneDex.RevitAPIVersions.RevitObsolete.FamilyInstance.GetAssignedElectricalSystems(familyInstance)
                : DraneDex.RevitAPIVersions.RevitRelevant.FamilyInstance.GetAssignedElectricalSystems(familyInstance);
        }

        /// <summary>
        /// This and every unit conversion below, including the format setter, switch at 2021. Each
        /// one passes the single value straight through and returns the converted double.
        /// </summary>
        public static double ConvertFromInternalUnitsToOhmMeters(double value)
        {
            return RevitVersion < 2021
                ? DraneDex.RevitAPIVersions.RevitObsolete.UnitUtils.ConvertFromInternalUnitsToOhmMeters(value)
                : DraneDex.RevitAPIVersions.RevitRelevant.UnitUtils.ConvertFromInternalUnitsToOhmMeters(value);
        }

        /// <summary>
        /// Extension on double, so it can be written value.ConvertFromInternalUnitsToMillimeters().
        /// ConvertToInternalUnitsFromMillimeters is the reverse direction.
        /// </summary>
        public static double ConvertFromInternalUnitsToMillimeters(this double value)
        {
            return RevitVersion < 2021
                ? DraneDex.RevitAPIVersions.RevitObsolete.UnitUtils.ConvertFromInternalUnitsToMillimeters(value)
                : DraneDex.RevitAPIVersions.RevitRelevant.UnitUtils.ConvertFromInternalUnitsToMillimeters(value);
        }

        public static double ConvertFromInternalUnitsToVoltAmperes(double value)
        {
            return RevitVersion < 2021
                ? DraneDex.RevitAPIVersions.RevitObsolete.UnitUtils.ConvertFromInternalUnitsToVoltAmperes(value)
                : DraneDex.RevitAPIVersions.RevitRelevant.UnitUtils.ConvertFromInternalUnitsToVoltAmperes(value);
        }

        /// <summary>
        /// Extension on double, unlike the neighbouring VoltAmperes and Watts conversions, which
        /// are plain static calls.
        /// </summary>
        public static double ConvertFromInternalUnitsToVolts(this double value)
        {
            return RevitVersion < 2021
                ? DraneDex.RevitAPIVersions.RevitObsolete.UnitUtils.ConvertFromInternalUnitsToVolts(value)
                : DraneDex.RevitAPIVersions.RevitRelevant.UnitUtils.ConvertFromInternalUnitsToVolts(value);
        }

        public static double ConvertFromInternalUnitsToWatts(double value)
        {
            return RevitVersion < 2021
                ? DraneDex.RevitAPIVersions.RevitObsolete.UnitUtils.ConvertFromInternalUnitsToWatts(value)
                : DraneDex.RevitAPIVersions.RevitRelevant.UnitUtils.ConvertFromInternalUnitsToWatts(value);
        }

        /// <summary>
        /// Both value and targetParameter are forwarded unchanged, so the conversion depends
        /// entirely on what the chosen implementation reads from the parameter.
        /// </summary>
        public static double ConvertToInternalUnits(double value, Parameter targetParameter)
        {
            return RevitVersion < 2021
                ? DraneDex.RevitAPIVersions.RevitObsolete.UnitUtils.ConvertToInternalUnits(value,targetParameter)
                : DraneDex.RevitAPIVersions.RevitRelevant.UnitUtils.ConvertToInternalUnits(value, targetParameter);
        }

        public static double ConvertToInternalUnitsFromMillimeters(this double value)
        {
            return RevitVersion < 2021
                ? DraneDex.RevitAPIVersions.RevitObsolete.UnitUtils.ConvertToInternalUnitsFromMillimeters(value)
                : DraneDex.RevitAPIVersions.RevitRelevant.UnitUtils.ConvertToInternalUnitsFromMillimeters(value);
        }

        public static double ConvertToInternalUnitsFromWatts(double value)
        {
            return RevitVersion < 2021
                ? DraneDex.RevitAPIVersions.RevitObsolete.UnitUtils.ConvertToInternalUnitsFromWatts(value)
                : DraneDex.RevitAPIVersions.RevitRelevant.UnitUtils.ConvertToInternalUnitsFromWatts(value);
        }

        /// <summary>
        /// The two branches call differently named methods: SetMetersAsDisplayUnitType before 2021
        /// and SetMetersAsUnitType from 2021 on. Both act on the passed options object.
        /// </summary>
        public static void SetMetersAsUnitType(FormatOptions formatOptions)
        {
            if (RevitVersion < 2021)
                DraneDex.RevitAPIVersions.RevitObsolete.FormatOptions.SetMetersAsDisplayUnitType(formatOptions);
            else
                DraneDex.RevitAPIVersions.RevitRelevant.FormatOptions.SetMetersAsUnitType(formatOptions);
        }

        /// <summary>
        /// Threshold 2022. Below it, the proxy enums are cast to int and passed as numbers. From
        /// 2022 on, ParameterPropertyConverter turns them into group and type ids instead. For
        /// example, RevitVersion 2021 takes the int-cast path and 2022 takes the converter path.
        /// </summary>
        public static FamilyParameter AddFamilyParameter(FamilyManager familyManager, string parameterName, BuiltInParameterGroupProxy builtInParameterGroup, ParameterTypeProxy parameterType, bool isInstance)
        {
            return RevitVersion < 2022
                ? DraneDex.RevitAPIVersions.RevitObsolete.FamilyManager.AddParameter(familyManager,parameterName, (int)builtInParameterGroup, (int) parameterType, isInstance)
                : DraneDex.RevitAPIVersions.RevitRelevant.FamilyManager.AddParameter(familyManager, parameterName, ParameterPropertyConverter.GetGroupId(builtInParameterGroup), ParameterPropertyConverter.GetParameterTypesId(parameterType), isInstance);
        }
    }
}
