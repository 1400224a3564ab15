/*
 * Rebuilds the one report shown in the active view: a report sheet names its owner (a panel or a
 * schedule) in its Id_Owner parameter, and a schedule with a report is its own owner. Once the
 * shared-parameter check passes, it opens document, device database, controller and delete-lock
 * scopes, converts and calculates all electrical data, and refreshes the owner's report, when it
 * is created, in one transaction group. The progress bar is closed on every exit.
 */
using System;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraneDex.AddIn.Heplers;
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Helpers.Revit.UI;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.RevitData;
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.RevitManagers.Controllers;
using DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;
using DraneDex.Resources.Common.Revit;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.ServicePrograms.Logger;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.Views.ProgressBar;

namespace DraneDex.AddIn.RibbonPanels.Reports
{
    [Transaction(TransactionMode.Manual)]
    internal class RefreshReportCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition => new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Document document = DocumentHelper.GetDocument(commandData);
                UIDocument uiDocument = DocumentHelper.GetUIDocument(commandData);

                var ownerId = GetReportOwnerId(uiDocument.ActiveView);
                if (ownerId == null)
                    return Result.Cancelled;

                if (!ElectricalManager.Check(document))
                {
                    TaskDialogHelper.ShowError(DialogTexts.ErrorCheckSharedParameters, TaskDialogCommonButtons.Ok);
                    Logger.LogMethodCancel(GetType().Name);
                    return Result.Cancelled;
                }

                using (DocumentController.Create(document))
                using (DevicesDataBase.Controller.DevicesController dataBaseController = new DevicesDataBase.Controller.DevicesController())
                using (SytaDorController.Create(new ControllersFactory(), dataBaseController, GetType().Name))
                using (new DeleteLock(false))
                {
                    try
                    {
                        DocumentController.DeleteAllWarnings = true;
                        ElectricalConverter.ConvertElectricalData(ElectricalConverterMode.GetAllDataAndCalculate);

                        // The owner is a panel of the calculated data or one of the document's
                        // schedules.
                        IElement owner = (IElement)ElectricalData.GetElectricalPanel(ownerId.Value) ??
                                         SytaDorController.ScheduleController.Schedules.FirstOrDefault(n => n.Id == ownerId.Value);
                        if (owner == null)
                            return Result.Cancelled;

                        IReportDefinition reportDefinition = SytaDorController.ReportDirector.GetReportDefinition(owner);
                        SytaDorController.ReportDirector.Load();

                        if (!reportDefinition.IsCreated)
                            return Result.Cancelled;

                        ProgressBarController.Title = ProgressBarDescriptions.TitleUpdatingReports;

                        DocumentController.ExecuteTransactionGroup(
                            () => SytaDorController.ReportDirector.RefreshReport(reportDefinition),
                            TransactionNames.ReportRefresh);

                        return Result.Succeeded;
                    }
                    catch (OperationCanceledException)
                    {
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
                ProgressBarController.Close();
            }
        }

        /// <summary>
        /// The element id of the report's owner, or null when the view shows no report.
        /// </summary>
        private static int? GetReportOwnerId(Autodesk.Revit.DB.View view)
        {
            if (view is ViewSchedule)
                return view.Id.IntegerValue;

            if (view is ViewSheet &&
                int.TryParse(view.get_Parameter(SytaDorSharedParameters.Id_Owner.Guid)?.AsString(), out var ownerId))
                return ownerId;

            return null;
        }
    }
}
