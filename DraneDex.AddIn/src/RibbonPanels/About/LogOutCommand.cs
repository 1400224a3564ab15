/*
 * Signs the user out: it blocks the ribbon panels, asks the authentication manager to log out and
 * clears the stored access token. The panels are blocked and the token cleared without waiting for
 * the logout callback, which only writes a log entry. The command therefore returns Succeeded
 * whatever the logout outcome.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using DraneDex.Helpers.Revit.UI;
using DraneDex.Helpers.Revit.UI.Ribbon;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.Controllers.Locker;
using DraneDex.RevitData;
using DraneDex.Resources.Common;
using AuthManager.Controllers.Interface;
using DraneDex.Controllers;

namespace DraneDex.AddIn.RibbonPanels.About
{
    [Transaction(TransactionMode.Manual)]
    class LogOutCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                ServicePrograms.Logger.Logger.LogMethodStart($"{GetType().Name}");

                // Blocked before the logout call, so the panels stay blocked even if Logout throws
                // afterwards.
                RibbonPanelActivator.BlockRibbonPanels();
                IAuthManager authManager;
                authManager = new AuthManager("SYTADOR");
                authManager.Logout((success) =>
                {
                    ServicePrograms.Logger.Logger.Info($"Logout");
                });

                // This runs right after Logout returns and does not depend on its callback.
                SytaDorController.SeIdmsAccessToken = String.Empty;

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
        /// Empty; the command holds no fields to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
