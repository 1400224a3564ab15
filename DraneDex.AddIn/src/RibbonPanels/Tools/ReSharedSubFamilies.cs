/*
 * Turns every shared family loaded into the open family document into a non-shared one, so nested
 * families stop being shared. Outside a family document the command cancels. Otherwise it opens a
 * controller scope and a document scope, collects the families whose shared flag is 1, and clears
 * that flag in one transaction. Failures inside the scopes go to the controller's exception
 * writer, while failures before or while opening them go only to the logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraneDex.AddIn.Heplers;
using DraneDex.Controllers;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.RevitData;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.AddIn.RibbonPanels.Tools
{
    [Transaction(TransactionMode.Manual)]
    internal class ReSharedSubFamilies : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition => new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Document document = DocumentHelper.GetDocument(commandData);
                // Only a family document holds the nested families this command edits, so any
                // other document returns Cancelled, not Failed.
                if (!document.IsFamilyDocument)
                    return Result.Cancelled;

                using (SytaDorController.Create(GetType().Name))
                using (DocumentController.Create(document))
                using (FilteredElementCollector collector = new FilteredElementCollector(document))
                {
                    try
                    {
                        // ToList reads the collector in full before the transaction changes any
                        // parameter, and the filter keeps only families whose flag is exactly 1.
                        List<Family> sharedFamilies = collector
                            .OfClass(typeof(Family))
                            .OfType<Family>()
                            .Where(n => n.get_Parameter(BuiltInParameter.FAMILY_SHARED).AsInteger() == 1)
                            .ToList();

                        DocumentController.ExecuteTransaction(() => sharedFamilies.ForEach(n => n.get_Parameter(BuiltInParameter.FAMILY_SHARED).Set(0)), nameof(ReSharedSubFamilies));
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
