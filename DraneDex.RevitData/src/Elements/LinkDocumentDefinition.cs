using Autodesk.Revit.DB;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.RevitData.Elements
{
    /// <summary>
    /// A linked model as offered for choice: its link instance, titled by its document.
    /// </summary>
    public class LinkDocumentDefinition : ILinkDocumentDefinition
    {
        public LinkDocumentDefinition(RevitLinkInstance revitLinkInstance)
        {
            RevitLinkInstance = revitLinkInstance;
        }

        public RevitLinkInstance RevitLinkInstance { get; }

        public string Title => RevitLinkInstance.GetLinkDocument()?.Title ?? RevitLinkInstance.Name;

        public object RevitLink => RevitLinkInstance;
    }
}
