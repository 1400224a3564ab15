/*
 * Rebuilds every panel report that already exists in the document. Once the shared-parameter check
 * passes, it opens document, device database, controller and delete-lock scopes, then converts and
 * calculates all electrical data. It gets report definitions for every electrical panel and
 * refreshes the created ones inside one transaction group while a progress bar counts them.
 * Cancelling ends the run as Cancelled, and the progress bar is closed on every exit.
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
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.RevitManagers.Controllers;
using DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;
using DraneDex.Resources.Common.Revit;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.ServicePrograms.Logger;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.Views.ProgressBar;

namespace DraneDex.AddIn.RibbonPanels.Reports
{
    [Transaction(TransactionMode.Manual)]
    internal class RefreshAllPanelReportsCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition => new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Document document = DocumentHelper.GetDocument(commandData);

                // Without the shared parameters the command shows an error and cancels before any
                // scope or transaction is opened.
                if (!ElectricalManager.Check(document))
                {
                    TaskDialogHelper.ShowError(DialogTexts.ErrorCheckSharedParameters, TaskDialogCommonButtons.Ok);
                    Logger.LogMethodCancel(GetType().Name);
                    return Result.Cancelled;
                }

                // The scopes close in reverse order, so the delete lock is released first and the
                // document scope last.
                using (DocumentController.Create(document))
                using (DevicesDataBase.Controller.DevicesController dataBaseController = new DevicesDataBase.Controller.DevicesController())
                using (SytaDorController.Create(new ControllersFactory(), dataBaseController, GetType().Name))
                using (new DeleteLock(false))
                {
                    try
                    {
                        DocumentController.DeleteAllWarnings = true;
                        // The conversion runs first, and the panel list used for the report
                        // definitions below is read from ElectricalData after it.
                        ElectricalConverter.ConvertElectricalData(ElectricalConverterMode.GetAllDataAndCalculate);

                        var reportDefinitions = SytaDorController.ReportDirector.GetPanelReportDefinitions(ElectricalData.ElectricalPanels.ToList());
                        SytaDorController.ReportDirector.Load();

                        ProgressBarController.Title = ProgressBarDescriptions.TitleDeletingReports;
                        // The count covers only created definitions, the ones that call
                        // NextStep1 below.
                        ProgressBarController.ShowProgressBar1(reportDefinitions.Count(n => n.IsCreated), true);

                        // All refreshes run under one group named TransactionNames.ReportRefresh.
                        // A definition whose report was never created is skipped rather than
                        // created.
                        DocumentController.ExecuteTransactionGroup(() =>
                        {
                            foreach (IReportDefinition reportDefinition in reportDefinitions.Where(n => n.IsCreated))
                            {
                                ProgressBarController.NextStep1(reportDefinition.Title);
                                SytaDorController.ReportDirector.RefreshReport(reportDefinition);
                            }
                        }, TransactionNames.ReportRefresh);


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
                // Closes the progress bar on every path, including the early cancel before the bar
                // was shown.
                ProgressBarController.Close();
            }
        }
    }
}
