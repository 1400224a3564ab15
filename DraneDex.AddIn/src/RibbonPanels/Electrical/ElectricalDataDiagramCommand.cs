/*
 * Opens the main window on the electrical data diagram after converting and calculating all of the
 * model's electrical data. The steps match the panel manager commands: a shared-parameter check
 * with early cancel, a best-effort family load, then document, devices, SytaDor and view-model
 * scopes nested in that order. No selection is read and no progress bar title is set or closed.
 * OperationCanceledException has no separate catch, so a cancellation is reported as Failed.
 */
using DraneDex.AddIn.Heplers;
using DraneDex.Controllers;
using DraneDex.DevicesDataBase.Controller;
using DraneDex.Helpers.Revit.UI;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.Model.Elements;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.RevitData;
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.RevitManagers.Controllers;
using DraneDex.RevitManagers.Elements;
using DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;
using DraneDex.ServicePrograms.Logger;
using DraneDex.UI.MainWindow;
using DraneDex.UI.MainWindow.Reports.ViewModel;
using DraneDex.UI.MainWindow.ElectricalDataView.ViewModel;
using DraneDex.Views.ProgressBar;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Reflection;
using DraneDex.Helpers.Revit.Electrical;

namespace DraneDex.AddIn.RibbonPanels.Electrical
{
    [Transaction(TransactionMode.Manual)]
    internal class ElectricalDataDiagramCommand : IDefinitionExternalCommand
    {
        /// <summary>
        /// Описание класса 
        /// </summary>
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData,
                              ref string message, ElementSet elements)
        {
            try
            {
                var doc = DocumentHelper.GetDocument(commandData);

                // Runs before any scope is created. On failure the user sees the shared-parameters
                // error, the cancel is logged under this class name, and nothing is converted.
                if (!ElectricalManager.Check(doc))
                {
                    TaskDialogHelper.ShowError(DialogTexts.ErrorCheckSharedParameters);
                    Logger.LogMethodCancel(GetType().Name);
                    return Result.Cancelled;
                }

                try
                {
                    // Best-effort: a failure is only logged as a warning and the diagram still
                    // opens.
                    CheckLoadedFamilies.ElectricalManager.LoadFromApp(doc);
                }
                catch (System.Exception e)
                {
                    Logger.Warn(e);
                }

                using (DocumentController.Create(doc))
                {
                    var watch = new ExecuteTimeLogger(true);

                    using (var devicesController = new DevicesController())
                    {
                        // This is the only log call, and it comes straight after the devices
                        // controller is built, so later steps are not timed.
                        watch.StopAndWriteLog("DevicesController");

                        // The SytaDor controller takes the devices controller. The view-model
                        // controller is created last and disposed first.
                        using (SytaDorController.Create(new ControllersFactory(), devicesController, GetType().Name))
                        using (ViewModelController.Create())
                        {
                            try
                            {
                                DocumentController.DeleteAllWarnings = true;
                                // All data is converted, not a single branch, and
                                // DeleteAllWarnings is already set when this runs.
                                ElectricalConverter.ConvertElectricalData(
                                    ElectricalConverterMode.GetAllDataAndCalculate);

                                // Opens on the ElectricalDataDiagram view with the document title;
                                // Succeeded is returned only after the window closes.
                                new MainWindow(ViewContent.ElectricalDataDiagram, doc.Title).ShowDialog();

                                return Result.Succeeded;
                            }
                            catch (Exception ex)
                            {
                                SytaDorController.WriteExternalCommandException(ex);
                                return Result.Failed;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached when the check, the warning log, or a scope's creation or disposal
                // throws.
                SytaDorController.WriteExternalCommandException(ex);
                return Result.Failed;
            }
        }
    }
}
