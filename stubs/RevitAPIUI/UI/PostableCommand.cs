// Stand-in for Revit's API: PostableCommand, the commands the add-in posts.
namespace Autodesk.Revit.UI
{
    public enum PostableCommand
    {
        ManageLinks
    }
}
