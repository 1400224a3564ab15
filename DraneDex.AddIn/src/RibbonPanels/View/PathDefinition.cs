/*
 * Head of the pulldown that holds the trace path commands (show a circuit's path, delete all
 * paths). Like AboutDefinition it only describes its button: Definition resolves, through
 * GetCurrentMethod's declaring type, to PathDefinition itself and reads the caption, tooltip and
 * images from its resources; each read builds a new definition object.
 */
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;

namespace DraneDex.AddIn.RibbonPanels.View
{
    class PathDefinition : PulldownHeadDefinition, IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
