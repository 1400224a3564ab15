/*
 * Declares a ribbon command whose Execute returns Succeeded at once. It reads no command data,
 * opens no controller and does not touch the document.
 */
using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.Electrical;
using DraneDex.Helpers.Revit.UI;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.RevitData;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using System.Reflection;

namespace DraneDex.AddIn.RibbonPanels.Electrical
{
    /// <summary>
    /// Manual mode means Revit opens no transaction for this command.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    internal class CreateElementsInRoomsCommand : IDefinitionExternalCommand
    {
        private const string Unvisible = "Unvisible";
        private const string Visible = "";

        /// <summary>
        /// Описание класса 
        /// </summary>
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Nothing here can throw, so there is no try block and no Failed or Cancelled path.
        /// </summary>
        public Result Execute(ExternalCommandData commandData,
                              ref string message, ElementSet elements)
        {
            return Result.Succeeded;
        }
    }
}
