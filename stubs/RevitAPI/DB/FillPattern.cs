// Stand-in for Revit's API: FillPattern, the pattern of a fill pattern element.
namespace Autodesk.Revit.DB
{
    public class FillPattern
    {
        public bool IsSolidFill { get; set; }
    }
}
