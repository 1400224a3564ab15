/*
 * Switches from an active schedule view to the sheet that belongs to it. A sheet belongs to the
 * schedule when its Id_Owner shared parameter holds the schedule's element id as text, and the
 * first such sheet becomes the active view. Any other active view cancels the command. A schedule
 * with no owning sheet still returns Succeeded without changing the view.
 */
using System;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraneDex.AddIn.Heplers;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.AddIn.RibbonPanels.Reports
{
    [Transaction(TransactionMode.Manual)]
    internal class OpenReportCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition => new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Document document = DocumentHelper.GetDocument(commandData);
                UIDocument uiDocument = DocumentHelper.GetUIDocument(commandData);

                Autodesk.Revit.DB.View view = uiDocument.ActiveView;

                if (!(view is ViewSchedule))
                    return Result.Cancelled;

                // Matching is on text. For example, a schedule with id 123456 matches a sheet
                // whose Id_Owner reads "123456". Sheets without the parameter give null and never
                // match.
                var viewScheduleIdAsString = view.Id.ToString();
                ViewSheet viewSheet = new FilteredElementCollector(document)
                    .OfClass(typeof (ViewSheet))
                    .FirstOrDefault(n => n.get_Parameter(SytaDorSharedParameters.Id_Owner.Guid)
                        ?.AsString() == viewScheduleIdAsString) as ViewSheet;

                if (viewSheet != null)
                {
                    uiDocument.ActiveView = viewSheet;
                }

                return Result.Succeeded;
            }
            catch (Exception exc)
            {
                Logger.Error(exc);
                return Result.Failed;
            }
        }
    }
}
