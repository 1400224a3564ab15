/*
 * Rebuilds every schedule report that already exists in the document, as RefreshAllPanelReports
 * does for panel reports. Once the shared-parameter check passes, it opens document, device
 * database, controller and delete-lock scopes, gets report definitions for every schedule of the
 * document and refreshes the created ones inside one transaction group while a progress bar
 * counts them. Cancelling ends the run as Cancelled, and the progress bar is closed on every exit.
 */
using System;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraneDex.AddIn.Heplers;
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Revit.UI;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.RevitData;
using DraneDex.RevitManagers.Controllers;
using DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;
using DraneDex.Resources.Common.Revit;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.ServicePrograms.Logger;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.Views.ProgressBar;

namespace DraneDex.AddIn.RibbonPanels.Reports
{
    /// <summary>
    /// The command follows a fixed order: an early exit on a failed check, then nested scopes, then
    /// definitions, Load, progress setup and one transaction group. The same IsCreated filter sets
    /// the bar's step count and chooses which reports the loop refreshes, so each step matches one
    /// NextStep1 call. Exceptions thrown inside the scopes go to the controller's exception writer,
    /// while those thrown before or while opening them are only logged.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    internal class RefreshAllScheduleReportsCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition => new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Document document = DocumentHelper.GetDocument(commandData);

                // The check runs before any scope opens, so a document that fails it shows the
                // error and returns Cancelled without creating any controller.
                if (!ElectricalManager.Check(document))
                {
                    TaskDialogHelper.ShowError(DialogTexts.ErrorCheckSharedParameters, TaskDialogCommonButtons.Ok);
                    Logger.LogMethodCancel(GetType().Name);
                    return Result.Cancelled;
                }

                // The scopes are disposed in reverse order, so the delete lock is released first
                // and the document controller last; SytaDorController is handed the database
                // controller opened just before it.
                using (DocumentController.Create(document))
                using (DevicesDataBase.Controller.DevicesController dataBaseController = new DevicesDataBase.Controller.DevicesController())
                using (SytaDorController.Create(new ControllersFactory(), dataBaseController, GetType().Name))
                using (new DeleteLock(false))
                {
                    try
                    {
                        DocumentController.DeleteAllWarnings = true;

                        var reportDefinitions = SytaDorController.ReportDirector.GetScheduleReportDefinitions(SytaDorController.ScheduleController.Schedules);
                        SytaDorController.ReportDirector.Load();

                        ProgressBarController.Title = ProgressBarDescriptions.TitleUpdatingReports;
                        // With five definitions of which three are created, the bar gets three
                        // steps, matching the three NextStep1 calls in the loop below.
                        ProgressBarController.ShowProgressBar1(reportDefinitions.Count(n => n.IsCreated), true);

                        // Every refresh runs inside this single group under the ReportRefresh
                        // name, instead of one group per report.
                        DocumentController.ExecuteTransactionGroup(() =>
                        {
                            foreach (IReportDefinition reportDefinition in reportDefinitions.Where(n => n.IsCreated))
                            {
                                // The step advances before the refresh, so the bar shows the title
                                // of the report being rebuilt.
                                ProgressBarController.NextStep1(reportDefinition.Title);
                                SytaDorController.ReportDirector.RefreshReport(reportDefinition);
                            }
                        }, TransactionNames.ReportRefresh);

                        return Result.Succeeded;
                    }
                    catch (OperationCanceledException)
                    {
                        // This handler comes before the general one, so a cancellation is not
                        // written as a command exception.
                        return Result.Cancelled;
                    }
                    catch (Exception exc)
                    {
                        SytaDorController.WriteExternalCommandException(exc);
                        return Result.Failed;
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Error(exc);
                return Result.Failed;
            }
            finally
            {
                // This also runs on the early Cancelled return, before any progress bar has been
                // shown.
                ProgressBarController.Close();
            }
        }
    }
}
