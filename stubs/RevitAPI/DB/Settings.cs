// Stand-in for Revit's API: Settings of a document.
namespace Autodesk.Revit.DB
{
    public class Settings
    {
        public Categories Categories { get; } = new Categories();
    }
}
