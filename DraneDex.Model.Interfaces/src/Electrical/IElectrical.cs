/*
 * Defines the shared base for items of the electrical model, tagged by ElectricalType, with links
 * to the panel, power data, direct supply, warnings and devices. The As* properties and Is* flags
 * let callers test for and reach the circuit, element or panel view without casting themselves.
 * IElectricalCircuit, IElectricalElement and IElectricalNode extend this contract, and
 * IPowerElectrical points back to it through ReferenceElectrical.
 */
using System.ComponentModel;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Model.Interfaces.Electrical
{
    public enum ElectricalType
    {
        ElectricalElement,
        ElectricalCircuit,
        ElectricalPanel,
        ElectricalSectionPanel,
        ElectricalTransformer,
        Reserved
    }

    public interface IElectrical : IElement, INotifyPropertyChanged
    {
        ElectricalType ElectricalType { get; }
        SytaDorElectricalSystemType SytaDorElectricalSystemType { get; }
        IElectricalPanel ElectricalPanel { get; }
        IPowerElectrical PowerElectrical { get; }
        /// <summary>
        /// Typed as a node, so the supplier can be either a circuit or a panel, since both extend
        /// IElectricalNode.
        /// </summary>
        IElectricalNode DirectSupply { get; }
        IElectricalWarnings ElectricalWarnings { get; }
        IElectricalDeviceContainer Devices { get; }
        IElectricalCircuit AsElectricalCircuit { get; }
        IElectricalElement AsElectricalElement { get; }
        IElectricalPanel AsElectricalPanel { get; }
        bool IsElectricalCircuit { get; }
        bool IsElectricalElement { get; }
        bool IsElectricalPanel { get; }
        bool IsPower { get; }
        string SchemeNotes { get; set; }
    }
}
