// Stand-in for Revit's API: ConnectorElement, a connector placed in a family document.
namespace Autodesk.Revit.DB
{
    public class ConnectorElement : Element
    {
        public XYZ Origin { get; set; } = XYZ.Zero;

        public bool IsPrimary { get; set; }

        public MEPSystemClassification SystemClassification { get; set; }
    }
}
