/*
 * Resolves element ids in the current Revit document to display names, returning null when no
 * element has the id.
 */
using Autodesk.Revit.DB;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.RevitData;

namespace DraneDex.RevitManagers.Elements
{
    public class RevitElementController : IRevitElementController
    {
        public string GetElementName(int id)
        {
            var elementId = new ElementId(id);
            var element = DocumentController.Document.GetElement(elementId);

            return element?.Name;
        }

        public string GetSheetNumberName(int id)
        {
            var elementId = new ElementId(id);
            var element = DocumentController.Document.GetElement(elementId);

            // A sheet combines number and name; for example, sheet "A101" named "Plan" gives "A101
            // - Plan".
            return element is ViewSheet sheet ? sheet.SheetNumber + " - " + sheet.Name : element?.Name;
        }
    }
}
