/*
 * Lets the user pick one element in the active view and shows its name and element id in a dialog,
 * logging the start and end of the run.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.AddIn.RibbonPanels.Test
{
    [Transaction(TransactionMode.Manual)]
    internal class GetIdElement : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition => new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Logger.LogMethodStart(GetType().Name);

                UIApplication uiApp = commandData.Application;
                UIDocument uiDoc = uiApp.ActiveUIDocument;
                Document document = uiDoc.Document;

                // PickObject blocks until the user clicks an element. Pressing Escape throws, and
                // the catch below turns that into a logged cancel and Result.Failed.
                Reference r = uiDoc.Selection.PickObject(ObjectType.Element, "Pick an element");
                Element element = document.GetElement(r);
                TaskDialog.Show("Element Info", $"{element.Name}\n{element.Id}");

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
                // Runs on every exit path, but Dispose has an empty body, so this call changes
                // nothing.
                Dispose();
            }
        }

        public void Dispose()
        {
        }
    }
}
