// Stand-in for Revit's API: Autodesk.Revit.Creation.Document, the older creation calls of a document.
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;

namespace Autodesk.Revit.Creation
{
    public class Document
    {
        private readonly DB.Document _document;

        internal Document(DB.Document document)
        {
            _document = document;
        }

        public ElectricalSystem NewElectricalSystem(Connector connector, ElectricalSystemType electricalSystemType)
        {
            var electricalSystem = _document.AddElement(new ElectricalSystem { SystemType = electricalSystemType });
            ((connector.Owner as FamilyInstance)?.MEPModel)?.ElectricalSystems.Insert(electricalSystem);
            return electricalSystem;
        }
    }
}
