using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;

namespace DraneDex.Helpers.Revit.Predicates.Electrical
{
    /// <summary>
    /// Which Revit elements cable routing runs along.
    /// </summary>
    public static class CableRoutingPredicates
    {
        /// <summary>
        /// Cable trays, conduits and their fittings.
        /// </summary>
        public static bool IsCableTrayConduit(Element element) =>
            element is CableTrayConduitBase ||
            element is FamilyInstance && (element.Category?.Id == new ElementId(BuiltInCategory.OST_CableTrayFitting) ||
                                          element.Category?.Id == new ElementId(BuiltInCategory.OST_ConduitFitting));
    }
}
