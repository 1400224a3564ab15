/*
 * Opens the about window directly on its update page and passes it the version of the add-in
 * assembly. It matches the about command except for the start page.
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
    class UpdateCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                ServicePrograms.Logger.Logger.LogMethodStart($"{GetType().Name}");

                // GetExecutingAssembly is the assembly that contains this command, so this is the
                // add-in's own version, not Revit's.
                Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;

                // The window is modal and is disposed by the using block once ShowDialog returns;
                // the done entry is logged only after that.
                using (AboutWindow wnd = new AboutWindow(AboutStartPage.Update, currentVersion))
                    wnd.ShowDialog();

                ServicePrograms.Logger.Logger.LogMethodDone($"{GetType().Name}");

                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                // Any exception from building or showing the window ends in a cancel entry, an
                // error entry and Failed.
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
