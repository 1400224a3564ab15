// Stand-in for Revit's AdWindows: RibbonControl, holding the ribbon's tabs.
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    public class RibbonControl
    {
        public ObservableCollection<RibbonTab> Tabs { get; } = new ObservableCollection<RibbonTab>();
    }
}
