// Stand-in for Revit's API: MEPConnectorInfo.
namespace Autodesk.Revit.DB
{
    public class MEPConnectorInfo
    {
        public bool IsPrimary { get; set; }
    }
}
