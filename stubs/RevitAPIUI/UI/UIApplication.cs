// Stand-in for Revit's API: UIApplication; posted commands are kept in order.
using System.Collections.Generic;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.UI
{
    public class UIApplication
    {
        public UIApplication(Application application)
        {
            Application = application;
        }

        public Application Application { get; }

        public static IList<RevitCommandId> PostedCommands { get; } = new List<RevitCommandId>();

        public void PostCommand(RevitCommandId commandId) => PostedCommands.Add(commandId);

        public UIDocument ActiveUIDocument { get; private set; }

        public UIDocument OpenAndActivateDocument(string fileName) =>
            ActiveUIDocument = new UIDocument(Application.OpenDocumentFile(fileName));

        // Stand-in only: the host makes an open document the active one (Revit does it when the
        // user brings its window to the front).
        public void ActivateDocument(Autodesk.Revit.DB.Document document) => ActiveUIDocument = new UIDocument(document);
    }
}
