// Stand-in for Revit's API: CategorySet.
namespace Autodesk.Revit.DB
{
    public class CategorySet : APIObjectSet<Category>
    {
    }
}
