// Stand-in for Revit's API: PreviewControl, a WPF control that shows a view of a document.
using System;
using System.Windows.Controls;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class PreviewControl : Control, IDisposable
    {
        public PreviewControl(Document document, ElementId viewId)
        {
            UIView = new UIView();
        }

        public UIView UIView { get; private set; }

        public void Dispose() => UIView = null;
    }
}
