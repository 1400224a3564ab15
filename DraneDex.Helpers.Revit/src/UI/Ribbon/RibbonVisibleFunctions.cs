using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.SharedParameters;

namespace DraneDex.Helpers.Revit.UI.Ribbon
{
    /// <summary>
    /// Visibility rules of ribbon buttons by the active view. A report the add-in creates is a sheet
    /// whose Id_Owner holds the id of its source; a schedule report's sheet holds the schedule's id.
    /// </summary>
    public static class RibbonVisibleFunctions
    {
        public static bool ActiveViewOfCreatedReport(View view) =>
            view is ViewSheet && !string.IsNullOrEmpty(GetOwner(view)) || ActiveViewIsScheduleOfCreatedReport(view);

        public static bool ActiveViewIsScheduleOfCreatedReport(View view) =>
            view is ViewSchedule && new FilteredElementCollector(view.Document).OfClass(typeof(ViewSheet))
                .Any(n => GetOwner(n) == view.Id.ToString());

        public static bool ActiveViewIsViewSheetOfScheduleReport(View view) =>
            view is ViewSheet && int.TryParse(GetOwner(view), out var ownerId) &&
            view.Document.GetElement(new ElementId(ownerId)) is ViewSchedule;

        private static string GetOwner(Element element) =>
            element.get_Parameter(SytaDorSharedParameters.Id_Owner.Guid)?.AsString();
    }
}
