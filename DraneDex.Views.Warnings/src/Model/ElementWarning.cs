using System.Collections.Generic;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Views.Warnings.Model
{
    /// <summary>
    /// An element of the warnings tree with its warnings.
    /// </summary>
    public class ElementWarning
    {
        public ElementWarning(IElectricalElement electricalElement) => ElectricalElement = electricalElement;

        public IElectricalElement ElectricalElement { get; }

        public IList<IWarning> Warnings { get; } = new List<IWarning>();
    }
}
