/*
 * Part of a partial class whose Definition resolves, through GetCurrentMethod's declaring type, to
 * AboutDefinition itself; each read builds a new definition object.
 */
using Autodesk.Revit.UI;
using System.Drawing.Imaging;
using System.Reflection;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.Model.Elements;

namespace DraneDex.AddIn.RibbonPanels.About
{
    partial class AboutDefinition : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition =>
            new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
