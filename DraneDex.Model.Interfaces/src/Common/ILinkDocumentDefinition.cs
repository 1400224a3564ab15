namespace DraneDex.Model.Interfaces.Common
{
    public interface ILinkDocumentDefinition
    {
        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        string Title { get; }

        /// <summary>
        /// Held as object so this contract needs no reference to the host tool's link type.
        /// </summary>
        object RevitLink { get; }
    }
}
