// Stand-in for Revit's AdWindows: RibbonItemCollection.
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    public class RibbonItemCollection : ObservableCollection<RibbonItem>
    {
    }
}
