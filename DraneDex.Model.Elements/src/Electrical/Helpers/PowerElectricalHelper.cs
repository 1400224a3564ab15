/*
 * Static helpers that keep phase assignments, voltage drop, load classification, demand factors
 * and cable ratings consistent across a tree of panels and circuits, and trigger load
 * recalculation through the shared calculator. Phase changes on a circuit flow down to its child
 * panels and circuits, while manual load classification flows up from a panel to its feeding
 * circuit. Connect sets a circuit's allowed phases and its phase from its panel before computing
 * circuit parameters. Work that recalculates loads is skipped while CalculateLock is held, and
 * PhaseLock narrows how much is recalculated.
 */
using DraneDex.Controllers.Locker;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.ServicePrograms.Logger;
using System;
using System.Linq;

namespace DraneDex.Model.Elements.Electrical.Helpers
{
    public class PowerElectricalHelper
    {
        /// <summary>
        /// Resolved from the controller on every access, so each call uses whatever calculator
        /// instance is current at that moment.
        /// </summary>
        private static IElectricalCalculator ElectricalCalculator => ElementsController.SytaDorController.InstanceElectricalCalculator;

        public static Phase GetDefaultPhase(IPowerElectrical powerElectrical)
        {
            // Any value other than One or Two, including Three, yields the full L123 phase.
            switch (powerElectrical.PhasesNumber)
            {
                case PhasesNumber.One:
                    return Phase.L1;
                case PhasesNumber.Two:
                    return Phase.L12;
                default:
                    return Phase.L123;
            }
        }

        public static void ReCalculateEstimateTrueLoad(IElectrical electrical, double value, double oldValue)
        {
            // While CalculateLock is held no recalculation happens at all, so callers can batch
            // changes and recalculate afterwards.
            if (CalculateLock.Locked)
                return;

            switch (electrical.ElectricalType)
            {
                // Plain elements need no recalculation here. Circuits recalculate from their own
                // state and ignore the values, and only panels receive the new and old values.
                case ElectricalType.ElectricalElement:
                    break;
                case ElectricalType.ElectricalCircuit:
                    ElectricalCalculator.ReCalculateEstimateTrueLoad(electrical as IElectricalCircuit);
                    break;
                case ElectricalType.ElectricalPanel:
                    ElectricalCalculator.ReCalculateEstimateTrueLoad(electrical as IElectricalPanel, value, oldValue);
                    break;
                default:
                    // Any other ElectricalType is rejected rather than silently ignored.
                    throw new ArgumentOutOfRangeException(nameof(ElectricalType), electrical.ElectricalType, new ArgumentOutOfRangeException().Message);
            }
        }

        public static void SetChildCircuitPhase(IElectricalCircuit electricalCircuit, Phase phase)
        {
            // When PowerElectrical is null, no case matches and execution goes straight to the
            // lock checks and recalculation. Three-phase circuits return here with no child
            // changes and no recalculation.
            switch (electricalCircuit.PowerElectrical?.PhasesNumber)
            {
                case PhasesNumber.One:
                    SetSamePhaseChildren(electricalCircuit, phase);
                    break;
                case PhasesNumber.Two:
                    SetOneAndTwoPhasesChildren(electricalCircuit, phase);
                    break;
                case PhasesNumber.Three:
                    return;
            }

            if (CalculateLock.Locked)
                return;

            // With PhaseLock held only this circuit's load is recalculated; otherwise the loads
            // above the circuit's PowerElectrical are recalculated. Either call is skipped when no
            // calculator instance exists.
            if (PhaseLock.Locked)
                ElementsController.SytaDorController.InstanceElectricalCalculator?.CalculateLoad(electricalCircuit);
            else
                ElementsController.SytaDorController.InstanceElectricalCalculator?.CalculateParentLoads(electricalCircuit.PowerElectrical);
        }

        private static void SetSamePhaseChildren(IElectricalCircuit electricalCircuit, Phase phase)
        {
            // Child panels get only the phase, while child circuits also have their allowed phases
            // narrowed to that single phase.
            foreach (var childPanel in electricalCircuit.ChildElectricalPanels)
            {
                childPanel.PowerElectrical.Phase = phase;
            }

            foreach (var childCircuit in electricalCircuit.ChildElectricalCircuits)
            {
                childCircuit.PowerElectricalCircuit.Phases = new System.Collections.Generic.List<Phase> { phase };
                childCircuit.PowerElectrical.Phase = phase;
            }
        }

        private static void SetOneAndTwoPhasesChildren(IElectricalCircuit electricalCircuit, Phase phase)
        {
            // One-phase children are handled first, then two-phase children; children with any
            // other phase count are left as they are.
            SetOnePhaseChildrenInTwoPhasesCircuit(electricalCircuit, phase);
            SetTwoPhasesChildrenInTwoPhasesCircuit(electricalCircuit, phase);
        }

        private static void SetOnePhaseChildrenInTwoPhasesCircuit(IElectricalCircuit electricalCircuit, Phase phase)
        {
            // ToList fixes the set of one-phase children before their phases are changed.
            var onePhaseCircuits = electricalCircuit.ChildElectricalCircuits.Where(n => n.PowerElectrical.IsOnePhase).ToList();
            foreach (var onePhaseCircuit in onePhaseCircuits)
                SetPhase(onePhaseCircuit, phase);
        }

        private static void SetPhase(IElectricalCircuit onePhaseCircuit, Phase phase)
        {
            // Limits a one-phase child to the two lines of the parent's pair and moves it off the
            // excluded line. For example, with L12 a child on L3 moves to L1, while a child
            // already on L2 stays there. Other phase values leave the child unchanged.
            switch (phase)
            {
                case Phase.L12:
                    onePhaseCircuit.PowerElectricalCircuit.Phases = new System.Collections.Generic.List<Phase> { Phase.L1, Phase.L2 };
                    if (onePhaseCircuit.PowerElectrical.Phase == Phase.L3)
                        onePhaseCircuit.PowerElectrical.Phase = Phase.L1;
                    break;
                case Phase.L23:
                    onePhaseCircuit.PowerElectricalCircuit.Phases = new System.Collections.Generic.List<Phase> { Phase.L2, Phase.L3 };
                    if (onePhaseCircuit.PowerElectrical.Phase == Phase.L1)
                        onePhaseCircuit.PowerElectrical.Phase = Phase.L2;
                    break;
                case Phase.L13:
                    onePhaseCircuit.PowerElectricalCircuit.Phases = new System.Collections.Generic.List<Phase> { Phase.L1, Phase.L3 };
                    if (onePhaseCircuit.PowerElectrical.Phase == Phase.L2)
                        onePhaseCircuit.PowerElectrical.Phase = Phase.L3;
                    break;
            }
        }

        private static void SetTwoPhasesChildrenInTwoPhasesCircuit(IElectricalCircuit electricalCircuit, Phase phase)
        {
            // Two-phase children take the parent's two-phase value directly, both as their only
            // allowed phase and as their current phase.
            var onePhaseCircuits = electricalCircuit.ChildElectricalCircuits.Where(n => n.PowerElectrical.IsTwoPhases);
            foreach (var onePhaseCircuit in onePhaseCircuits)
            {
                onePhaseCircuit.PowerElectricalCircuit.Phases = new System.Collections.Generic.List<Phase> { phase };
                onePhaseCircuit.PowerElectrical.Phase = phase;
            }
        }

        public static void SetChildPanelsVoltageDrop(IPowerElectrical powerElectrical)
        {
            // Only a PowerElectrical that refers to a circuit has child panels to update; for
            // anything else nothing changes.
            var circuit = powerElectrical.ReferenceAsElectricalCircuit;
            if (circuit == null)
                return;

            foreach (var childPanel in circuit.ChildElectricalPanels)
                childPanel.PowerElectrical.VoltageDrop = powerElectrical.VoltageDrop;
        }

        public static void SetCurrentCablePermissibleReducing(IElectricalCircuit electricalCircuit)
        {
            // Non-power circuits keep their current value untouched.
            if (!electricalCircuit.IsPower)
                return;

            var electricalDeviceContainer = electricalCircuit.Devices;
            var powerElectricalCircuit = electricalCircuit.PowerElectricalCircuit;
            var cable = electricalCircuit.Devices.Cable;
            // No cable means no permissible current, so the reduced value is zeroed. A cable that
            // is not an IPowerCable leaves the value as it was.
            if (cable == null)
            {
                powerElectricalCircuit.CurrentCablePermissibleReducing = 0;
                return;
            }

            if (!(cable is IPowerCable powerCable))
                return;

            // For example, 2 cables, a reducing factor of 0.8 and a permissible current of 100
            // give 160.
            powerElectricalCircuit.CurrentCablePermissibleReducing = electricalDeviceContainer.EstimateCablesCount *
                                                                    powerElectricalCircuit.ReducingFactor *
                                                                    powerCable.CurrentPermissible;
        }

        public static void SetManualLoadClassification(IPowerElectrical powerElectrical, ILoadClassification loadClassification)
        {
            // Passing null clears the manual flag as well as the classification.
            powerElectrical.IsManualSetupLoadClassification = (loadClassification != null);
            powerElectrical.LoadClassification = loadClassification;
            var electricalPanel = powerElectrical.ReferenceAsElectricalPanel;
            if (electricalPanel != null)
            {
                // The element with the same Id as the panel is kept in step with the panel's
                // classification.
                var electricalElement = ElectricalData.GetElectricalElement(electricalPanel.Id);
                if (electricalElement != null)
                    electricalElement.PowerElectrical.LoadClassification = loadClassification;

                SetParentManualLoadClassification(electricalPanel);
            }
        }

        private static void SetParentManualLoadClassification(IElectricalPanel electricalPanel)
        {
            var electricalCircuit = electricalPanel.ElectricalCircuit;
            if (electricalCircuit == null)
                return;

            // When the feeding circuit serves only this panel, the panel's classification is
            // copied up as a manual setting, which can repeat further up the tree. Otherwise the
            // circuit's classification is recomputed from all its elements.
            if (electricalCircuit.ElectricalElements.Count == 1 && electricalCircuit.ElectricalElements[0].Id == electricalPanel.Id)
            {
                SetManualLoadClassification(electricalCircuit.PowerElectrical, electricalPanel.PowerElectrical.LoadClassification);
            }
            else
            {
                SetLoadClassification(electricalCircuit);
            }
        }

        /// <summary>
        /// The classifications competing are those of all child elements, at any depth, so a
        /// feeder takes the one of the elements below its panel.
        /// </summary>
        public static void SetLoadClassification(IElectricalCircuit electricalCircuit)
        {
            // Picks the classification whose elements carry the largest summed apparent load.
            // Elements without a classification are ignored, and if none have one the result is
            // null.
            ILoadClassification loadClassification = null;
            var maxApparentLoad = 0d;
            foreach (var classification in electricalCircuit.AllChildElectricalElements.Select(n => n.PowerElectrical.LoadClassification).Where(n => n != null).Distinct())
            {
                var electricalElements = electricalCircuit.AllChildElectricalElements.Where(n => object.Equals(n.PowerElectrical.LoadClassification, classification)).ToList();
                var apparentLoad = electricalElements.Sum(n => n.PowerElectrical.ElementApparentLoad);

                // Equal loads do not skip, so on a tie the classification met later wins. For
                // example, A at 10, B at 15 and C at 15 gives C.
                if (apparentLoad < maxApparentLoad)
                    continue;

                maxApparentLoad = apparentLoad;
                loadClassification = classification;
            }

            electricalCircuit.PowerElectrical.LoadClassification = loadClassification;
            // The result is always marked as automatic, undoing any earlier manual setting on this
            // circuit.
            electricalCircuit.PowerElectrical.IsManualSetupLoadClassification = false;
        }

        public static void SetTotalDemandFactor(IPowerElectrical powerElectrical, double value, double oldValue)
        {
            // An old value of zero cannot serve as a divisor, so the additional factor is reset to
            // 1 and the total demand factor, read after that reset, is used as the old value
            // instead.
            if (Math.Abs(oldValue) < double.Epsilon)
            {
                powerElectrical.AdditionalDemandFactor = 1;
                oldValue = powerElectrical.TotalDemandFactor;
            }

            // Scales the additional factor by the ratio of new to old. For example, 1.2 with old
            // 0.8 and new 0.6 becomes 1.2 × 0.75 = 0.9.
            powerElectrical.AdditionalDemandFactor = powerElectrical.AdditionalDemandFactor * (value / oldValue);
        }

        public static void Connect(IElectricalCircuit electricalCircuit, IElectricalPanel electricalPanel, Phase phase = Phase.None)
        {
            if (electricalCircuit.PowerElectrical == null)
                throw new NullReferenceException("electricalCircuit.PowerElectrical");
            if (electricalPanel.PowerElectrical == null)
                throw new NullReferenceException("electricalPanel.PowerElectrical");

            // The allowed phases must be set before SetPhase, which may then overwrite the
            // circuit's current phase.
            SetPhases(electricalCircuit, electricalPanel);
            SetPhase(electricalPanel, electricalCircuit, phase);

            // A failure while computing circuit parameters is logged and does not undo the phase
            // changes already made.
            try
            {
                ElectricalCalculator.CalculateCircuitParameters(electricalCircuit.PowerElectrical.ResistanceReactance);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        private static void SetPhases(IElectricalCircuit electricalCircuit, IElectricalPanel electricalPanel)
        {
            switch (electricalPanel.PowerElectrical.PhasesNumber)
            {
                case PhasesNumber.One:
                    // A circuit under a one-phase panel can only use the panel's phase.
                    var phase = electricalPanel.PowerElectrical?.Phase ?? Phase.None;
                    electricalCircuit.PowerElectricalCircuit.Phases = new System.Collections.Generic.List<Phase> { phase };
                    electricalCircuit.PowerElectrical.Phase = phase;
                    break;
                case PhasesNumber.Two:
                    switch (electricalCircuit.PowerElectrical.PhasesNumber)
                    {
                        case PhasesNumber.One:
                            // A one-phase circuit under a two-phase panel may use either line of
                            // the panel's pair. Any other panel phase leaves the allowed phases
                            // unchanged, and the circuit's current phase is not set here.
                            if (electricalPanel.PowerElectrical.Phase == Phase.L12)
                                electricalCircuit.PowerElectricalCircuit.Phases = new System.Collections.Generic.List<Phase> { Phase.L1, Phase.L2 };
                            else if (electricalPanel.PowerElectrical.Phase == Phase.L13)
                                electricalCircuit.PowerElectricalCircuit.Phases = new System.Collections.Generic.List<Phase> { Phase.L1, Phase.L3 };
                            else if (electricalPanel.PowerElectrical.Phase == Phase.L23)
                                electricalCircuit.PowerElectricalCircuit.Phases = new System.Collections.Generic.List<Phase> { Phase.L2, Phase.L3 };
                            break;
                        case PhasesNumber.Two:
                            electricalCircuit.PowerElectricalCircuit.Phases = new System.Collections.Generic.List<Phase> { electricalPanel.PowerElectrical.Phase };
                            electricalCircuit.PowerElectrical.Phase = electricalCircuit.PowerElectricalCircuit.Phases[0];
                            break;
                    }
                    break;
                case PhasesNumber.Three:
                    switch (electricalCircuit.PowerElectrical.PhasesNumber)
                    {
                        case PhasesNumber.One:
                            // Under a three-phase panel, one-phase and two-phase circuits are
                            // offered every line or every pair. Only three-phase circuits get a
                            // fixed phase.
                            electricalCircuit.PowerElectricalCircuit.Phases = new System.Collections.Generic.List<Phase> { Phase.L1, Phase.L2, Phase.L3 };
                            break;
                        case PhasesNumber.Two:
                            electricalCircuit.PowerElectricalCircuit.Phases = new System.Collections.Generic.List<Phase> { Phase.L12, Phase.L13, Phase.L23 };
                            break;
                        case PhasesNumber.Three:
                            electricalCircuit.PowerElectricalCircuit.Phases = new System.Collections.Generic.List<Phase> { Phase.L123 };
                            electricalCircuit.PowerElectrical.Phase = electricalCircuit.PowerElectricalCircuit.Phases[0];
                            break;
                    }
                    break;
            }
        }

        private static void SetPhase(IElectricalPanel electricalPanel, IElectricalCircuit electricalCircuit, Phase phase = Phase.None)
        {
            // When the panel is one-phase or has the same phase count as the circuit, the circuit
            // simply copies the panel's phase. Otherwise a phase is chosen only if the circuit has
            // none yet, and an explicit phase argument takes priority over the computed one.
            if (electricalPanel.PowerElectrical.IsOnePhase || electricalPanel.PowerElectrical.PhasesNumber == electricalCircuit.PowerElectrical.PhasesNumber)
            {
                electricalCircuit.PowerElectrical.Phase = electricalPanel.PowerElectrical.Phase;
            }
            else if (electricalCircuit.PowerElectrical.Phase == Phase.None)
            {
                var phaseIndex = GetPhaseIndex(electricalPanel);
                phase = phase != Phase.None ? phase : GetPhase(electricalCircuit.PowerElectrical, phaseIndex);
                electricalCircuit.PowerElectrical.Phase = phase;
            }
        }

        private static int GetPhaseIndex(IElectricalPanel electricalPanel)
        {
            // The last circuit in the panel's list is left out, so only the circuits before it are
            // counted.
            var circuits = electricalPanel.ElectricalCircuits.Take(electricalPanel.ElectricalCircuits.Count - 1).ToList();

            int count = circuits.Count(n => n.PowerElectrical.IsOnePhase);
            int countTwoPhases =  circuits.Count(n => n.PowerElectrical.IsTwoPhases);
            int maxPhasesCount = (int) electricalPanel.PowerElectrical.PhasesNumber;
            // One-phase circuits count once and two-phase circuits twice, giving a rotating index
            // from 1 up to the panel's phase count. For example, two one-phase circuits and one
            // two-phase circuit give 4, and on a panel whose PhasesNumber converts to 3 that
            // yields 4 % 3 + 1 = 2.
            return ((count + 2 * countTwoPhases) % maxPhasesCount) + 1;
        }
        private static Phase GetPhase(IPowerElectrical powerElectrical, int phaseIndex)
        {
            // One-phase circuits map the index directly to a phase value, two-phase circuits map
            // it offset by 3, and all others get L123.
            switch (powerElectrical.PhasesNumber)
            {
                case PhasesNumber.One:
                    return (Phase)phaseIndex;
                case PhasesNumber.Two:
                    return (Phase)(phaseIndex + 3);
                default:
                    return Phase.L123;
            }
        }
    }
}
