// Stand-in for Revit's AdWindows: RibbonPanel; the brushes are kept in object fields so the type loads without WPF.
using System.Windows.Media;

namespace Autodesk.Windows
{
    public class RibbonPanel
    {
        private object _customPanelBackground;
        private object _customPanelTitleBarBackground;

        public RibbonPanelSource Source { get; set; } = new RibbonPanelSource();

        public bool IsEnabled { get; set; } = true;

        public bool IsVisible { get; set; } = true;

        public Brush CustomPanelBackground
        {
            get => (Brush)_customPanelBackground;
            set => _customPanelBackground = value;
        }

        public Brush CustomPanelTitleBarBackground
        {
            get => (Brush)_customPanelTitleBarBackground;
            set => _customPanelTitleBarBackground = value;
        }
    }
}
