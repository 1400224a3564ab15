using System;
using System.Collections.Generic;
using System.Linq;
using DraneDex.Controllers.Locker;
using DraneDex.Model.Elements;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Electrical.Helpers;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.Controllers.ElectricalCalculations
{
    /// <summary>
    /// The calculation engine. Loads in VA and W, voltages in V (the phase voltage, line to
    /// ground, for every phase count), cable lengths in mm, resistances in Ohm.
    /// Estimate loads apply the demand factor of each load classification to the elements of that
    /// classification below the item, then the item's additional demand factor.
    /// </summary>
    public class ElectricalCalculator : IElectricalCalculator
    {
        /// <summary>
        /// Temperature coefficient of copper and aluminium resistance, 1/K (about 0.004).
        /// </summary>
        private const double TemperatureCoefficient = 0.004;
        private const double CatalogueTemperature = 20;
        private static readonly Phase[] SinglePhases = { Phase.L1, Phase.L2, Phase.L3 };

        private double? _designTemperature;

        /// <summary>
        /// Taken from the settings until SetDesignTemperature gives one, since the settings outlive
        /// the calculator of each command.
        /// </summary>
        private double DesignTemperature =>
            _designTemperature ?? ElementsController.SytaDorController?.InstanceElectricalSettings?.DesignTemperature ?? CatalogueTemperature;

        #region Loads

        public void CalculateAllLoads()
        {
            foreach (var element in ElectricalData.ElectricalElements.Where(n => n.PowerElectrical != null && !n.IsElectricalPanel))
                CalculateLoad(element);
            foreach (var circuit in ElectricalData.ElectricalCircuits.Where(n => n.IsPower))
                CalculateLoad(circuit);
            foreach (var panel in ElectricalData.ElectricalPanels.Where(n => n.IsPower))
                CalculateLoad(panel);
        }

        public void CalculateAllChildLoads(IElectricalPanel electricalPanel)
        {
            foreach (var element in electricalPanel.AllChildElectricalElements.Where(n => n.PowerElectrical != null && !n.IsElectricalPanel))
                CalculateLoad(element);
            foreach (var circuit in electricalPanel.AllChildElectricalCircuits)
                CalculateLoad(circuit);
            foreach (var panel in electricalPanel.AllChildElectricalPanels)
                CalculateLoad(panel);
            CalculateLoad(electricalPanel);
        }

        public void CalculateLoads(IElectricalPanel electricalPanel)
        {
            foreach (var circuit in electricalPanel.ChildElectricalCircuits)
                CalculateLoad(circuit);
            CalculateLoad(electricalPanel);
        }

        public void CalculateParentLoads(IPowerElectrical powerElectrical)
        {
            var electrical = powerElectrical.ReferenceElectrical;
            CalculateLoad(electrical);
            foreach (var parent in GetParents(electrical))
                CalculateLoad(parent);
        }

        public void CalculateParentEstimateLoads(IPowerElectrical powerElectrical)
        {
            var electrical = powerElectrical.ReferenceElectrical;
            CalculateEstimateTrueLoad(powerElectrical);
            foreach (var parent in GetParents(electrical))
                CalculateEstimateTrueLoad(parent.PowerElectrical);
        }

        public void ReCalculateEstimateTrueLoad(IElectricalCircuit electricalCircuit) => CalculateParentEstimateLoads(electricalCircuit.PowerElectrical);

        /// <summary>
        /// The panel's additional factor already holds value; its estimate is worked out again
        /// with it, and so are the estimates of the items feeding it.
        /// </summary>
        public void ReCalculateEstimateTrueLoad(IElectricalPanel electricalPanel, double value, double oldValue)
        {
            if (value.Equals(oldValue))
                return;
            CalculateParentEstimateLoads(electricalPanel.PowerElectrical);
        }

        /// <summary>
        /// Installed, true and estimate loads and the estimate current of one item.
        /// </summary>
        public void CalculateLoad(IElectrical electrical)
        {
            var powerElectrical = electrical?.PowerElectrical;
            if (powerElectrical == null)
                return;

            using (new CalculateLock(true))
            {
                if (electrical.IsElectricalCircuit || electrical.IsElectricalPanel)
                    CalculateNodeLoad(powerElectrical, true);
                else
                    CalculateElementLoad(powerElectrical);
            }
        }

        public void CalculateEstimateTrueLoad(IPowerElectrical powerElectrical)
        {
            using (new CalculateLock(true))
            {
                var electrical = powerElectrical.ReferenceElectrical;
                if (electrical.IsElectricalCircuit || electrical.IsElectricalPanel)
                    CalculateNodeLoad(powerElectrical, false);
                else
                    CalculateElementLoad(powerElectrical);
            }
        }

        public void CalculateEstimateTrueLoad(IElectricalThreePhases threePhases) =>
            threePhases.PowerElectrical.EstimateTrueLoad = threePhases.EstimateTrueLoad1 + threePhases.EstimateTrueLoad2 + threePhases.EstimateTrueLoad3;

        /// <summary>
        /// A single load: true load = apparent load × power factor, and the estimate is the true
        /// load × its additional demand factor.
        /// </summary>
        private void CalculateElementLoad(IPowerElectrical powerElectrical)
        {
            var powerFactor = powerElectrical.ElementPowerFactor > 0 ? powerElectrical.ElementPowerFactor : 1;
            var additional = powerElectrical.AdditionalDemandFactor;
            var threePhases = powerElectrical.ThreePhases;
            powerElectrical.PowerFactor = powerFactor;
            powerElectrical.DemandFactor = 1;
            SetTotalDemandFactor(powerElectrical, additional);

            if (threePhases != null)
            {
                threePhases.ApparentLoad1 = threePhases.ElementApparentLoad1;
                threePhases.ApparentLoad2 = threePhases.ElementApparentLoad2;
                threePhases.ApparentLoad3 = threePhases.ElementApparentLoad3;
                threePhases.TrueLoad1 = threePhases.ApparentLoad1 * powerFactor;
                threePhases.TrueLoad2 = threePhases.ApparentLoad2 * powerFactor;
                threePhases.TrueLoad3 = threePhases.ApparentLoad3 * powerFactor;
                threePhases.EstimateTrueLoad1 = threePhases.TrueLoad1 * additional;
                threePhases.EstimateTrueLoad2 = threePhases.TrueLoad2 * additional;
                threePhases.EstimateTrueLoad3 = threePhases.TrueLoad3 * additional;
                SetElementApparentLoad(threePhases);
                SetApparentLoad(threePhases);
                SetTrueLoad(threePhases);
                CalculateEstimateTrueLoad(threePhases);
                SetEstimateCurrent(threePhases);
            }
            else
            {
                powerElectrical.ApparentLoad = powerElectrical.ElementApparentLoad;
                powerElectrical.TrueLoad = powerElectrical.ApparentLoad * powerFactor;
                powerElectrical.EstimateTrueLoad = powerElectrical.TrueLoad * additional;
                CalculateEstimateCurrent(powerElectrical);
            }

            powerElectrical.EstimateApparentLoad = powerElectrical.EstimateTrueLoad / powerFactor;
        }

        /// <summary>
        /// A circuit or panel sums the loads of the final elements it feeds, phase by phase. For
        /// the estimate, the elements are grouped by load classification and each group is
        /// multiplied by its demand factor (worked out on that group), then the sum by the item's
        /// additional demand factor. Example: 7 elements of 1000 VA at cos 0.8 with a factor of
        /// 0.5 give a true load of 5600 W and an estimate of 2800 W.
        /// </summary>
        private void CalculateNodeLoad(IPowerElectrical powerElectrical, bool withInstalled)
        {
            var electrical = powerElectrical.ReferenceElectrical;
            var elements = GetFinalElements(electrical).ToList();
            var apparent = new double[4];
            var trueLoad = new double[4];
            var estimate = new double[4];
            var estimateByClass = new Dictionary<ILoadClassification, double>[4];
            for (var i = 1; i <= 3; i++)
                estimateByClass[i] = new Dictionary<ILoadClassification, double>();

            foreach (var element in elements)
            {
                var elementPower = element.PowerElectrical;
                var powerFactor = elementPower.ElementPowerFactor > 0 ? elementPower.ElementPowerFactor : 1;
                var phaseLoads = GetPhaseApparentLoads(elementPower);
                for (var i = 1; i <= 3; i++)
                {
                    apparent[i] += phaseLoads[i];
                    trueLoad[i] += phaseLoads[i] * powerFactor;
                }
            }

            foreach (var group in elements.GroupBy(n => n.PowerElectrical.LoadClassification))
            {
                var groupElements = group.ToList();
                var demandFactor = group.Key?.DemandFactor?.GetValue(groupElements) ?? 1;
                for (var i = 1; i <= 3; i++)
                {
                    var groupLoad = groupElements.Sum(n => GetPhaseApparentLoads(n.PowerElectrical)[i] *
                                                           (n.PowerElectrical.ElementPowerFactor > 0 ? n.PowerElectrical.ElementPowerFactor : 1) *
                                                           GetPathDemandFactor(n, electrical));
                    estimate[i] += demandFactor * groupLoad;
                    if (group.Key != null)
                        estimateByClass[i][group.Key] = demandFactor * groupLoad;
                }
            }

            var totalApparent = apparent.Sum();
            var totalTrue = trueLoad.Sum();
            var additional = powerElectrical.AdditionalDemandFactor;
            var nodePowerFactor = totalApparent > 0 ? totalTrue / totalApparent : 1;
            var nodeDemandFactor = totalTrue > 0 ? estimate.Sum() / totalTrue : 1;

            if (withInstalled)
            {
                powerElectrical.ApparentLoad = totalApparent;
                powerElectrical.TrueLoad = totalTrue;
                powerElectrical.PowerFactor = nodePowerFactor;
            }
            powerElectrical.DemandFactor = nodeDemandFactor;
            SetTotalDemandFactor(powerElectrical, nodeDemandFactor * additional);

            var threePhases = powerElectrical.ThreePhases;
            if (threePhases != null)
            {
                threePhases.ApparentLoad1 = apparent[1];
                threePhases.ApparentLoad2 = apparent[2];
                threePhases.ApparentLoad3 = apparent[3];
                threePhases.TrueLoad1 = trueLoad[1];
                threePhases.TrueLoad2 = trueLoad[2];
                threePhases.TrueLoad3 = trueLoad[3];
                threePhases.EstimateTrueLoad1 = estimate[1] * additional;
                threePhases.EstimateTrueLoad2 = estimate[2] * additional;
                threePhases.EstimateTrueLoad3 = estimate[3] * additional;
                threePhases.LoadClassificationTrueEstimate1 = estimateByClass[1];
                threePhases.LoadClassificationTrueEstimate2 = estimateByClass[2];
                threePhases.LoadClassificationTrueEstimate3 = estimateByClass[3];
                CalculateEstimateTrueLoad(threePhases);
                SetEstimateCurrent(threePhases);
            }
            else
            {
                powerElectrical.EstimateTrueLoad = estimate.Sum() * additional;
                CalculateEstimateCurrent(powerElectrical);
            }

            powerElectrical.EstimateApparentLoad = powerElectrical.EstimateTrueLoad / (powerElectrical.PowerFactor > 0 ? powerElectrical.PowerFactor : 1);
        }

        /// <summary>
        /// Written under both locks, so the setter's rescaling of the additional factor does not
        /// run for a value the engine works out.
        /// </summary>
        private static void SetTotalDemandFactor(IPowerElectrical powerElectrical, double value)
        {
            using (new DemandFactorLock(true))
                powerElectrical.TotalDemandFactor = value;
        }

        /// <summary>
        /// Apparent load of an element on phases 1..3 (index 0 unused): a one-phase element on its
        /// phase, one on a phase pair or on all three phases split evenly.
        /// </summary>
        private static double[] GetPhaseApparentLoads(IPowerElectrical powerElectrical)
        {
            var loads = new double[4];
            var threePhases = powerElectrical.ThreePhases;
            if (threePhases != null)
            {
                loads[1] = threePhases.ElementApparentLoad1;
                loads[2] = threePhases.ElementApparentLoad2;
                loads[3] = threePhases.ElementApparentLoad3;
                return loads;
            }

            var phaseIndexes = GetPhaseIndexes(GetPhase(powerElectrical));
            foreach (var index in phaseIndexes)
                loads[index] = powerElectrical.ElementApparentLoad / phaseIndexes.Length;
            return loads;
        }

        private static Phase GetPhase(IPowerElectrical powerElectrical) =>
            powerElectrical.Phase == Phase.None ? PowerElectricalHelper.GetDefaultPhase(powerElectrical) : powerElectrical.Phase;

        private static int[] GetPhaseIndexes(Phase phase)
        {
            switch (phase)
            {
                case Phase.L1: return new[] { 1 };
                case Phase.L2: return new[] { 2 };
                case Phase.L3: return new[] { 3 };
                case Phase.L12: return new[] { 1, 2 };
                case Phase.L23: return new[] { 2, 3 };
                case Phase.L13: return new[] { 1, 3 };
                default: return new[] { 1, 2, 3 };
            }
        }

        /// <summary>
        /// The final loads below an item: its elements that are not panels, at any depth.
        /// </summary>
        private static IEnumerable<IElectricalElement> GetFinalElements(IElectrical electrical)
        {
            var elements = electrical.IsElectricalCircuit
                ? electrical.AsElectricalCircuit.AllChildElectricalElements
                : electrical.AsElectricalPanel.AllChildElectricalElements;
            return elements.Where(n => !n.IsElectricalPanel && n.PowerElectrical != null).Distinct();
        }

        /// <summary>
        /// Product of the additional demand factors of the element and of every circuit and panel
        /// between it and the item.
        /// </summary>
        private static double GetPathDemandFactor(IElectricalElement element, IElectrical electrical)
        {
            var factor = element.PowerElectrical.AdditionalDemandFactor;
            var circuit = element.ElectricalCircuit;
            while (circuit != null && circuit.Id != electrical.Id)
            {
                factor *= circuit.PowerElectrical?.AdditionalDemandFactor ?? 1;
                var panel = circuit.ElectricalPanel;
                if (panel == null || panel.Id == electrical.Id)
                    break;
                factor *= panel.PowerElectrical?.AdditionalDemandFactor ?? 1;
                circuit = panel.ElectricalCircuit;
            }
            return factor;
        }

        /// <summary>
        /// The circuits and panels feeding an item, nearest first.
        /// </summary>
        private static IEnumerable<IElectrical> GetParents(IElectrical electrical)
        {
            var circuit = electrical.IsElectricalCircuit ? electrical.AsElectricalCircuit : electrical.AsElectricalElement?.ElectricalCircuit;
            var panel = electrical.IsElectricalCircuit ? circuit?.ElectricalPanel : null;
            if (panel == null && circuit != null && !electrical.IsElectricalCircuit)
            {
                yield return circuit;
                panel = circuit.ElectricalPanel;
            }

            while (panel != null)
            {
                yield return panel;
                var parentCircuit = panel.ElectricalCircuit;
                if (parentCircuit == null)
                    yield break;
                yield return parentCircuit;
                panel = parentCircuit.ElectricalPanel;
            }
        }

        #endregion

        #region Currents and phases

        /// <summary>
        /// One phase: I = P / (cos φ × U); several phases: the current of the most loaded phase.
        /// </summary>
        public void CalculateEstimateCurrent(IPowerElectrical powerElectrical)
        {
            var threePhases = powerElectrical.ThreePhases;
            if (threePhases != null)
            {
                SetEstimateCurrent(threePhases);
                return;
            }

            var powerFactor = powerElectrical.PowerFactor > 0 ? powerElectrical.PowerFactor : 1;
            powerElectrical.EstimateCurrent = powerElectrical.Voltage > 0
                ? powerElectrical.EstimateTrueLoad / (powerFactor * powerElectrical.Voltage)
                : 0;
        }

        public void CalculateEstimateCurrent(IElectricalThreePhases threePhases, Phase phase)
        {
            var current = GetPhaseEstimateCurrent(threePhases, phase);
            switch (phase)
            {
                case Phase.L1:
                    threePhases.EstimateCurrent1 = current;
                    break;
                case Phase.L2:
                    threePhases.EstimateCurrent2 = current;
                    break;
                case Phase.L3:
                    threePhases.EstimateCurrent3 = current;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(phase), phase, null);
            }
        }

        public void CalculateEstimateCurrents(IElectricalThreePhases threePhases)
        {
            foreach (var phase in SinglePhases)
                CalculateEstimateCurrent(threePhases, phase);
        }

        public double GetEstimateCurrent(IElectricalThreePhases threePhases) =>
            SinglePhases.Max(n => GetPhaseEstimateCurrent(threePhases, n));

        /// <summary>
        /// I = P_phase / (cos φ × U); example: 3000 W on a phase of a 230/400 V item at cos 1
        /// gives 3000 / 230 = 13.04 A.
        /// </summary>
        public double GetPhaseEstimateCurrent(IElectricalThreePhases threePhases, Phase phase)
        {
            var powerElectrical = threePhases.PowerElectrical;
            var phaseVoltage = powerElectrical.Voltage;
            var powerFactor = powerElectrical.PowerFactor > 0 ? powerElectrical.PowerFactor : 1;
            if (phaseVoltage <= 0)
                return 0;

            return GetPhaseValue(threePhases, phase) / (powerFactor * phaseVoltage);
        }

        private static double GetPhaseValue(IElectricalThreePhases threePhases, Phase phase)
        {
            switch (phase)
            {
                case Phase.L1: return threePhases.EstimateTrueLoad1;
                case Phase.L2: return threePhases.EstimateTrueLoad2;
                case Phase.L3: return threePhases.EstimateTrueLoad3;
                default: throw new ArgumentOutOfRangeException(nameof(phase), phase, null);
            }
        }

        public void SetEstimateCurrent(IElectricalThreePhases threePhases)
        {
            CalculateEstimateCurrents(threePhases);
            threePhases.PowerElectrical.EstimateCurrent = GetEstimateCurrent(threePhases);
        }

        public void SetApparentLoad(IElectricalThreePhases threePhases) =>
            threePhases.PowerElectrical.ApparentLoad = threePhases.ApparentLoad1 + threePhases.ApparentLoad2 + threePhases.ApparentLoad3;

        public void SetElementApparentLoad(IElectricalThreePhases threePhases) =>
            threePhases.PowerElectrical.ElementApparentLoad = threePhases.ElementApparentLoad1 + threePhases.ElementApparentLoad2 + threePhases.ElementApparentLoad3;

        public void SetTrueLoad(IElectricalThreePhases threePhases) =>
            threePhases.PowerElectrical.TrueLoad = threePhases.TrueLoad1 + threePhases.TrueLoad2 + threePhases.TrueLoad3;

        /// <summary>
        /// (max − min) / max of the estimate loads of the phases; example 3000, 2000, 1000 W
        /// gives 0.667.
        /// </summary>
        public double GetAsymmetry(IElectricalThreePhases threePhases)
        {
            var loads = new[] { threePhases.EstimateTrueLoad1, threePhases.EstimateTrueLoad2, threePhases.EstimateTrueLoad3 };
            var max = loads.Max();
            return max > 0 ? (max - loads.Min()) / max : 0;
        }

        public void RebalanceLoad(RebalanceLoadMode rebalanceLoadMode, double tolerancePercent)
        {
            foreach (var panel in ElectricalData.ElectricalPanels.Where(n => n.IsPower).ToList())
                RebalanceLoad(panel, rebalanceLoadMode, tolerancePercent);
        }

        /// <summary>
        /// Moves the one-phase circuits of a three-phase panel between its phases when the
        /// panel's asymmetry exceeds the tolerance (a fraction): by order puts them on L1, L2, L3
        /// in turn; by load puts the largest first, each on the phase then least loaded.
        /// </summary>
        public void RebalanceLoad(IElectricalPanel electricalPanel, RebalanceLoadMode rebalanceLoadMode, double tolerancePercent)
        {
            var powerElectrical = electricalPanel.PowerElectrical;
            if (powerElectrical == null || !powerElectrical.IsThreePhases)
                return;

            CalculateAllChildLoads(electricalPanel);
            if (GetAsymmetry(powerElectrical.ThreePhases) <= tolerancePercent)
                return;

            var oneCircuits = electricalPanel.ChildElectricalCircuits.Where(n => n.PowerElectrical?.IsOnePhase == true).ToList();
            var phaseLoads = new double[4];
            foreach (var circuit in electricalPanel.ChildElectricalCircuits.Where(n => n.PowerElectrical?.ThreePhases != null))
            {
                var threePhases = circuit.PowerElectrical.ThreePhases;
                phaseLoads[1] += threePhases.EstimateTrueLoad1;
                phaseLoads[2] += threePhases.EstimateTrueLoad2;
                phaseLoads[3] += threePhases.EstimateTrueLoad3;
            }

            if (rebalanceLoadMode == RebalanceLoadMode.ByLoad)
                oneCircuits = oneCircuits.OrderByDescending(n => n.PowerElectrical.EstimateTrueLoad).ToList();

            using (new CalculateLock(true))
            {
                for (var i = 0; i < oneCircuits.Count; i++)
                {
                    var index = rebalanceLoadMode == RebalanceLoadMode.ByLoad
                        ? Enumerable.Range(1, 3).OrderBy(n => phaseLoads[n]).First()
                        : i % 3 + 1;
                    var circuit = oneCircuits[i];
                    var phase = SinglePhases[index - 1];
                    phaseLoads[index] += circuit.PowerElectrical.EstimateTrueLoad;
                    circuit.PowerElectrical.Phase = phase;
                    PowerElectricalHelper.SetChildCircuitPhase(circuit, phase);
                }
            }

            CalculateAllChildLoads(electricalPanel);
            foreach (var parent in GetParents(electricalPanel))
                CalculateLoad(parent);
        }

        #endregion

        #region Resistance, short circuit and voltage drop

        public void SetDesignTemperature(double value)
        {
            if (value.Equals(_designTemperature))
                return;
            _designTemperature = value;
            CalculateAllCircuitsParameters();
        }

        /// <summary>
        /// Top down, so that each circuit adds its cable to the totals of the panel feeding it.
        /// </summary>
        public void CalculateAllCircuitsParameters()
        {
            foreach (var panel in ElectricalData.ElectricalPanels.Where(n => n.IsPower && n.ElectricalCircuit == null).ToList())
                CalculatePanelParameters(panel);
        }

        public void CalculateCircuitParameters(IResistanceReactance resistanceReactance)
        {
            var electrical = resistanceReactance.PowerElectrical.ReferenceElectrical;
            if (electrical.IsElectricalCircuit)
                CalculateCircuitParameters(electrical.AsElectricalCircuit);
            else if (electrical.IsElectricalPanel)
                CalculatePanelParameters(electrical.AsElectricalPanel);
        }

        /// <summary>
        /// The circuit's cable resistance and reactance, its totals, short-circuit currents,
        /// voltage drop, permitted cable current and checks; then the same for what it feeds.
        /// </summary>
        public void CalculateCircuitParameters(IElectricalCircuit electricalCircuit)
        {
            var powerElectrical = electricalCircuit.PowerElectrical;
            if (powerElectrical == null || electricalCircuit.PowerElectricalCircuit?.LockCalculateCircuit == true)
                return;

            var resistanceReactance = powerElectrical.ResistanceReactance;
            SetCableResistanceReactance(electricalCircuit, resistanceReactance);
            SetTotals(resistanceReactance, electricalCircuit.ElectricalPanel?.PowerElectrical?.ResistanceReactance);

            CalculateShortCurrent(powerElectrical);
            CalculateVoltageDrop(powerElectrical);
            PowerElectricalHelper.SetCurrentCablePermissibleReducing(electricalCircuit);
            PowerWarningHelper.CheckCable(electricalCircuit);
            PowerWarningHelper.CheckCircuitBreaker(electricalCircuit);
            powerElectrical.RefreshCircuitParameters();

            foreach (var childPanel in electricalCircuit.ChildElectricalPanels)
                CalculatePanelParameters(childPanel);
        }

        private void CalculatePanelParameters(IElectricalPanel electricalPanel)
        {
            var powerElectrical = electricalPanel.PowerElectrical;
            if (powerElectrical == null)
                return;

            SetTotals(powerElectrical.ResistanceReactance, electricalPanel.ElectricalCircuit?.PowerElectrical?.ResistanceReactance);
            CalculateShortCurrent(powerElectrical);
            CalculateVoltageDrop(powerElectrical);

            foreach (var circuit in electricalPanel.ChildElectricalCircuits.ToList())
                CalculateCircuitParameters(circuit);
        }

        /// <summary>
        /// R = r × l × (1 + α(T − 20)) / n for n cables in parallel, with l one cable's length in
        /// m (the circuit's total length / cable count / 1000); example: 2.5 mm² copper
        /// (0.00672 Ohm/m), 30 m, 20 °C gives 0.2016 Ohm.
        /// </summary>
        private void SetCableResistanceReactance(IElectricalCircuit electricalCircuit, IResistanceReactance resistanceReactance)
        {
            var cable = electricalCircuit.PowerElectricalCircuit?.PowerCable;
            var devices = electricalCircuit.Devices;
            if (cable == null)
            {
                resistanceReactance.InternalR0 = resistanceReactance.InternalR1 = 0;
                resistanceReactance.InternalX0 = resistanceReactance.InternalX1 = 0;
                return;
            }

            if (cable.R1 <= 0)
                cable.SetResistivityByMaterial();

            var length = electricalCircuit.CableLength / Math.Max(1, devices.CablesCount) / 1000;
            var parallel = Math.Max(1, devices.EstimateCablesCount);
            var temperatureFactor = 1 + TemperatureCoefficient * (DesignTemperature - CatalogueTemperature);
            resistanceReactance.InternalR1 = cable.R1 * length * temperatureFactor / parallel;
            resistanceReactance.InternalR0 = cable.R0 * length * temperatureFactor / parallel;
            resistanceReactance.InternalX1 = cable.X1 * length / parallel;
            resistanceReactance.InternalX0 = cable.X0 * length / parallel;
        }

        private static void SetTotals(IResistanceReactance resistanceReactance, IResistanceReactance supply)
        {
            resistanceReactance.TotalR1 = (supply?.TotalR1 ?? 0) + resistanceReactance.InternalR1;
            resistanceReactance.TotalR0 = (supply?.TotalR0 ?? 0) + resistanceReactance.InternalR0;
            resistanceReactance.TotalX1 = (supply?.TotalX1 ?? 0) + resistanceReactance.InternalX1;
            resistanceReactance.TotalX0 = (supply?.TotalX0 ?? 0) + resistanceReactance.InternalX0;
        }

        /// <summary>
        /// Ik3 = Uph / |Z1|, Ik1 = 3·Uph / |2·Z1 + Z0|, shock current ip = κ·√2·Ik3 with
        /// κ = 1.02 + 0.98·e^(−3R/X); with no impedance up to the item (the source) they stay 0.
        /// </summary>
        public void CalculateShortCurrent(IPowerElectrical powerElectrical)
        {
            var resistanceReactance = powerElectrical.ResistanceReactance;
            var phaseVoltage = powerElectrical.Voltage;
            var r1 = resistanceReactance.TotalR1;
            var x1 = resistanceReactance.TotalX1;
            var z1 = Math.Sqrt(r1 * r1 + x1 * x1);
            var loopR = 2 * r1 + resistanceReactance.TotalR0;
            var loopX = 2 * x1 + resistanceReactance.TotalX0;
            var z1Loop = Math.Sqrt(loopR * loopR + loopX * loopX);

            var shortCurrent3 = z1 > 0 ? phaseVoltage / z1 : 0;
            var kappa = x1 > 0 ? 1.02 + 0.98 * Math.Exp(-3 * r1 / x1) : 1.02;
            powerElectrical.ShortCurrent3 = shortCurrent3;
            powerElectrical.ShortCurrent1 = z1Loop > 0 ? 3 * phaseVoltage / z1Loop : 0;
            powerElectrical.ShockShortCurrent3 = kappa * Math.Sqrt(2) * shortCurrent3;
        }

        /// <summary>
        /// Own drop of a circuit against its phase voltage: ΔU = k·I·(R·cos φ + X·sin φ), k = 2
        /// for one phase (phase and neutral), 1 for several; added to the share of its voltage
        /// already lost up to its panel. A panel takes the share of its feeding circuit. Example:
        /// 10 A, 0.2016 Ohm, cos 1, one phase: 4.03 V.
        /// </summary>
        public void CalculateVoltageDrop(IPowerElectrical powerElectrical)
        {
            var electrical = powerElectrical.ReferenceElectrical;
            if (electrical.IsElectricalPanel)
            {
                var feedingCircuit = electrical.AsElectricalPanel.ElectricalCircuit?.PowerElectrical;
                powerElectrical.VoltageDrop = (feedingCircuit?.VoltageDropPercent ?? 0) * powerElectrical.Voltage;
                return;
            }

            if (!electrical.IsElectricalCircuit)
                return;

            var resistanceReactance = powerElectrical.ResistanceReactance;
            var cos = powerElectrical.PowerFactor > 0 ? powerElectrical.PowerFactor : 1;
            var sin = Math.Sqrt(Math.Max(0, 1 - cos * cos));
            var factor = powerElectrical.IsOnePhase ? 2 : 1;
            var ownDrop = factor * powerElectrical.EstimateCurrent * (resistanceReactance.InternalR1 * cos + resistanceReactance.InternalX1 * sin);
            var panelShare = electrical.AsElectricalCircuit.ElectricalPanel?.PowerElectrical?.VoltageDropPercent ?? 0;

            powerElectrical.VoltageDrop = ownDrop + panelShare * powerElectrical.Voltage;
            PowerWarningHelper.CheckVoltageDrop(powerElectrical);
        }

        public void CheckAllVoltageDrop()
        {
            foreach (var circuit in ElectricalData.ElectricalCircuits.Where(n => n.IsPower))
            {
                if (circuit.PowerElectrical.VoltageDrop.Equals(0))
                    CalculateVoltageDrop(circuit.PowerElectrical);
                else
                    PowerWarningHelper.CheckVoltageDrop(circuit.PowerElectrical);
            }
        }

        #endregion

        #region Circuit breakers

        /// <summary>
        /// Instantaneous tripping current: curve factor × rated current, e.g. C16: 10 × 16 = 160 A.
        /// </summary>
        public double GetTrippingCurrent(ICurveCircuitBreaker curveCircuitBreaker) =>
            (curveCircuitBreaker.Curve?.GetCurveFactor() ?? 1) * curveCircuitBreaker.RatedCurrent;

        /// <summary>
        /// A curve breaker as above; a trip-unit breaker trips at its short-time setting Isd (its
        /// instantaneous Ii when it has none), taken at the unit's default (largest) settings.
        /// </summary>
        public double GetTrippingCurrent(ISwitchDisconnector circuitBreaker)
        {
            switch (circuitBreaker)
            {
                case ICurveCircuitBreaker curveCircuitBreaker:
                    return GetTrippingCurrent(curveCircuitBreaker);
                case ITripUnitCircuitBreaker tripUnitCircuitBreaker when tripUnitCircuitBreaker.TripUnit != null:
                    var tripUnitInstance = new TripUnitInstance(tripUnitCircuitBreaker.TripUnit);
                    return tripUnitInstance.Isd > 0 ? tripUnitInstance.Isd : tripUnitInstance.Ii;
                default:
                    return 0;
            }
        }

        #endregion
    }
}
