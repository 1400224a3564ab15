// Stand-in for Revit's API: DocumentClosingEventArgs, the document the session is about to close.
using System;

namespace Autodesk.Revit.DB.Events
{
    public class DocumentClosingEventArgs : EventArgs
    {
        public DocumentClosingEventArgs(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }
}
