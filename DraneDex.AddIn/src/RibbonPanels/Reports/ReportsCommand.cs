/*
 * Opens the main window on the schedule reports view after converting and calculating all of the model's
 * electrical data. It follows the electrical manager command: a shared-parameter check with early
 * cancel, then document, devices, SytaDor and view-model scopes nested in that order, a progress
 * bar title, and a finally block that closes the progress bar. The selection is stored first, so
 * an active schedule or report sheet is the one selected in the window's table.
 */
using System;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraneDex.AddIn.Heplers;
using DraneDex.Controllers;
using DraneDex.DevicesDataBase.Controller;
using DraneDex.Helpers.Revit.UI;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.RevitData;
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.RevitManagers.Controllers;
using DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;
using DraneDex.ServicePrograms.Logger;
using DraneDex.UI.MainWindow;
using DraneDex.UI.MainWindow.ElectricalDataView.ViewModel;
using DraneDex.Views.ProgressBar;

namespace DraneDex.AddIn.RibbonPanels.Reports
{
    [Transaction(TransactionMode.Manual)]
    internal class ReportsCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                var doc = DocumentHelper.GetDocument(commandData);
                var uiDoc = DocumentHelper.GetUIDocument(commandData);

                if (!ElectricalManager.Check(doc))
                {
                    TaskDialogHelper.ShowError(DialogTexts.ErrorCheckSharedParameters);
                    Logger.LogMethodCancel(GetType().Name);
                    return Result.Cancelled;
                }

                using (DocumentController.Create(doc))
                using (var devicesController = new DevicesController())
                using (SytaDorController.Create(new ControllersFactory(), devicesController, GetType().Name))
                using (ViewModelController.Create())
                {
                    try
                    {
                        ProgressBarController.Title = ProgressBarDescriptions.LoadingReportsDefinitions;

                        DocumentController.DeleteAllWarnings = true;
                        DocumentHelper.SetSelectedElements(uiDoc);

                        ElectricalConverter.ConvertElectricalData(ElectricalConverterMode.GetAllDataAndCalculate);

                        // The window blocks until it is closed.
                        new MainWindow(ViewContent.Reports, doc.Title).ShowDialog();

                        return Result.Succeeded;
                    }
                    catch (OperationCanceledException)
                    {
                        return Result.Cancelled;
                    }
                    catch (Exception ex)
                    {
                        SytaDorController.WriteExternalCommandException(ex);
                        return Result.Failed;
                    }
                }
            }
            catch (Exception ex)
            {
                SytaDorController.WriteExternalCommandException(ex);
                return Result.Failed;
            }
            finally
            {
                ProgressBarController.Close();
            }
        }
    }
}
