namespace DraneDex.Helpers.Revit.UI.Ribbon
{
    /// <summary>
    /// Where a ribbon panel is shown.
    /// </summary>
    public enum RibbonVisible
    {
        Always,
        /// <summary>
        /// Only while a project document (not a family) is active.
        /// </summary>
        Project
    }
}
