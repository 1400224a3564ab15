using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace DraneDex.Helpers.Revit.UI.Ribbon.Definitions
{
    /// <summary>
    /// Base of a pulldown head: it only describes its button (RibbonFactory.AddPulldownButton reads
    /// its Definition) and Revit never runs it, since a pulldown button names no command class.
    /// </summary>
    public abstract class PulldownHeadDefinition
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements) =>
            throw new NotSupportedException($"{GetType().Name} is a pulldown head, not a command.");
    }
}
