// Stand-in for Revit's API: ControlledApplication, the session as seen while an add-in starts.
namespace Autodesk.Revit.ApplicationServices
{
    public class ControlledApplication
    {
        public ControlledApplication(Application application)
        {
            VersionNumber = application.VersionNumber;
        }

        public string VersionNumber { get; }

        public LanguageType Language { get; set; } = LanguageType.English_USA;

        public event System.EventHandler<DB.Events.DocumentOpenedEventArgs> DocumentOpened;

        public event System.EventHandler<DB.Events.DocumentClosingEventArgs> DocumentClosing;

        // Stand-in only: what Revit does when it has opened a document and when it is about to close one.
        public void OnDocumentOpened(DB.Document document) => DocumentOpened?.Invoke(this, new DB.Events.DocumentOpenedEventArgs(document));

        public void OnDocumentClosing(DB.Document document) => DocumentClosing?.Invoke(this, new DB.Events.DocumentClosingEventArgs(document));
    }
}
