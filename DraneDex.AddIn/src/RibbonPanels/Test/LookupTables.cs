/*
 * Logs a start entry and a done entry around reading the active document, then reports Succeeded.
 * Any exception is logged as a cancel plus an error and reports Failed.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.AddIn.RibbonPanels.Test
{
    [Transaction(TransactionMode.Manual)]
    internal class LookupTables : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition => new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                // The start entry pairs with either the done entry on success or the cancel entry
                // in the catch, so each run leaves one of the two closing entries.
                Logger.LogMethodStart(GetType().Name);

                UIApplication uiApp = commandData.Application;
                UIDocument uiDoc = uiApp.ActiveUIDocument;
                Document document = uiDoc.Document;



                Logger.LogMethodDone(GetType().Name);
                return Result.Succeeded;
            }
            catch (Exception exc)
            {
                Logger.LogMethodCancel(GetType().Name);
                Logger.Error(exc);
                return Result.Failed;
            }
            finally
            {
                Dispose();
            }
        }

        public void Dispose()
        {
        }
    }
}
