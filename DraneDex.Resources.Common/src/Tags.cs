namespace DraneDex.Resources.Common
{
    /// <summary>
    /// Tag values that mark list items for the styles of the views.
    /// </summary>
    public static class Tags
    {
        /// <summary>
        /// The demand factor assigned to the selected load classification.
        /// </summary>
        public const string SetItem = "SetItem";
    }
}
