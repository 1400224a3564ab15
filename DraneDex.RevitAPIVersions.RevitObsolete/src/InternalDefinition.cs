/*
 * Treats two internal definitions as equal when their names match under ordinal string comparison.
 * Both arguments must be non-null.
 */
namespace DraneDex.RevitAPIVersions.RevitObsolete
{
    using Autodesk.Revit.DB;

    public class InternalDefinition
    {
        public static bool Equals(Autodesk.Revit.DB.InternalDefinition internalDefinition1, Autodesk.Revit.DB.InternalDefinition internalDefinition2)
        {
            return internalDefinition1.Name == internalDefinition2.Name;
        }
    }
}
