namespace DraneDex.Model.Interfaces.Controllers
{
    /// <summary>
    /// Interface for objects with ElectricalCalculator class.
    /// </summary>
    public interface IElectricalCalculator
    {
        /// <summary>
        /// Calculates all circuits parameters.
        /// </summary>
        void CalculateAllCircuitsParameters();

        /// <summary>
        /// Calculates all child load.
        /// </summary>
        /// <param name="electricalPanel">Parent panel to recalculate loads.</param>
        void CalculateAllChildLoads(Electrical.IElectricalPanel electricalPanel);

        /// <summary>
        /// Calculates all loads.
        /// </summary>
        void CalculateAllLoads();

        /// <summary>
        /// Returns the phase imbalance of a three-phase element, derived from its per-phase values.
        /// </summary>
        double GetAsymmetry(Electrical.IElectricalThreePhases threePhases);

        /// <summary>
        /// Calculates circuit parameters.
        /// </summary>
        /// <param name="electricalCircuit"><see cref="IElectricalCircuit"/> object to calculate params.</param>
        void CalculateCircuitParameters(Electrical.IElectricalCircuit electricalCircuit);
        
        /// <summary>
        /// Overload for any element that carries resistance and reactance rather than a whole
        /// circuit.
        /// </summary>
        void CalculateCircuitParameters(Electrical.IResistanceReactance resistanceReactance);

        /// <summary>
        /// Calculates short current.
        /// </summary>
        /// <param name="powerElectrical"><see cref="PowerElectrical"/> object to 
        /// calculate current short.</param>
        void CalculateShortCurrent(Electrical.IPowerElectrical powerElectrical);

        /// <summary>
        /// Calculates the load.
        /// </summary>
        /// <param name="electrical"><see cref="IElectrical"/> object for biggest load search.</param>
        void CalculateLoad(Electrical.IElectrical electrical);

        /// <summary>
        /// Calculates estimate current.
        /// </summary>
        /// <param name="powerElectrical"><see cref="PowerElectrical"/> object to calculate estimate current.</param>
        void CalculateEstimateCurrent(Electrical.IPowerElectrical powerElectrical);

        /// <summary>
        /// Calculates the estimate current for only the given phase of a three-phase element.
        /// </summary>
        void CalculateEstimateCurrent(Electrical.IElectricalThreePhases threePhases, Electrical.Enums.Phase phase);

        /// <summary>
        /// Calculates the estimate current for every phase of the element.
        /// </summary>
        void CalculateEstimateCurrents(Electrical.IElectricalThreePhases threePhases);

        /// <summary>
        /// Recalculates the true estimate load from the element's per-phase data.
        /// </summary>
        void CalculateEstimateTrueLoad(Electrical.IElectricalThreePhases threePhases);
        void CalculateEstimateTrueLoad(Electrical.IPowerElectrical powerElectrical);

        /// <summary>
        /// Recalculates the loads of the given panel only, unlike CalculateAllLoads, which covers
        /// the whole model.
        /// </summary>
        void CalculateLoads(Electrical.IElectricalPanel electricalPanel);

        /// <summary>
        /// Calculates the voltage drop.
        /// </summary>
        /// <param name="powerElectrical"><see cref="PowerElectrical"/> object to calculate voltageDrop.</param>
        void CalculateVoltageDrop(Electrical.IPowerElectrical powerElectrical);

        /// <summary>
        /// Checks the voltage drop in all circuits and calculates it if it's 0, after that marks circuits/panels
        /// with voltage drops less than two.
        /// </summary>
        void CheckAllVoltageDrop();

        /// <summary>
        /// Returns the estimate current of the element as a whole.
        /// </summary>
        double GetEstimateCurrent(Electrical.IElectricalThreePhases threePhases);
        /// <summary>
        /// Returns the estimate current of one phase without storing it on the element.
        /// </summary>
        double GetPhaseEstimateCurrent(Electrical.IElectricalThreePhases threePhases, Electrical.Enums.Phase phase);

        /// <summary>
        /// Gets tripping current.
        /// </summary>
        /// <param name="curveCircuitBreaker"><see cref="TripUnitCircuitBreaker"/> object to get
        /// protective current of circuit breaker.</param>
        /// <returns><see cref="double"/> of tripping current.</returns>
        double GetTrippingCurrent(Devices.ICurveCircuitBreaker curveCircuitBreaker);

        /// <summary>
        /// Gets tripping current.
        /// </summary>
        /// <param name="circuitBreaker"><see cref="TripUnitCircuitBreaker"/> object to get
        /// protective current of circuit breaker.</param>
        /// <returns><see cref="double"/> of tripping current.</returns>
        double GetTrippingCurrent(Devices.ISwitchDisconnector circuitBreaker);

        /// <summary>
        /// Rebalances the load.
        /// </summary>
        /// <param name="rebalanceLoadMode">Mode in which load will be rebalanced.</param>
        void RebalanceLoad(Enums.Devices.RebalanceLoadMode rebalanceLoadMode, double tolerancePercent);
        /// <summary>
        /// Rebalances only within the given panel; tolerancePercent bounds the allowed imbalance
        /// between phases.
        /// </summary>
        void RebalanceLoad(Electrical.IElectricalPanel electricalPanel, Enums.Devices.RebalanceLoadMode rebalanceLoadMode, double tolerancePercent);

        /// <summary>
        /// Propagates load changes from this element up through its parents.
        /// </summary>
        void CalculateParentLoads(Electrical.IPowerElectrical powerElectrical);
        /// <summary>
        /// Propagates estimate-load changes upward; keep this separate from CalculateParentLoads.
        /// </summary>
        void CalculateParentEstimateLoads(Electrical.IPowerElectrical powerElectrical);

        /// <summary>
        /// Rebalances estimate load.
        /// </summary>
        /// <param name="electricalCircuit">Circuit in which estimate load will be rebalanced to true load.</param>
        void ReCalculateEstimateTrueLoad(Electrical.IElectricalCircuit electricalCircuit);

        /// <summary>
        /// Recalculate parent estimate load from given panel.
        /// </summary>
        /// <param name="electricalPanel">Panel from which start recalculate estimate load.</param>
        /// <param name="value">Estimate load value in kVA which you want to set.</param>
        /// <param name="oldValue">Estimate old load value in kVA which you want to set.</param>
        void ReCalculateEstimateTrueLoad(Electrical.IElectricalPanel electricalPanel, double value, double oldValue);

        /// <summary>
        /// Sets the design temperature used in calculations.
        /// </summary>
        void SetDesignTemperature(double value);
        /// <summary>
        /// The Set methods write computed values onto the element, while the Get methods only
        /// return them.
        /// </summary>
        void SetApparentLoad(Electrical.IElectricalThreePhases threePhases);
        void SetElementApparentLoad(Electrical.IElectricalThreePhases threePhases);
        void SetEstimateCurrent(Electrical.IElectricalThreePhases threePhases);
        void SetTrueLoad(Electrical.IElectricalThreePhases threePhases);
    }
}
