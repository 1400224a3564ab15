/*
 * A Revit instance that exposes its symbol and family and a settable hosting element.
 */
namespace DraneDex.Model.Interfaces.Common
{
    public interface IRevitInstance : INewRevitElement
    {
        IRevitSymbol RevitSymbol { get; }

        IRevitFamily RevitFamily { get; }

        IElement Hosting { get; set; }
    }
}
