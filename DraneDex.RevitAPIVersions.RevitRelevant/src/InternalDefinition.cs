/*
 * Treats two internal parameter definitions as equal when their element ids have the same integer
 * value, and throws if either argument is null.
 */
using Autodesk.Revit.DB;

namespace DraneDex.RevitAPIVersions.RevitRelevant
{
    public class InternalDefinition
    {
        public static bool Equals(Autodesk.Revit.DB.InternalDefinition internalDefinition1, Autodesk.Revit.DB.InternalDefinition internalDefinition2)
        {
            return internalDefinition1.Id.IntegerValue == internalDefinition2.Id.IntegerValue;
        }
    }
}
