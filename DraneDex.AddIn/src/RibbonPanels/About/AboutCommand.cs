/*
 * Opens the about window on its home page and passes it the add-in assembly's version; the update
 * command opens the same window on its update page.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using DraneDex.Helpers.Revit.UI;
using DraneDex.Helpers.Revit.UI.Ribbon;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.Controllers;
using DraneDex.ServicePrograms.About;
using System.Reflection;

namespace DraneDex.AddIn.RibbonPanels.About
{
    [Transaction(TransactionMode.Manual)]
    class AboutCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                ServicePrograms.Logger.Logger.LogMethodStart($"{GetType().Name}");

                // This is read from the assembly that contains this command, so it is the add-in
                // version shown in the window.
                Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;

                // The window is modal and is disposed by the using block after ShowDialog returns,
                // before the done entry is logged.
                using (AboutWindow wnd = new AboutWindow(AboutStartPage.Home, currentVersion))
                    wnd.ShowDialog();

                ServicePrograms.Logger.Logger.LogMethodDone($"{GetType().Name}");

                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                // Any exception logs a cancel entry, then the error, and returns Failed.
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
