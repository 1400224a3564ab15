/*
 * Opens the proxy settings window as a modal dialog and reports the command's progress to the
 * logger. No document or controller scope is opened. The start entry is logged before the window
 * opens and the done entry only after the user closes it, since ShowDialog blocks until then.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using DraneDex.Helpers.Revit.UI;
using DraneDex.Helpers.Revit.UI.Ribbon;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using UI.ProxySettings;
using DraneDex.Controllers.Locker;
using DraneDex.RevitData;
using DraneDex.Resources.Common;
using AuthManager.Controllers.Interface;

namespace DraneDex.AddIn.RibbonPanels.About
{
    [Transaction(TransactionMode.Manual)]
    class ProxySettingsCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                ServicePrograms.Logger.Logger.LogMethodStart($"{GetType().Name}");

                // A new window is built on each run, so this class keeps no settings state between
                // runs.
                var wnd = new ProxySettingsWindow();
                wnd.ShowDialog();

                ServicePrograms.Logger.Logger.LogMethodDone($"{GetType().Name}");

                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown from the window itself, logs a cancel entry,
                // then the error, and returns Failed.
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
