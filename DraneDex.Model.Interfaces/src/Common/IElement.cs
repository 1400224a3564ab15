namespace DraneDex.Model.Interfaces.Common
{
    using System.ComponentModel;

    /// <summary>
    /// Interface for all the element
    /// </summary>
    public interface IElement : INotifyPropertyChanged
    {
        /// <summary>
        /// Identifier used by lookups such as FindItemElement and GetLevel; it is read-only here.
        /// </summary>
        int Id { get; }

        string Name { get; set; }
    }
}
