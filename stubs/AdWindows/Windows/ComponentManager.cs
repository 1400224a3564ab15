// Stand-in for Revit's AdWindows: ComponentManager, giving the one ribbon of the session.
namespace Autodesk.Windows
{
    public static class ComponentManager
    {
        public static RibbonControl Ribbon { get; } = new RibbonControl();
    }
}
