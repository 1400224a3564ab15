/*
 * Starts a password change through the authentication manager and logs the start and end of the
 * command. No Revit document is touched. The result is Succeeded whenever ChangePassword returns
 * without throwing; its outcome is not inspected here.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using DraneDex.Helpers.Revit.UI;
using DraneDex.Helpers.Revit.UI.Ribbon;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.RevitData;
using DraneDex.Resources.Common;
using AuthManager.Controllers.Interface;

namespace DraneDex.AddIn.RibbonPanels.About
{
    [Transaction(TransactionMode.Manual)]
    class ChangePasswordCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                ServicePrograms.Logger.Logger.LogMethodStart($"{GetType().Name}");
                
                IAuthManager authManager;
                // A new manager is created on every run with the same fixed string argument, so
                // this class carries nothing over between runs.
                authManager = new AuthManager("SYTADOR");
                authManager.ChangePassword(null);
                
                ServicePrograms.Logger.Logger.LogMethodDone($"{GetType().Name}");

                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                // The cancel entry is written before the exception itself.
                ServicePrograms.Logger.Logger.LogMethodCancel($"{GetType().Name}");
                ServicePrograms.Logger.Logger.Error(ex);
                return Result.Failed;
            }
        }

        /// <summary>
        /// Очистка ресурсов
        /// </summary>
        public void Dispose()
        { 
        }
    }
}
