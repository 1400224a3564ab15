/*
 * Calculates all electrical data and then selects switching equipment for every panel in the
 * active Revit document. Execute opens three nested scopes (document, device database, shared
 * controller) and checks shared parameters and loaded families. It then takes the update lock,
 * converts and calculates the electrical data, runs the panel-wide selection and writes locked
 * element property names in one Revit transaction. Errors inside the scopes go to the shared
 * controller's exception writer, errors outside them go to the logger, and the progress bar is
 * closed on every exit path.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraneDex.AddIn.Heplers;
using DraneDex.Helpers.Revit.UI;
using DraneDex.Helpers.Revit.UI.Ribbon;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.Model.Elements;
using DraneDex.RevitData;
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.RevitManagers.Controllers;
using DraneDex.RevitManagers.SharedParameters;
using DraneDex.Controllers;
using DraneDex.Resources.Common;
using DraneDex.Views.ProgressBar;
using System;
using System.Reflection;
using Revit = DraneDex.Resources.Common.Revit;
using UserInterface = DraneDex.Resources.Common.UserInterface;
using SharedParametersChecking = DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;

namespace DraneDex.AddIn.RibbonPanels.Calculations
{
    /// <summary>
    /// Manual mode means Revit opens no transaction for the command, so every model change here
    /// must go through DocumentController.ExecuteTransaction.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class SelectCircuitEquipmentAllPanelsCommand : IDefinitionExternalCommand
    {
        /// <summary>
        /// GetCurrentMethod inside this getter returns the getter itself, so DeclaringType is
        /// always this command class; each read builds a new definition object.
        /// </summary>
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                var document = DocumentHelper.GetDocument(commandData);
                // The three scopes are disposed in reverse order, shared controller first and
                // document controller last, even on the early returns below.
                using (DocumentController.Create(document))
                using (var devicesController = new DraneDex.DevicesDataBase.Controller.DevicesController())
                using (SytaDorController.Create(new ControllersFactory(), devicesController, GetType().Name))
                {
                    try
                    {
                        // Проверка общих параметров и загруженных семейств
                        if (!SharedParametersChecking.ElectricalManager.Check(document) || !CheckLoadedFamilies.ElectricalManager.LoadFromApp(document))
                        {
                            TaskDialogHelper.ShowError(UserInterface.DialogTexts.ErrorCheckSharedParameters, TaskDialogCommonButtons.Ok);
                            return Result.Cancelled;
                        }
                        // The lock is taken only after both checks pass, so a failed check returns
                        // without locking.
                        DraneDex.Controllers.Locker.UpdateLock.Lock();

                        ElectricalConverter.ConvertElectricalData(ElectricalConverterMode.GetAllDataAndCalculate);
                        // This runs only after the conversion in the calculating mode has
                        // returned; a cancellation during conversion skips it.
                        SytaDorController.ElectricalEquipmentSelector.SelectCircuitEquipmentAllPanels();
                        DocumentController.ExecuteTransaction(SytaDorController.UpdateController.UpdateLockedElementPropertyNames, 
                                                              Revit.TransactionNames.Refresh);

                        return Result.Succeeded;
                    }
                    catch (OperationCanceledException)
                    {
                        return Result.Cancelled;
                    }
                    catch (Exception exception)
                    {
                        SytaDorController.WriteExternalCommandException(exception);
                        return Result.Failed;
                    }
                }
            }
            catch (Exception exception)
            {
                ServicePrograms.Logger.Logger.Error(exception);
                return Result.Failed;
            }
            finally
            {
                ProgressBarController.Close();
            }
        }
    }
}
