// Stand-in for Revit's API: UIDocument, a document as shown to the user.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
            // Unlike Revit's single session UIApplication, each UIDocument here builds a new one
            // whose ActiveUIDocument is null.
            Application = new UIApplication(document.Application);
        }

        public Document Document { get; }

        public UIApplication Application { get; }

        public View ActiveView
        {
            get => Document.ActiveView;
            set => Document.ActiveView = value;
        }

        public Selection.Selection Selection => Autodesk.Revit.UI.Selection.Selection.Of(Document);
    }
}
