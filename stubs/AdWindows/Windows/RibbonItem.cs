// Stand-in for Revit's AdWindows: RibbonItem, the base of every ribbon control.
namespace Autodesk.Windows
{
    public class RibbonItem
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }

        public bool IsVisible { get; set; } = true;

        public bool IsEnabled { get; set; } = true;
    }
}
