/*
 * Adds a family parameter, taking the group and parameter type as plain integers and casting them
 * to the Revit enums before the call.
 */
namespace DraneDex.RevitAPIVersions.RevitObsolete
{
    using Autodesk.Revit.DB;

    public class FamilyManager
    {
        public static FamilyParameter AddParameter(Autodesk.Revit.DB.FamilyManager familyManager, string parameterName, int builtInParameterGroup, int parameterType, bool isInstance)
        {
            return familyManager.AddParameter(parameterName, (BuiltInParameterGroup)builtInParameterGroup, (ParameterType)parameterType, isInstance);
        }
    }
}
