// Stand-in for Revit's AdWindows: RibbonPropertyChangedEventArgs.
using System;

namespace Autodesk.Windows
{
    public class RibbonPropertyChangedEventArgs : EventArgs
    {
        public object OldValue { get; set; }

        public object NewValue { get; set; }
    }
}
