/*
 * Opens the log manager window as a modal dialog and writes start and done entries to the logger
 * around it. No document or controller scope is needed.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using DraneDex.Helpers.Revit.UI;
using DraneDex.Helpers.Revit.UI.Ribbon;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.UI.Tools.LogManager;

namespace DraneDex.AddIn.RibbonPanels.About
{
    [Transaction(TransactionMode.Manual)]
    class LogManagerCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                ServicePrograms.Logger.Logger.LogMethodStart($"{GetType().Name}");

                // ShowDialog blocks until the user closes the window, so the done entry marks the
                // end of the user's session in it.
                var wnd = new LogManagerWindow();
                wnd.ShowDialog();

                ServicePrograms.Logger.Logger.LogMethodDone($"{GetType().Name}");

                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                // Failures from creating or showing the window end in a cancel entry, the error
                // and Failed.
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
