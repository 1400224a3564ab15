/*
 * Shows the window that copies rooms and spaces from a linked model, modally for the active
 * document, and returns Succeeded once the window closes. The window runs inside a SytaDor
 * controller built from the class name alone and a document controller opened after it, which its
 * view model reads the host's rooms and spaces from.
 */
using System;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraneDex.Controllers;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.RevitData;
using DraneDex.ServicePrograms.Logger;
using DraneDex.UI.CopyRoomsAndSpaces;

namespace DraneDex.AddIn.RibbonPanels.Tools
{
    [Transaction(TransactionMode.Manual)]
    internal class CopyRoomsAndSpacesCommand : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                var doc = AddIn.Heplers.DocumentHelper.GetDocument(commandData);

                using (SytaDorController.Create(GetType().Name))
                using (DocumentController.Create(doc))
                {
                    try
                    {
                        new CopyRoomsAndSpacesWindow().ShowDialog();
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
