/*
 * Computes cable route lengths for the active document behind a two-step progress bar. Execute
 * opens the same three nested scopes as the other calculation commands and checks the cable
 * routing shared parameters. It converts only the data needed for length calculation and runs the
 * routing calculation for all routes. It then closes the progress bar, logs the elapsed time and
 * shows any collected failures. Cancellation returns Cancelled; other errors are written by the
 * shared controller inside the scopes or by the logger outside them.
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
using DraneDex.RevitManagers.CableRouting;
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.RevitManagers.Controllers;
using DraneDex.RevitManagers.Failures;
using DraneDex.RevitManagers.SharedParameters;
using DraneDex.Controllers;
using DraneDex.Resources.Common;
using DraneDex.Views.ProgressBar;
using System;
using System.Reflection;
using UserInterface = DraneDex.Resources.Common.UserInterface;
using SharedParametersChecking = DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;

namespace DraneDex.AddIn.RibbonPanels.Calculations
{
    [Transaction(TransactionMode.Manual)]
    class CalculateCableRoutingCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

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
                        // Unlike the load command, a failed check returns Cancelled here without
                        // showing any dialog.
                        if (!SharedParametersChecking.CableRouting.Check(document))
                        {
                            return Result.Cancelled;
                        }
                        // Timing starts before conversion, so the time logged for CalculateAll
                        // covers both progress steps, not only the route calculation; a cancelled
                        // or failed run writes no timing.
                        var log = new ExecuteTimeLogger(true);

                        ProgressBarController.Title = UserInterface.ProgressBarDescriptions.TitleCableRouteCalculation;

                        // The count of 2 matches the two steps that follow: this conversion and
                        // the route calculation reached through NextStep1.
                        ProgressBarController.ShowProgressBar1(2, UserInterface.ProgressBarDescriptions.ElectricalDataConversion, true);
                        ElectricalConverter.ConvertElectricalData(ElectricalConverterMode.GetCableLengthCalculateData);


                        ProgressBarController.NextStep1(UserInterface.ProgressBarDescriptions.RouteCalculation);
                        SytaDorController.CableRoutingController.CalculateAll();
                        ProgressBarController.Finish1();

                        // Closed before the failures are shown, so they appear with no progress
                        // window open; the finally block calls Close again on every path.
                        ProgressBarController.Close();
                        log.StopAndWriteLog("CalculateAll");

                        FailureManager.ShowFailures(document);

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
