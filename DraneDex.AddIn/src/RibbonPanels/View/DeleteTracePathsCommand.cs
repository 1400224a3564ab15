/*
 * Revit command that removes every cable routing path drawn by the add-in from the current
 * document, with errors reported and not thrown.
 */
using System;
using System.Reflection;
using DraneDex.Controllers;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.RevitData;
using DraneDex.RevitManagers.CableRouting;
using DraneDex.RevitManagers.CableRouting.TraceElements;
using DraneDex.ServicePrograms.Logger;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraneDex.Resources.Common.Revit;

namespace DraneDex.AddIn.RibbonPanels.View
{
    /// <summary>
    /// Предоставляет команду Revit <see cref="IExternalCommand"/>
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    internal class DeleteTracePathsCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Document document = Heplers.DocumentHelper.GetDocument(commandData);

                // Both controller scopes stay open around the transaction and the inner catch, so
                // a failure in the work is reported through SytaDorController while it still exists.
                // Failures in getting the document or creating the controllers reach the outer
                // catch and only go to the logger.
                using (SytaDorController.Create(GetType().Name))
                using (DocumentController.Create(document))
                    try
                    {
                        Action action = () => new TracePathVisibilityController().DeleteAllTracePath();
                        // Manual transaction mode means the command must open its own transaction
                        // to change the model. The deletion is therefore handed to
                        // DocumentController.ExecuteTransaction as a lambda under the cable
                        // routing transaction name.
                        DocumentController.ExecuteTransaction(action, TransactionNames.CableRouting);
                        
                        return Result.Succeeded;
                    }
                    catch (Exception ex)
                    {
                        SytaDorController.WriteExternalCommandException(ex);
                        return Result.Failed;
                    }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return Result.Failed;
            }
        }
    }
}
