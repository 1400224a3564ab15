/*
 * Converts and calculates all electrical loads in the active document. Execute opens the document,
 * device database and shared controller scopes and checks the electrical shared parameters,
 * showing an error dialog on failure. It then takes the update lock and runs the conversion in the
 * mode that gathers all data and calculates. No further transaction is run here, and unlike the
 * equipment selection command, loaded families are not checked.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraneDex.AddIn.Heplers;
using DraneDex.Helpers.Revit.UI;
using DraneDex.Helpers.Revit.UI.Ribbon;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.RevitData;
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.RevitManagers.Controllers;
using DraneDex.RevitManagers.SharedParameters;
using DraneDex.Controllers;
using DraneDex.Resources.Common;
using System;
using System.Reflection;
using UserInterface = DraneDex.Resources.Common.UserInterface;
using SharedParametersChecking = DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;

namespace DraneDex.AddIn.RibbonPanels.Calculations
{
    [Transaction(TransactionMode.Manual)]
    public class CalculateAllLoadsCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns Succeeded as soon as the conversion returns. OperationCanceledException maps to
        /// Cancelled and other exceptions map to Failed, logged inside or outside the scopes
        /// depending on where they arise.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                var document = DocumentHelper.GetDocument(commandData);
                using (DocumentController.Create(document))
                using (var devicesController = new DraneDex.DevicesDataBase.Controller.DevicesController())
                using (SytaDorController.Create(new ControllersFactory(), devicesController, GetType().Name))
                {
                    try
                    {
                        if (!SharedParametersChecking.ElectricalManager.Check(document))
                        {
                            TaskDialogHelper.ShowError(UserInterface.DialogTexts.ErrorCheckSharedParameters, TaskDialogCommonButtons.Ok);
                            return Result.Cancelled;
                        }
                        // The lock is taken only when the check passes, so the dialog path returns
                        // without it.
                        DraneDex.Controllers.Locker.UpdateLock.Lock();

                        ElectricalConverter.ConvertElectricalData(ElectricalConverterMode.GetAllDataAndCalculate);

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
                // This runs on every exit, including the early Cancelled return, and only after
                // the using scopes have been disposed.
                DraneDex.Views.ProgressBar.ProgressBarController.Close();
            }
        }
    }
}
