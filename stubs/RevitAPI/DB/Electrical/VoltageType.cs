// Stand-in for Revit's API: VoltageType, a voltage element whose value is its voltage parameter.
namespace Autodesk.Revit.DB.Electrical
{
    public class VoltageType : ElementType
    {
    }
}
