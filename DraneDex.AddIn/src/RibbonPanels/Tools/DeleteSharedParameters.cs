/*
 * Deletes from the active document the shared parameter that conflicts with the add-in's own
 * parameters (PatchDeleteConflictSharedParameters, which the shared-parameter check also runs). The
 * patch opens its own transaction, so no controller scope is needed.
 */
using System;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraneDex.AddIn.Heplers;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.AddIn.RibbonPanels.Tools
{
    [Transaction(TransactionMode.Manual)]
    internal class DeleteSharedParameters : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Document document = DocumentHelper.GetDocument(commandData);

                PatchDeleteConflictSharedParameters.Execute(document);

                return Result.Succeeded;
            }
            catch (Exception exc)
            {
                Logger.Error(exc);
                return Result.Failed;
            }
        }
    }
}
