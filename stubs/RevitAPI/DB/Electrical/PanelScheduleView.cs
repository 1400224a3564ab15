// Stand-in for Revit's API: PanelScheduleView, a panel's schedule; here body row n is the panel's slot n.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Electrical
{
    public class PanelScheduleView : View
    {
        private ElementId _panelId;

        public static PanelScheduleView CreateInstanceView(Document document, ElementId panelId) =>
            document.AddElement(new PanelScheduleView { _panelId = panelId });

        public ElementId GetPanel() => _panelId;

        /// <summary>
        /// Unlike Revit, whose cells follow the panel configuration, this ignores the column and
        /// needs the row to equal the circuit number.
        /// </summary>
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

        private ElementId _templateId = ElementId.InvalidElementId;
        private PanelScheduleData _tableData = new PanelScheduleData();

        public static PanelScheduleView CreateInstanceView(Document document, ElementId templateId, ElementId panelId)
        {
            var view = CreateInstanceView(document, panelId);
            view.GenerateInstanceFromTemplate(templateId);
            return view;
        }

        public ElementId GetTemplate() => _templateId;

        public void GenerateInstanceFromTemplate(ElementId templateId)
        {
            _templateId = templateId;
            _tableData = ((PanelScheduleTemplate)Document.GetElement(templateId)).GetTableData().Copy();
        }

        public PanelScheduleData GetTableData() => _tableData;

        /// <summary>
        /// Every slot maps to column 1, even in two-column configurations where Revit spreads slots
        /// across columns.
        /// </summary>
        public void GetCellsBySlotNumber(int nSlotNumber, out IList<int> RowArr, out IList<int> ColArr)
        {
            var inTable = nSlotNumber >= 1 && nSlotNumber <= _tableData.NumberOfSlots;
            RowArr = inTable ? new List<int> { nSlotNumber } : new List<int>();
            ColArr = inTable ? new List<int> { 1 } : new List<int>();
        }

        public ElectricalSystem GetCircuitByCell(int nRow, int nCol) => Document.GetElement(GetCircuitIdByCell(nRow, nCol)) as ElectricalSystem;
    }
}
