/*
 * Revit command that asks FilterManager, bound to the current document, to remove the add-in's filters from the active view
 * inside the same controller scopes and two-level error handling as the other view commands.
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
    internal class RemoveFiltersFromViewCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Document document = Heplers.DocumentHelper.GetDocument(commandData);

                using (SytaDorController.Create(GetType().Name))
                using (DocumentController.Create(document))
                    try
                    {
                        new FilterManager(document).RemoveFiltersFromView();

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
