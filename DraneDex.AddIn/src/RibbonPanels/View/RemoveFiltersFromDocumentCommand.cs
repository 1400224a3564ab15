/*
 * Revit command that asks FilterManager, bound to the current document, to remove filters from
 * that document, inside the same controller scopes and two-level error handling as the other view
 * commands.
 */
using System;
using DraneDex.Controllers;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.RevitData;
using DraneDex.RevitManagers.Elements.Filters;
using DraneDex.ServicePrograms.Logger;
using Autodesk.Revit.Attributes;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace DraneDex.AddIn.RibbonPanels.View
{
    /// <summary>
    /// Предоставляет команду Revit <see cref="IExternalCommand"/>
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    internal class RemoveFiltersFromDocumentCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Document document = Heplers.DocumentHelper.GetDocument(commandData);

                // Failures inside the controller scopes are reported through
                // SytaDorController.WriteExternalCommandException. Anything thrown earlier, while
                // getting the document or creating the controllers, only goes to the logger.
                // Either way the command returns Failed instead of throwing into Revit.
                using (SytaDorController.Create(GetType().Name))
                using (DocumentController.Create(document))
                    try
                    {
                        new FilterManager(document).RemoveFiltersFromDocument();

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
