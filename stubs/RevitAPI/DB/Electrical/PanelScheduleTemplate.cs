// Stand-in for Revit's API: PanelScheduleTemplate, a named layout that panel schedules are made from.
namespace Autodesk.Revit.DB.Electrical
{
    public class PanelScheduleTemplate : Element
    {
        private PanelScheduleType _panelScheduleType;
        private PanelScheduleData _tableData;

        public static PanelScheduleTemplate Create(Document document, PanelScheduleType type, PanelConfiguration config, string strName) =>
            document.AddElement(new PanelScheduleTemplate { Name = strName, _panelScheduleType = type, _tableData = new PanelScheduleData { PanelConfiguration = config } });

        public PanelScheduleType GetPanelScheduleType() => _panelScheduleType;

        /// <summary>
        /// Hands out the stored data itself, so edits take effect without SetTableData, unlike
        /// Revit, which hands out a copy.
        /// </summary>
        public PanelScheduleData GetTableData() => _tableData;

        public void SetTableData(PanelScheduleData data) => _tableData = data;
    }
}
