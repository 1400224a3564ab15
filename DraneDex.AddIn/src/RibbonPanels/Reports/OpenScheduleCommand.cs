/*
 * Switches from an active report sheet to the schedule it was made from, the reverse of
 * OpenReportCommand. The sheet's Id_Owner shared parameter holds the schedule's element id as
 * text; when it names a schedule, that schedule becomes the active view. Any other active view
 * cancels the command, and a sheet whose owner is no schedule leaves the view unchanged.
 */
using System;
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
    internal class OpenScheduleCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition => new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Document document = DocumentHelper.GetDocument(commandData);
                UIDocument uiDocument = DocumentHelper.GetUIDocument(commandData);

                if (!(uiDocument.ActiveView is ViewSheet viewSheet))
                    return Result.Cancelled;

                var ownerValue = viewSheet.get_Parameter(SytaDorSharedParameters.Id_Owner.Guid)?.AsString();

                if (int.TryParse(ownerValue, out var ownerId) &&
                    document.GetElement(new ElementId(ownerId)) is ViewSchedule viewSchedule)
                {
                    uiDocument.ActiveView = viewSchedule;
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
