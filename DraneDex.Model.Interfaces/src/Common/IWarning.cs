/*
 * A warning element that gives its owner element, its WarningType and its message text.
 */
namespace DraneDex.Model.Interfaces.Common
{
    using DraneDex.Model.Interfaces.Enums;

    public interface IWarning : IElement
    {
        IElement Owner { get; }

        WarningType WarningType { get; }

        string WarningText { get; }
    }
}
