/*
 * The rest of the partial AboutDefinition: the head of the About pulldown, which only describes
 * its button (its resources are About/AboutDefinition.resx, read by About_AboutDefenition too).
 */
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;

namespace DraneDex.AddIn.RibbonPanels.About
{
    partial class AboutDefinition : PulldownHeadDefinition
    {
    }
}
