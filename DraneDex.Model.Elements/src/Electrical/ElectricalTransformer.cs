/*
 * Stores the primary and secondary voltages of a power panel's transformer with change
 * notification, taking its id, name and reference element from the panel it was built for.
 */
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// Transformer data of a power panel; panels fed from it use its secondary voltage.
    /// </summary>
    public class ElectricalTransformer : NotifyPropertyChanged, IElectricalTransformer
    {
        private double _primaryVoltage;
        private double _secondaryVoltage;

        /// <summary>
        /// The panel is fixed at construction and has no setter.
        /// </summary>
        public ElectricalTransformer(IPowerElectricalPanel powerElectricalPanel)
        {
            PowerElectricalPanel = powerElectricalPanel;
        }

        public int Id => PowerElectricalPanel.Id;

        /// <summary>
        /// The empty setter discards writes, so the name always follows the panel.
        /// </summary>
        public string Name { get => PowerElectricalPanel.Name; set { } }

        public IElement ReferenceElement => PowerElectricalPanel.ReferenceElement;

        public IPowerElectricalPanel PowerElectricalPanel { get; }

        public double PrimaryVoltage
        {
            get => _primaryVoltage;
            set
            {
                // Notifies only on a real change; writing the same voltage again is ignored.
                if (value.Equals(_primaryVoltage)) return;
                _primaryVoltage = value;
                OnPropertyChanged(nameof(PrimaryVoltage));
            }
        }

        public double SecondaryVoltage
        {
            get => _secondaryVoltage;
            set
            {
                if (value.Equals(_secondaryVoltage)) return;
                _secondaryVoltage = value;
                OnPropertyChanged(nameof(SecondaryVoltage));
            }
        }
    }
}
