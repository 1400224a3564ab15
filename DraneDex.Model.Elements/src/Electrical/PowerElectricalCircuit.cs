/*
 * Stores the per-circuit protection and cable data of an electrical circuit: cable reducing
 * factors, the breaker's curve, manufacturer, part number, poles and type, the phases and the
 * LockCalculateCircuit flag. The circuit and its PowerElectrical are captured once in the
 * constructor, while PowerCable is read from the circuit's devices on each access. Changing
 * ReducingFactor asks PowerElectricalHelper to recompute the permissible cable current for the
 * circuit, and a change of CurrentCablePermissibleReducing reruns the cable and breaker warnings
 * before notifying.
 */
using System.Collections.Generic;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical.Helpers;
using DraneDex.Model.Elements.Helpers;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Electrical
{
    public class PowerElectricalCircuit : NotifyPropertyChanged, IPowerElectricalCircuit
    {
        /// <summary>
        /// Assigned to the backing field in the constructor, so the starting 0.65 does not run
        /// SetCurrentCablePermissibleReducing; only later changes through the setter do.
        /// </summary>
        const double DefaultReducingFactor = 0.65d;
        private double _rating;
        private double _reducingFactor;
        private double _currentCablePermissibleReducing;
        private bool _lockCalculateCircuit;
        private string _circuitBreakerCurveCode;
        private string _circuitBreakerManufacturer;
        private string _circuitBreakerPartNumber;
        private IPoles _circuitBreakerPoles;
        private string _circuitBreakerType;
        private bool _isResidualCircuitBreaker;
        private IList<Phase> _phases;

        public PowerElectricalCircuit(IElectricalCircuit electricalCircuit)
        {
            ReferenceElement = electricalCircuit;
            ElectricalCircuit = electricalCircuit;
            // Read once here; if the circuit later exposes a different PowerElectrical, this
            // property keeps the first one.
            PowerElectrical = electricalCircuit.PowerElectrical;
            _reducingFactor = DefaultReducingFactor;
            PropertyHelper.SubscribeUpdateProperties(this);
        }

        public int Id => ReferenceElement.Id;

        public string Name
        {
            get => ReferenceElement.Name;
            set { }
        }

        public IElement ReferenceElement { get; }

        public IElectricalCircuit ElectricalCircuit { get; }

        public IPowerElectrical PowerElectrical { get; }

        /// <summary>
        /// Null when the circuit's cable device is not an IPowerCable.
        /// </summary>
        public IPowerCable PowerCable => ElectricalCircuit.Devices.Cable as IPowerCable;

        public IList<Phase> Phases
        {
            get => _phases;
            set
            {
                // Equals on a list compares references unless the list type overrides it, so
                // assigning a new list with the same phases still replaces it and notifies.
                if (Equals(value, _phases)) return;
                _phases = value;
                OnPropertyChanged("Phases");
            }
        }

        public double Rating
        {
            get => _rating;
            set
            {
                if (value.Equals(_rating)) return;
                _rating = value;
                OnPropertyChanged("Rating");
            }
        }

        public double ReducingFactor
        {
            get => _reducingFactor;
            set
            {
                if (value.Equals(_reducingFactor)) return;
                _reducingFactor = value;
                OnPropertyChanged("ReducingFactor");
                // Runs after the notification and only on a real change, so setting the same
                // factor again recomputes nothing.
                PowerElectricalHelper.SetCurrentCablePermissibleReducing(ElectricalCircuit);
            }
        }

        public double CurrentCablePermissibleReducing
        {
            get => _currentCablePermissibleReducing;
            set
            {
                if (value.Equals(_currentCablePermissibleReducing)) return;
                _currentCablePermissibleReducing = value;

                // Warnings are rechecked before PropertyChanged fires; PowerCable is announced as
                // changed as well, even though it is read from the circuit's devices.
                PowerWarningHelper.CheckCable(ElectricalCircuit);
                PowerWarningHelper.CheckCircuitBreaker(ElectricalCircuit);

                OnPropertyChanged("CurrentCablePermissibleReducing");
                OnPropertyChanged("PowerCable");
            }
        }

        public bool LockCalculateCircuit
        {
            get => _lockCalculateCircuit;
            set
            {
                if (value == _lockCalculateCircuit) return;
                _lockCalculateCircuit = value;
                OnPropertyChanged("LockCalculateCircuit");
            }
        }


        #region CircuitBreaker

        public string CircuitBreakerCurveCode
        {
            get => _circuitBreakerCurveCode;
            set
            {
                // Plain string equality: null and an empty string count as different values, so
                // switching between them notifies.
                if (value == _circuitBreakerCurveCode) return;
                _circuitBreakerCurveCode = value;
                OnPropertyChanged("CircuitBreakerCurveCode");
            }
        }

        public string CircuitBreakerManufacturer
        {
            get => _circuitBreakerManufacturer;
            set
            {
                if (value == _circuitBreakerManufacturer) return;
                _circuitBreakerManufacturer = value;
                OnPropertyChanged("CircuitBreakerManufacturer");
            }
        }

        public string CircuitBreakerPartNumber
        {
            get => _circuitBreakerPartNumber;
            set
            {
                if (value == _circuitBreakerPartNumber) return;
                _circuitBreakerPartNumber = value;
                OnPropertyChanged("CircuitBreakerPartNumber");
            }
        }

        public IPoles CircuitBreakerPoles
        {
            get => _circuitBreakerPoles;
            set
            {
                // Compared with Equals, so an IPoles type that overrides it can suppress
                // notifications for equal but distinct instances.
                if (Equals(value, _circuitBreakerPoles)) return;
                _circuitBreakerPoles = value;
                OnPropertyChanged("CircuitBreakerPoles");
            }
        }

        public string CircuitBreakerType
        {
            get => _circuitBreakerType;
            set
            {
                if (value == _circuitBreakerType) return;
                _circuitBreakerType = value;
                OnPropertyChanged("CircuitBreakerType");
            }
        }

        public bool IsResidualCircuitBreaker
        {
            get => _isResidualCircuitBreaker;
            set
            {
                if (value == _isResidualCircuitBreaker) return;
                _isResidualCircuitBreaker = value;
                OnPropertyChanged("IsResidualCircuitBreaker");
            }
        }

        #endregion
    }
}
