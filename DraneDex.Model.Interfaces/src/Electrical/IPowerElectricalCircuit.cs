/*
 * Carries the circuit-level power data of one IElectricalCircuit: the phases used, a rating,
 * reducing figures, a power cable, a LockCalculateCircuit flag, and the breaker's curve code,
 * maker, part number, poles, type and residual flag.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface IPowerElectricalCircuit : IReferenceElement, IElement, INotifyPropertyChanged
    {
        IElectricalCircuit ElectricalCircuit { get; }
        IPowerElectrical PowerElectrical { get; }
        IPowerCable PowerCable { get; }
        /// <summary>
        /// A settable list; this contract doesn't check its count against
        /// PowerElectrical.PhasesNumber.
        /// </summary>
        IList<Phase> Phases { get; set; }
        double Rating { get; set; }
        double ReducingFactor { get; set; }
        double CurrentCablePermissibleReducing { get; set; }
        bool LockCalculateCircuit { get; set; }
        /// <summary>
        /// Breaker data is kept here as strings, except for poles, while ICircuitBreakerSetting
        /// refers to an IProductModel.
        /// </summary>
        string CircuitBreakerCurveCode { get; set; }
        string CircuitBreakerManufacturer { get; set; }
        string CircuitBreakerPartNumber { get; set; }
        IPoles CircuitBreakerPoles { get; set; }
        string CircuitBreakerType { get; set; }
        bool IsResidualCircuitBreaker { get; set; }
    }
}
