using System.Collections.Generic;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Views.Warnings.Model
{
    /// <summary>
    /// A panel of the warnings tree: its own warnings and the circuits below it that have warnings.
    /// </summary>
    public class PanelWarning
    {
        public PanelWarning(IElectricalPanel electricalPanel) => ElectricalPanel = electricalPanel;

        public IElectricalPanel ElectricalPanel { get; }

        public IList<IWarning> Warnings { get; } = new List<IWarning>();

        public List<CircuitWarning> CircuitWarnings { get; set; } = new List<CircuitWarning>();
    }
}
