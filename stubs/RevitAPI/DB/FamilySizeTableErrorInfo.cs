// Stand-in for Revit's API: FamilySizeTableErrorInfo.
namespace Autodesk.Revit.DB
{
    public class FamilySizeTableErrorInfo
    {
        public string FilePath { get; internal set; }
    }
}
