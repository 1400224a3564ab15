/*
 * Signs the user in through the authentication manager and, on success, unblocks the ribbon
 * panels. Execute returns as soon as Login returns. The callback may run later, and its result
 * never changes the command's Result.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using DraneDex.Helpers.Revit.UI;
using DraneDex.Helpers.Revit.UI.Ribbon;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.Controllers;
using AuthManager.Controllers.Interface;
using DraneDex.Helpers.Revit.Async;

namespace DraneDex.AddIn.RibbonPanels.About
{
    [Transaction(TransactionMode.Manual)]
    class LogInCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                // Called first, while the command is still in the Revit API context, so that
                // RevitTask.RunAsync in the login callback can later hand work back to that
                // context.
                RevitTask.Initialize(commandData.Application);

                ServicePrograms.Logger.Logger.LogMethodStart($"{GetType().Name}");

                IAuthManager authManager;
                authManager = new AuthManager("SYTADOR");
                // The Login entry is logged whether or not sign-in succeeded; only success
                // unblocks the panels.
                authManager.Login((success) =>
                {
                    if (success)
                    {
                        LogIn();
                    }
                    ServicePrograms.Logger.Logger.Info($"Login");
                });

                ServicePrograms.Logger.Logger.LogMethodDone($"{GetType().Name}");

                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                ServicePrograms.Logger.Logger.LogMethodCancel($"{GetType().Name}");
                ServicePrograms.Logger.Logger.Error(ex);
                return Result.Failed;
            }
        }

        /// <summary>
        /// Its caller does not await it; RunAsync runs UnblockRibbonPanels inside the Revit API
        /// context, so the ribbon change is made there.
        /// </summary>
        private static async void LogIn()
        {
            await RevitTask.RunAsync(RibbonPanelActivator.UnblockRibbonPanels);
        }

        /// <summary>
        /// Очистка ресурсов
        /// </summary>
        public void Dispose()
        { 
        }
    }
}
