// Stand-in for Revit's API: PanelScheduleView, a panel's schedule; here body row n is the panel's slot n.
using System.Linq;

namespace Autodesk.Revit.DB.Electrical
{
    public class PanelScheduleView : View
    {
        private ElementId _panelId;

        public static PanelScheduleView CreateInstanceView(Document document, ElementId panelId) =>
            document.AddElement(new PanelScheduleView { _panelId = panelId });

        public ElementId GetPanel() => _panelId;

        public ElementId GetCircuitIdByCell(int nRow, int nCol) =>
            Document.Elements.OfType<ElectricalSystem>()
                    .FirstOrDefault(n => n.BaseEquipment?.Id == _panelId && n.CircuitNumber == nRow.ToString())?.Id
            ?? ElementId.InvalidElementId;

        public void AddSpare(int nRow, int nCol)
        {
            var spare = Document.AddElement(new ElectricalSystem { SystemType = ElectricalSystemType.PowerCircuit, CircuitType = CircuitType.Spare });
            spare.SelectPanel((FamilyInstance)Document.GetElement(_panelId));
            spare.CircuitNumber = nRow.ToString();
        }
    }
}
