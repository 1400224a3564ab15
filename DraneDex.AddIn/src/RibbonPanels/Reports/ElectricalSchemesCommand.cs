/*
 * Opens a controller scope and a document scope for the active document and returns Succeeded from
 * inside them, so both scopes are disposed on the way out. An exception while getting the document
 * or opening a scope is logged and reports Failed. One thrown inside the scopes goes to the
 * controller's exception writer instead.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraneDex.AddIn.Heplers;
using DraneDex.Controllers;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.RevitData;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.AddIn.RibbonPanels.Reports
{
    [Transaction(TransactionMode.Manual)]
    internal class ElectricalSchemesCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition => new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Document document = DocumentHelper.GetDocument(commandData);

                // The document scope is opened inside the controller scope, so it is disposed
                // first.
                using (SytaDorController.Create(GetType().Name))
                using (DocumentController.Create(document))
                {
                    try
                    {
                        return Result.Succeeded;
                    }
                    catch (Exception exc)
                    {
                        SytaDorController.WriteExternalCommandException(exc);
                        return Result.Failed;
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Error(exc);
                return Result.Failed;
            }
        }
    }
}
