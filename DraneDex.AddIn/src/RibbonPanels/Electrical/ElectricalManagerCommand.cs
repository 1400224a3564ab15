/*
 * Opens the panel manager main window after converting and calculating all of the model's
 * electrical data. It follows the same sequence as the one-branch command: a shared-parameter
 * check with early cancel and a best-effort family load. Then come document, devices, SytaDor and
 * view-model scopes nested in that order, a progress bar title, and a finally block that closes
 * the progress bar. It differs in two ways: it stores the selection without inspecting it or
 * prompting for a panel, and it converts with GetAllDataAndCalculate.
 */
using DraneDex.AddIn.Heplers;
using DraneDex.Helpers.Revit;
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
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Reflection;
using DraneDex.Controllers;
using DraneDex.DevicesDataBase.Controller;
using DraneDex.Helpers.Revit.Electrical;
using DraneDex.Model.Elements;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.RevitManagers.Elements;
using DraneDex.Helpers.Common.Comparer;
using DraneDex.Model.Elements.Electrical;


namespace DraneDex.AddIn.RibbonPanels.Electrical
{
    [Transaction(TransactionMode.Manual)]
    public class ElectricalManagerCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                var doc = DocumentHelper.GetDocument(commandData);
                // The UI document is used only to hand the current selection to
                // SetSelectedElements.
                var uiDoc = DocumentHelper.GetUIDocument(commandData);

                // Runs before any scope exists. A failure shows the shared-parameters error, logs
                // the cancel and returns Cancelled, with finally still closing the progress bar.
                if (!ElectricalManager.Check(doc))
                {
                    TaskDialogHelper.ShowError(DialogTexts.ErrorCheckSharedParameters);
                    Logger.LogMethodCancel(GetType().Name);
                    return Result.Cancelled;
                }

                try
                {
                    // Best-effort: an exception is logged as a warning and the manager opens
                    // anyway.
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
                        // WriteLog marks the devices controller step. StopAndWriteLog comes later,
                        // before the window opens.
                        watch.WriteLog("DevicesController");

                        // The SytaDor controller takes the devices controller, so it must be created
                        // inside that block and is disposed before it.
                        using (SytaDorController.Create(new ControllersFactory(), devicesController, GetType().Name))
                        using (ViewModelController.Create())
                        {
                            try
                            {
                                ProgressBarController.Title = ProgressBarDescriptions.TitleElectricalManagerStarting;

                                DocumentController.DeleteAllWarnings = true;

                                {
                                    // The selection is stored but nothing checks it, so an empty
                                    // selection still leads to the full conversion.
                                    DocumentHelper.SetSelectedElements(uiDoc);

                                    ElectricalConverter.ConvertElectricalData(
                                        ElectricalConverterMode.GetAllDataAndCalculate);

                                    watch.StopAndWriteLog("ElectricalPanelManager");

                                    // The window opens on the ElectricalPanelManager view with the
                                    // document title and blocks until it is closed.
                                    new MainWindow(ViewContent.ElectricalPanelManager, doc.Title).ShowDialog();
                                }

                                return Result.Succeeded;
                            }
                            catch (System.OperationCanceledException)
                            {
                                // A cancellation during conversion or in the window gives
                                // Cancelled and is not written as an exception.
                                return Result.Cancelled;
                            }
                            catch (System.Exception ex)
                            {
                                SytaDorController.WriteExternalCommandException(ex);
                                return Result.Failed;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Covers the check, the warning log, and scope creation or disposal. A
                // cancellation raised here becomes Failed.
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
