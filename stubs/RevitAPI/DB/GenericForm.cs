// Stand-in for Revit's API: GenericForm, a solid or void form in a family.
namespace Autodesk.Revit.DB
{
    public class GenericForm : Element
    {
    }
}
