/*
 * Holds the power figures for one IElectrical: phase setup, loads and power factors, demand
 * factors, short-circuit currents and voltage drop. It links to a three-phase breakdown,
 * resistance and reactance data, and load classifications. The Reference* properties lead back to
 * the owner typed as node, circuit, element or panel. RefreshCircuitParameters is the
 * recalculation call.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface IPowerElectrical : IReferenceElement, IElement, INotifyPropertyChanged
    {
        ElectricalType ElectricalType { get; }
        IElectrical ReferenceElectrical { get; }
        IElectricalNode ReferenceElectricalNode { get; }
        IElectricalCircuit ReferenceAsElectricalCircuit { get; }
        IElectricalElement ReferenceAsElectricalElement { get; }
        IElectricalPanel ReferenceAsElectricalPanel { get; }
        IElectricalThreePhases ThreePhases { get; }
        Phase Phase { get; set; }
        /// <summary>
        /// PhasesNumber has no setter while Phase does; IsOnePhase, IsTwoPhases and IsThreePhases
        /// are read-only too.
        /// </summary>
        PhasesNumber PhasesNumber { get; }
        IResistanceReactance ResistanceReactance { get; }
        /// <summary>
        /// A list of classifications sits beside a single LoadClassification; the contract doesn't
        /// say which entry, if any, the single one must be.
        /// </summary>
        List<ILoadClassification> LoadClassifications { get; set; }
        ILoadClassification LoadClassification { get; set; }
        PowerFactorStateType PowerFactorStateType { get; set; }
        bool IsOnePhase { get; }
        bool IsTwoPhases { get; }
        bool IsThreePhases { get; }
        /// <summary>
        /// Pairs with SetManualLoadClassification, which takes the classification to use; this flag
        /// can also be set directly.
        /// </summary>
        bool IsManualSetupLoadClassification { get; set; }
        double AdditionalDemandFactor { get; set; }
        double ApparentLoad { get; set; }
        double ShortCurrent1 { get; set; }
        double ShortCurrent3 { get; set; }
        double ShockShortCurrent3 { get; set; }
        /// <summary>
        /// A plain double here, not an IDemandFactor, kept next to AdditionalDemandFactor and
        /// TotalDemandFactor.
        /// </summary>
        double DemandFactor { get; set; }
        double ElementApparentLoad { get; set; }
        double ElementPowerFactor { get; set; }
        double EstimateApparentLoad { get; set; }
        double EstimateCurrent { get; set; }
        double EstimateTrueLoad { get; set; }
        double PowerFactor { get; set; }
        double TotalDemandFactor { get; set; }
        double TrueLoad { get; set; }
        double Voltage { get; set; }
        double VoltageDrop { get; set; }
        /// <summary>
        /// VoltageDropPercent and VoltageDropAsString have no setters, unlike VoltageDrop.
        /// </summary>
        double VoltageDropPercent { get; }
        string VoltageDropAsString { get; }
        void RefreshCircuitParameters();
        void SetManualLoadClassification(ILoadClassification loadClassification);
    }
}
