using System.Collections.Generic;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Views.Warnings.Model
{
    /// <summary>
    /// A circuit of the warnings tree: its own warnings and the elements on it that have warnings.
    /// </summary>
    public class CircuitWarning
    {
        public CircuitWarning(IElectricalCircuit electricalCircuit) => ElectricalCircuit = electricalCircuit;

        public IElectricalCircuit ElectricalCircuit { get; }

        public IList<IWarning> Warnings { get; } = new List<IWarning>();

        public List<ElementWarning> ElementWarnings { get; } = new List<ElementWarning>();
    }
}
