using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using DraneDex.Helpers.Revit.Families;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.Common.Revit;
using DraneDex.Resources.Revit.Families;
using DraneDex.RevitData;

namespace DraneDex.RevitManagers.CableRouting
{
    /// <summary>
    /// Draws a circuit's cable routes in the model as line-based instances of the bundled trace
    /// path family, one for each step between two connectors, and deletes them again.
    /// </summary>
    public class TracePathVisibilityController
    {
        private const double Tolerance = 1e-6;

        /// <summary>
        /// Shows the route of each element of the circuit to its panel: the one found by the last
        /// calculation, else the route found now.
        /// </summary>
        public void ShowPath(IElectricalCircuit electricalCircuit)
        {
            var electricalPanel = electricalCircuit.ElectricalPanel;
            if (electricalPanel == null) return;

            var document = DocumentController.Document;
            DocumentController.ExecuteTransaction(() =>
            {
                var symbol = FamilyHelper.LoadFamilyFromResource(document, FamiliesElectrical.TracePathVisibility_file,
                    FamiliesElectrical.TracePathVisibility).GetFirstFamilySymbol();
                var level = document.GetElement(new ElementId(electricalPanel.Level?.Id ?? -1)) as Level;

                foreach (var electricalElement in electricalCircuit.ElectricalElements)
                {
                    var tracePath = electricalElement.GetTraceConnectorToPanel(electricalPanel)?.GetTracePathToPanel(electricalPanel)
                                    ?? new TraceNetworkController().GetTracePath(electricalElement, electricalPanel);
                    var points = tracePath.TraceConnectors.Select(n => n.Point).ToList();
                    for (int i = 1; i < points.Count; i++)
                    {
                        if (points[i].DistanceTo(points[i - 1]) < Tolerance) continue;
                        var line = Line.CreateBound(new XYZ(points[i - 1].X, points[i - 1].Y, points[i - 1].Z), new XYZ(points[i].X, points[i].Y, points[i].Z));
                        document.Create.NewFamilyInstance(line, symbol, level, StructuralType.NonStructural);
                    }
                }
            }, TransactionNames.CableRouting);
        }

        /// <summary>
        /// Deletes every instance of the trace path family.
        /// </summary>
        public void DeleteAllTracePath()
        {
            var document = DocumentController.Document;
            var ids = new FilteredElementCollector(document)
                .OfClass(typeof(FamilyInstance))
                .Cast<FamilyInstance>()
                .Where(n => n.Symbol?.Family?.Name == FamiliesElectrical.TracePathVisibility)
                .Select(n => n.Id)
                .ToList();
            if (ids.Any()) document.Delete(ids);
        }
    }
}
