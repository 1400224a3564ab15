// Stand-in for Revit's API: ExternalCommandData, what Revit hands a command.
namespace Autodesk.Revit.UI
{
    public class ExternalCommandData
    {
        public UIApplication Application { get; set; }
    }
}
