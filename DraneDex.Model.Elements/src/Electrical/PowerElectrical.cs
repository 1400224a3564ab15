/*
 * Holds the load, current, short-circuit and voltage-drop values of one electrical item (panel,
 * circuit or element) and forwards its identity, type and typed views to the referenced
 * IElectrical. Each setter with a backing field returns early when the value is unchanged and
 * otherwise raises PropertyChanged. A few setters also start further work through
 * PowerElectricalHelper, PowerWarningHelper and the shared ElectricalCalculator. The static
 * CalculateLock, UpdateLock and DemandFactorLock gate that work, so whether a setter cascades
 * depends on lock state shared by all instances. A non-panel's phase comes from the circuit it
 * belongs to, while a panel keeps its own.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Common.Math;
using DraneDex.Model.Elements.Electrical.Helpers;
using DraneDex.Model.Elements.Helpers;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Electrical
{
    public class PowerElectrical : NotifyPropertyChanged, IPowerElectrical
    {
        private IElectricalThreePhases _threePhases;
        private Phase _phase;
        private IResistanceReactance _resistanceReactance;
        private ILoadClassification _loadClassification;
        private double _additionalDemandFactor;
        private double _demandFactor;
        private double _estimateApparentLoad;
        private double _estimateCurrent;
        private double _estimateTrueLoad;
        private double _powerFactor;
        private double _shortCurrent1;
        private double _shortCurrent3;
        private double _shockShortCurrent3;
        private double _totalDemandFactor;
        private double _trueLoad;
        private double _voltageDrop;

        /// <summary>
        /// Looked up through ElementsController on every access rather than stored.
        /// </summary>
        private static IElectricalCalculator ElectricalCalculator => ElementsController.SytaDorController.InstanceElectricalCalculator;

        /// <summary>
        /// PhasesNumber is assigned before Phase because the phase default below depends on it, and
        /// PowerFactor = 1 goes through its setter's range check.
        /// </summary>
        public PowerElectrical(IElectrical electricalElement, PhasesNumber phasesNumber)
        {
            ReferenceElement = electricalElement;
            ReferenceElectrical = electricalElement;
            ReferenceElectricalNode = electricalElement as IElectricalNode;
            PhasesNumber = phasesNumber;
            LoadClassifications = new List<ILoadClassification>();
            PowerFactor = 1;

            // While this lock is held, the AdditionalDemandFactor setter returns before
            // ReCalculateEstimateTrueLoad, so setting the initial factor of 1 recalculates
            // nothing. Phase becomes L123 for three-phase and None otherwise; None equals the
            // field's default, so that assignment returns early and raises nothing.
            using (new CalculateLock(true))
            {
                AdditionalDemandFactor = 1;
                Phase = PhasesNumber == PhasesNumber.Three ? Phase.L123 : Phase.None;
            }

            PropertyHelper.SubscribeUpdateProperties(this);
        }

        public int Id => ReferenceElement.Id;

        /// <summary>
        /// The setter discards assignments; the name always comes from ReferenceElement.
        /// </summary>
        public string Name { get => ReferenceElement.Name; set { } }

        public ElectricalType ElectricalType => ReferenceElectrical.ElectricalType;

        public IElement ReferenceElement { get; }

        public IElectrical ReferenceElectrical { get; }

        public IElectricalNode ReferenceElectricalNode { get; }

        public IElectricalCircuit ReferenceAsElectricalCircuit => ReferenceElectrical.AsElectricalCircuit;

        public IElectricalElement ReferenceAsElectricalElement => ReferenceElectrical.AsElectricalElement;

        public IElectricalPanel ReferenceAsElectricalPanel => ReferenceElectrical.AsElectricalPanel;

        /// <summary>
        /// Created lazily and cached only for phase counts above One; for One the expression yields
        /// null, which is not cached, so the check runs again on each read.
        /// </summary>
        public IElectricalThreePhases ThreePhases => _threePhases ?? (_threePhases = PhasesNumber > PhasesNumber.One ? new ElectricalThreePhases(this) : null);

        public Phase Phase
        {
            get
            {
                // Panels report their stored phase. Any other type takes the phase of its
                // circuit's PowerElectrical, then its own stored phase if not None, then
                // PowerElectricalHelper's default; an element whose circuit reports L123 reports
                // L123 even when its own _phase is None.
                var electricalType = ReferenceElectrical.ElectricalType;
                switch (electricalType)
                {
                    case ElectricalType.ElectricalPanel:
                        return _phase;
                }

                return ReferenceAsElectricalElement?.ElectricalCircuit?.PowerElectrical?.Phase ?? (_phase != Phase.None ? _phase : PowerElectricalHelper.GetDefaultPhase(this));
            }
            set
            {
                // The comparison is against the stored field, not the getter, so for a non-panel
                // that inherits its circuit's phase, assigning a new value stores it and raises
                // PropertyChanged while the getter keeps returning the circuit's phase.
                if (value == _phase) return;
                _phase = value;
                OnPropertyChanged("Phase");

                // Only a single- or two-phase panel pushes its phase down to its child circuits;
                // three-phase panels leave them as is.
                // A panel's phase reaches its circuits through the circuit feeding it.
                if (!IsThreePhases && ReferenceElectrical.ElectricalType == ElectricalType.ElectricalPanel && ReferenceAsElectricalPanel?.ParentElectricalCircuit != null)
                    PowerElectricalHelper.SetChildCircuitPhase(ReferenceAsElectricalPanel.ParentElectricalCircuit, Phase);
            }
        }

        public PhasesNumber PhasesNumber { get; }

        /// <summary>
        /// Created on first read and then kept for the lifetime of this object.
        /// </summary>
        public IResistanceReactance ResistanceReactance => _resistanceReactance ?? (_resistanceReactance = new ResistanceReactance(this));

        public List<ILoadClassification> LoadClassifications { get; set; }

        public ILoadClassification LoadClassification
        {
            get => _loadClassification;
            set
            {
                // While UpdateLock is held the equality short-circuit is skipped, so assigning the
                // same classification still raises PropertyChanged.
                if (!UpdateLock.Locked && Equals(_loadClassification, value)) return;
                _loadClassification = value;
                OnPropertyChanged("LoadClassification");
            }
        }

        public PowerFactorStateType PowerFactorStateType { get; set; }

        public bool IsOnePhase => PhasesNumber == PhasesNumber.One;

        public bool IsTwoPhases => PhasesNumber == PhasesNumber.Two;

        public bool IsThreePhases => PhasesNumber == PhasesNumber.Three;

        public bool IsManualSetupLoadClassification { get; set; }

        public double AdditionalDemandFactor
        {
            get => _additionalDemandFactor;
            set
            {
                // The value is rounded before comparing, so an assignment that rounds to the
                // stored factor does nothing; the previous factor is kept because
                // ReCalculateEstimateTrueLoad takes both the old and the new one.
                value = value.Round();
                if (value.Equals(_additionalDemandFactor)) return;

                var oldAdditionalDemandFactor = _additionalDemandFactor;
                _additionalDemandFactor = value;
                OnPropertyChanged("AdditionalDemandFactor");

                // Skipped under CalculateLock, as during construction; the new value is still
                // stored and notified.
                if(CalculateLock.Locked) return;
                PowerElectricalHelper.ReCalculateEstimateTrueLoad(ReferenceElectrical, value, oldAdditionalDemandFactor);
            }
        }

        public double ApparentLoad { get; set; }

        public double DemandFactor
        {
            get => _demandFactor;
            set
            {
                if (value.Equals(_demandFactor)) return;
                _demandFactor = value;
                OnPropertyChanged("DemandFactor");
            }
        }

        public double ElementApparentLoad { get; set; }

        public double ElementPowerFactor { get; set; }

        public double EstimateApparentLoad
        {
            get => _estimateApparentLoad;
            set
            {
                if (value.Equals(_estimateApparentLoad)) return;
                _estimateApparentLoad = value;
                OnPropertyChanged("EstimateApparentLoad");
            }
        }

        public double EstimateCurrent
        {
            get => _estimateCurrent;
            set
            {
                if (value.Equals(_estimateCurrent)) return;
                _estimateCurrent = value;
                OnPropertyChanged("EstimateCurrent");
            }
        }

        public double EstimateTrueLoad
        {
            get => _estimateTrueLoad;
            set
            {
                if (value.Equals(_estimateTrueLoad)) return;
                _estimateTrueLoad = value;
                OnPropertyChanged("EstimateTrueLoad");

                // Three-phase objects skip the estimate-current calculation here; single- and
                // two-phase ones recalculate it on every change of estimated true load.
                if(IsThreePhases) return;
                ElectricalCalculator.CalculateEstimateCurrent(this);
            }
        }

        public double PowerFactor
        {
            get => _powerFactor;
            set
            {
                if (value.Equals(_powerFactor)) return;
                // Anything outside (0, 1] is stored as 1: 1.2, 0 and -0.5 all become 1. The
                // equality check uses the raw value, so assigning 1.2 again while 1 is stored
                // raises PropertyChanged each time.
                if (value <= 0 || value > 1)
                    _powerFactor = 1;
                else
                    _powerFactor = value;
                OnPropertyChanged("PowerFactor");
            }
        }

        public double ShortCurrent1
        {
            get => _shortCurrent1;
            set
            {
                if (value.Equals(_shortCurrent1)) return;
                _shortCurrent1 = value;
                OnPropertyChanged("ShortCurrent1");
            }
        }

        public double ShortCurrent3
        {
            get => _shortCurrent3;
            set
            {
                if (value.Equals(_shortCurrent3)) return;
                _shortCurrent3 = value;
                OnPropertyChanged("ShortCurrent3");
            }
        }

        public double ShockShortCurrent3
        {
            get => _shockShortCurrent3;
            set
            {
                if (value.Equals(_shockShortCurrent3)) return;
                _shockShortCurrent3 = value;
                OnPropertyChanged("ShockShortCurrent3");
            }
        }

        public double TrueLoad
        {
            get => _trueLoad;
            set
            {
                if (value.Equals(_trueLoad)) return;
                _trueLoad = value;
                OnPropertyChanged("TrueLoad");
            }
        }

        public double TotalDemandFactor
        {
            get => _totalDemandFactor;
            set
            {
                // Rounded like AdditionalDemandFactor before the comparison, and the old value is
                // handed to the helper together with the new one.
                value = value.Round();
                if (value.Equals(_totalDemandFactor)) return;

                var oldDemandFactorOffice = _totalDemandFactor;
                _totalDemandFactor = value;
                OnPropertyChanged("TotalDemandFactor");

                // Only panels propagate the factor, and only when DemandFactorLock is free; taking
                // the lock before SetTotalDemandFactor makes any TotalDemandFactor set during that
                // call return here instead of propagating again.
                if (DemandFactorLock.Locked || ReferenceElectrical.ElectricalType != ElectricalType.ElectricalPanel) return;
                DemandFactorLock.Lock();

                PowerElectricalHelper.SetTotalDemandFactor(this, value, oldDemandFactorOffice);
            }
        }

        public double Voltage { get; set; }

        public double VoltageDrop
        {
            get => _voltageDrop;
            set
            {
                if (value.Equals(_voltageDrop)) return;
                _voltageDrop = value;
                OnPropertyChanged("VoltageDrop");
                // The percent and string forms derive from VoltageDrop, so they are notified with
                // it.
                OnPropertyChanged("VoltageDropPercent");
                OnPropertyChanged("VoltageDropAsString");

                // Only for panels: the drop is checked for warnings and then passed on to child
                // panels.
                if (ReferenceElectrical.ElectricalType != ElectricalType.ElectricalPanel) return;
                PowerWarningHelper.CheckVoltageDrop(this);
                PowerElectricalHelper.SetChildPanelsVoltageDrop(this);
            }
        }

        /// <summary>
        /// A ratio, not a percentage: a drop of 4.6 on 230 V gives 0.02; a zero or negative Voltage
        /// divides by 1, so the raw drop is returned.
        /// </summary>
        public double VoltageDropPercent => VoltageDrop / (Voltage > 0 ? Voltage : 1);

        /// <summary>
        /// The P2 format with the invariant culture renders 0.02 as "2.00 %".
        /// </summary>
        public string VoltageDropAsString => $"{VoltageDrop.Round(decimals:2)} ({VoltageDropPercent.ToString("P2", CultureInfo.InvariantCulture)})";

        /// <summary>
        /// Raises change notifications for the circuit results without touching their values, so
        /// none of the setter side effects, such as the panel voltage-drop warning or child
        /// propagation, run.
        /// </summary>
        public void RefreshCircuitParameters()
        {
            OnPropertyChanged("ShortCurrent1");
            OnPropertyChanged("ShortCurrent3");
            OnPropertyChanged("ShockShortCurrent3");
            OnPropertyChanged("VoltageDrop");
            OnPropertyChanged("VoltageDropPercent");
        }

        public void SetManualLoadClassification(ILoadClassification loadClassification) => PowerElectricalHelper.SetManualLoadClassification(this, loadClassification);
    }
}
