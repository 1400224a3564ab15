namespace DraneDex.Model.Interfaces.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Interface for a RevitFamily
    /// </summary>
    public interface IRevitFamily : INewRevitElement, IRevitFamilyParameters
    {
        /// <summary>
        /// The symbols that belong to this family.
        /// </summary>
        List<IRevitSymbol> RevitSymbols { get; }
    }
}
