// Stand-in for Revit's API: GraphicsStyle, the style (and so the subcategory) geometry is drawn with.
namespace Autodesk.Revit.DB
{
    public class GraphicsStyle : Element
    {
        public Category GraphicsStyleCategory { get; set; }
    }
}
