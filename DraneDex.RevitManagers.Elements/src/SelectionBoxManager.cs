using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.RevitData;
using DraneDex.RevitManagers.Views;
using DraneDex.Resources.Common.Revit;
using Document = Autodesk.Revit.DB.Document;

namespace DraneDex.RevitManagers.Elements
{
    /// <summary>
    /// Frames a panel, or the elements of circuits, with a section box in a 3D view and makes that
    /// view active (034's RevitViewHelper does the view work).
    /// </summary>
    public static class SelectionBoxManager
    {
        private static Document Document => DocumentController.Document;

        public static void CreateSelectionBox(IElectricalPanel electricalPanel)
        {
            if (Document.GetElement(new ElementId(electricalPanel.Id)) is FamilyInstance familyInstance)
                RevitViewHelper.CreateSelectionBox(familyInstance);
        }

        /// <summary>
        /// One box around every element the circuits connect; circuits with no elements leave the
        /// views as they are.
        /// </summary>
        public static void CreateSelectionBox(IList<IElectricalCircuit> electricalCircuits)
        {
            var elements = electricalCircuits
                .Select(n => Document.GetElement(new ElementId(n.Id)))
                .OfType<ElectricalSystem>()
                .SelectMany(n => n.Elements.Cast<Element>())
                .ToList();

            if (!elements.Any()) return;

            View3D view3D = null;
            DocumentController.ExecuteTransaction(() =>
            {
                view3D = RevitViewHelper.GetView3D(Document, false);
                RevitViewHelper.SetSectionBox(view3D, elements, false);
            }, TransactionNames.SelectionBox);

            DocumentController.UIDocument.ActiveView = view3D;
        }
    }
}
