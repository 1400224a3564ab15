// Stand-in for Revit's API: RevitLinkInstance, a placed linked model.
namespace Autodesk.Revit.DB
{
    public class RevitLinkInstance : Element
    {
        public Document LinkDocument { get; set; }

        public ElementId TypeId { get; set; } = ElementId.InvalidElementId;

        public XYZ Origin { get; set; } = XYZ.Zero;

        public Document GetLinkDocument() => LinkDocument;

        public ElementId GetTypeId() => TypeId;

        /// <summary>
        /// Only the origin here; Revit's also carries rotation.
        /// </summary>
        public Transform GetTotalTransform() => new Transform { Origin = Origin };
    }
}
