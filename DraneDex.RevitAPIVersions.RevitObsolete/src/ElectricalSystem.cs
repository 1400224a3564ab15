/*
 * Creates an electrical system from a connector and a system type by passing both straight to the
 * document's creation API.
 */
namespace DraneDex.RevitAPIVersions.RevitObsolete
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Electrical;

    public class ElectricalSystem
    {
        public static Autodesk.Revit.DB.Electrical.ElectricalSystem Create(Document document, Connector connector, Autodesk.Revit.DB.Electrical.ElectricalSystemType electricalSystemType)
        {
            return document.Create.NewElectricalSystem(connector, electricalSystemType);
        }
    }
}
