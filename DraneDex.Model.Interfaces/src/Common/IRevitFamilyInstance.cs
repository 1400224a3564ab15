namespace DraneDex.Model.Interfaces.Common
{
    /// <summary>
    /// Interface for a RevitFamilyInstance
    /// </summary>
    public interface IRevitFamilyInstance : INewRevitElement
    {
        /// <summary>
        /// The symbol and family this instance was placed from.
        /// </summary>
        IRevitSymbol RevitSymbol { get; }

        IRevitFamily RevitFamily { get; }
    }
}
