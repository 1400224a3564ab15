/*
 * Opens the panel manager for one electrical branch. The branch comes from the current selection
 * or, when that gives no usable element, from a panel picker dialog. Execute checks shared
 * parameters first and cancels if they fail. It then tries to load required families, logging any
 * failure as a warning and going on. After that it nests document, devices, SytaDor and view-model
 * scopes in that order, so each inner one can rely on the outer ones and all are disposed in
 * reverse. Inside them it converts one branch's data and shows the main window modally, and the
 * progress bar is closed on every outcome.
 */
using DraneDex.AddIn.Heplers;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.Electrical;
using DraneDex.Helpers.Revit.UI;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.Model.Elements;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.RevitData;
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.RevitManagers.Controllers;
using DraneDex.RevitManagers.Elements;
using DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;
using DraneDex.ServicePrograms.Logger;
using DraneDex.UI.LoadClassifications;
using DraneDex.UI.MainWindow;
using DraneDex.UI.MainWindow.ElectricalDataView.ViewModel;
using DraneDex.Views.ProgressBar;
using DraneDex.Views.SelectPanel;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using RevitAPIVersions.Resolver;
using System;
using System.Linq;
using System.Reflection;
using DraneDex.Controllers;
using DraneDex.DevicesDataBase.Controller;
using DraneDex.Helpers.Common.Comparer;

namespace DraneDex.AddIn.RibbonPanels.Electrical
{
    [Transaction(TransactionMode.Manual)]
    public class ElectricalManagerOneBranchCommand : IDefinitionExternalCommand
    {
        /// <summary>
        /// Built afresh on each read. Reflection yields the declaring type, so the definition
        /// always describes this command class.
        /// </summary>
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                var doc = DocumentHelper.GetDocument(commandData);
                var uiDoc = DocumentHelper.GetUIDocument(commandData);

                // Runs before any scope exists, so a failing check leaves nothing to dispose
                // beyond closing the progress bar in finally.
                if (!ElectricalManager.Check(doc))
                {
                    TaskDialogHelper.ShowError(DialogTexts.ErrorCheckSharedParameters);
                    Logger.LogMethodCancel(GetType().Name);
                    return Result.Cancelled;
                }

                try
                {
                    // Best-effort: an exception is only logged as a warning, so the command may go
                    // on without these families.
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
                        watch.WriteLog("DevicesController");

                        // The SytaDor controller receives the devices controller, so it has to be
                        // created inside that block and is disposed before it.
                        using (SytaDorController.Create(new ControllersFactory(), devicesController, GetType().Name))
                        using (ViewModelController.Create())
                        {
                            try
                            {
                                ProgressBarController.Title = ProgressBarDescriptions.TitleElectricalManagerStarting;

                                DocumentController.DeleteAllWarnings = true;

                                {
                                    // Must run before SelectedElementsIds is read. The first id
                                    // there, or its default when the list is empty, is looked up
                                    // as the starting element.
                                    DocumentHelper.SetSelectedElements(uiDoc);
                                    var element = DocumentController.GetElementById(SytaDorController
                                        .SelectedElementsIds.FirstOrDefault());

                                    // An ElectricalSystem is used as is, and a family instance
                                    // with at least one electrical system also passes. Anything
                                    // else, including a missing element, goes to the panel picker.
                                    if (element is not ElectricalSystem)
                                    {
                                        var familyInstance = element as FamilyInstance;

                                        if (familyInstance == null || familyInstance.GetElectricalSystems().IsEmpty())
                                        {
                                            var panels = ElectricalSystemHelper.GetAllBaseEquipments(doc)
                                                .OrderBy((FamilyInstance n) => n.Name,
                                                    new StringWithNumbersComparer(true))
                                                .Select<FamilyInstance, ElectricalPanel>((FamilyInstance n) =>
                                                    new ElectricalPanel(n.Id.IntegerValue, n.Name))
                                                .OfType<IElectricalPanel>();
                                            // The picker reads this static list, so it is filled
                                            // and materialised before the window is shown.
                                            SelectPanelViewModel.AllElectricalPanels = panels.ToList();

                                            new SelectPanelWindow().ShowDialog();

                                            // After the dialog closes, the chosen panel's Id is
                                            // appended to SelectedElementsIds. With no choice the
                                            // command returns Cancelled, and the usings and
                                            // finally still clean up.
                                            if (SelectPanelViewModel.IsElectricalPanelSelected)
                                                SytaDorController.SelectedElementsIds.Add(
                                                    SelectPanelViewModel.ElectricalPanel.Id);
                                            else
                                                return Result.Cancelled;
                                        }
                                    }

                                    // GetOneBranchDataAndCalculate is what separates this command
                                    // from ElectricalManagerCommand, which converts everything
                                    // with GetAllDataAndCalculate.
                                    ElectricalConverter.ConvertElectricalData(
                                        ElectricalConverterMode.GetOneBranchDataAndCalculate);

                                    // The last log call sits before the window is shown, so time
                                    // spent in the window is not part of it.
                                    watch.StopAndWriteLog("ElectricalPanelManager");

                                    new MainWindow(ViewContent.ElectricalPanelManager, doc.Title).ShowDialog();
                                }

                                return Result.Succeeded;
                            }
                            catch (System.OperationCanceledException)
                            {
                                // A cancellation in the conversion or the window maps to Cancelled
                                // and is not written as an exception.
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
                // Reached when the checks, the warning log, or a scope's creation or disposal
                // throws. A cancellation raised here counts as Failed.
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
