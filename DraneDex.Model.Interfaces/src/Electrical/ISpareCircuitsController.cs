/*
 * Creates spare circuits on a panel for a given phase count and deletes them. It moves their
 * parameters in and out: LoadParameters per circuit, SaveParameters for a batch, and a
 * parameterless Save.
 */
using System.Collections.Generic;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface ISpareCircuitsController
    {
        void Create(IElectricalPanel electricalPanel, PhasesNumber phasesNumber);
        void Delete(IElectricalCircuit spareElectricalCircuit);
        void LoadParameters(IElectricalCircuit electricalCircuit);
        void SaveParameters(IEnumerable<IElectricalCircuit> electricalCircuits);
        /// <summary>
        /// Takes no arguments, so it can only act on state the controller already holds.
        /// </summary>
        void Save();
    }
}
