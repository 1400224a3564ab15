namespace DraneDex.Model.Interfaces.Common
{
    /// <summary>
    /// Interface for element which contains ReferenceElement
    /// </summary>
    public interface IReferenceElement : IElement
    {
        /// <summary>
        /// The element this one refers to, exposed read-only.
        /// </summary>
        IElement ReferenceElement { get; }
    }
}
