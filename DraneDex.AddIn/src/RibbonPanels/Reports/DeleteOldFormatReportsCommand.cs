/*
 * Shows the window that lists the report sheets made in the old format and deletes the chosen ones,
 * modally for the active document, and returns Succeeded once the window closes. The window runs
 * inside a SytaDor controller built with the controllers factory and a document controller opened
 * after it, which its view model reads the sheets from and deletes them through.
 */
using System;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraneDex.Controllers;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.RevitData;
using DraneDex.RevitManagers.Controllers;
using DraneDex.ServicePrograms.Logger;
using DraneDex.UI.MainWindow.Reports.Views;

namespace DraneDex.AddIn.RibbonPanels.Reports
{
    [Transaction(TransactionMode.Manual)]
    internal class DeleteOldFormatReportsCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                var doc = AddIn.Heplers.DocumentHelper.GetDocument(commandData);

                using (SytaDorController.Create(new ControllersFactory(), null, GetType().Name))
                using (DocumentController.Create(doc))
                {
                    try
                    {
                        new DeleteOldReportsWindow().ShowDialog();
                        return Result.Succeeded;
                    }
                    catch (Exception ex)
                    {
                        SytaDorController.WriteExternalCommandException(ex);
                        return Result.Failed;
                    }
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
