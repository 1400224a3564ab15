// Stand-in for Revit's API: ElectricalLoadClassification, a load classification element pointing at its demand factor.
namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalLoadClassification : Element
    {
        public ElementId DemandFactorId { get; set; } = ElementId.InvalidElementId;

        public static ElectricalLoadClassification Create(Document document, string name) =>
            document.AddElement(new ElectricalLoadClassification
            {
                Name = name,
                Category = Category.GetCategory(document, BuiltInCategory.OST_ElectricalLoadClassifications)
            });
    }
}
