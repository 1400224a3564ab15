/*
 * Head of the pulldown that holds the filter commands (trace path filters, removal from the view
 * and from the document). Like AboutDefinition it only describes its button: Definition resolves,
 * through GetCurrentMethod's declaring type, to ViewFilterDefinition itself and reads the caption,
 * tooltip and images from its resources; each read builds a new definition object.
 */
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;

namespace DraneDex.AddIn.RibbonPanels.View
{
    class ViewFilterDefinition : PulldownHeadDefinition, IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
