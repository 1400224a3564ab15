/*
 * Ties a primary and a secondary voltage to an IPowerElectricalPanel, which links back through its
 * own ElectricalTransformer property.
 */
using System.ComponentModel;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface IElectricalTransformer : IReferenceElement, IElement, INotifyPropertyChanged
    {
        IPowerElectricalPanel PowerElectricalPanel { get; }
        double PrimaryVoltage { get; set; }
        double SecondaryVoltage { get; set; }
    }
}
