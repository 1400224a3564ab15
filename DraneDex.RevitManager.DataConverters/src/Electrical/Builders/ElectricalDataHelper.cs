/*
 * Builds the model's electrical panels from Revit equipment, links them to the circuits they feed
 * and are fed from, arranges them into a supply tree and assigns phases to their circuits. For
 * each system type, CreateElectricalPanels must run before OrderElectricalPanels, since ordering
 * looks up the panels that creation stored in ElectricalData. SetPhases then walks that data from
 * its first power-circuit panels downward. Errors for a single piece of equipment are logged and
 * skipped, so one bad element does not stop the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;

using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.Electrical;
using DraneDex.Helpers.Revit.Predicates.Electrical;
using DraneDex.Model.Elements;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Electrical.Helpers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.ServicePrograms.Logger;

using ElectricalSystemType = Autodesk.Revit.DB.Electrical.ElectricalSystemType;

namespace DraneDex.RevitManager.DataConverters.Electrical.Builders
{
    public class ElectricalDataHelper
    {
        /// <summary>
        /// Times one conversion pass over the whole initial data through ElectricalConverter and
        /// logs how long it took.
        /// </summary>
        public static void CreateAllElectricalCircuits (ElectricalInitialData initialData)
        {
            var executeTimeLogger = new ExecuteTimeLogger (true);
            ElectricalConverter.CreateElectricalCircuits (initialData);
            executeTimeLogger.StopAndWriteLog ("\t\t\t CreateAllElectricalCircuits");
        }

        public static void CreateAllElectricalCircuitsTraceNetwork (ElectricalInitialData initialData)
        {
            var executeTimeLogger = new ExecuteTimeLogger (true);
            ElectricalConverter.CreateElectricalCircuitsTraceNetwork (initialData);
            executeTimeLogger.StopAndWriteLog ("\t\t\t CreateAllElectricalCircuits");
        }

        /// <summary>
        /// A failure on one piece of equipment is caught and logged inside CreateElectricalPanel,
        /// so the loop goes on to the next one.
        /// </summary>
        public static void CreateElectricalPanels (ElectricalSystemType systemType, IEnumerable<FamilyInstance> baseEquipments)
        {
            var executeTimeLogger = new ExecuteTimeLogger (true);
            foreach (FamilyInstance baseEquipment in baseEquipments)
                CreateElectricalPanel (systemType, baseEquipment);

            executeTimeLogger.RestartAndWriteLog ($"\t\t\t\t {nameof (CreateElectricalPanels)}({systemType})");
        }

        private static void CreateElectricalPanel (ElectricalSystemType systemType, FamilyInstance baseEquipment)
        {
            try
            {
                // Sorting by Id makes the choice of start connector repeatable when the equipment
                // has several electrical connectors.
                Connector [] _connectors = baseEquipment.GetConnectors (Domain.DomainElectrical)
                    .OrderBy (n => n.Id)
                    .ToArray ();

                // A balanced or unbalanced power connector is preferred; otherwise the lowest-Id
                // connector is used. For example, equipment with a connector of Id 5 of another
                // type and a power connector of Id 9 starts from Id 9.
                Connector _startConnector = _connectors
                    .FirstOrDefault (x => x.ElectricalSystemType == ElectricalSystemType.PowerBalanced ||
                                          x.ElectricalSystemType == ElectricalSystemType.PowerUnBalanced)
                    ?? _connectors.FirstOrDefault ();

                // The panel is created from its start connector, then linked to the circuits it
                // feeds and the circuits that feed it.
                IElectricalPanel _electricalPanel = ElectricalConverter.CreateElectricalPanel (_startConnector);
                SetElectricalCircuits (_electricalPanel, baseEquipment, systemType);
            }
            catch (Exception _ex)
            {
                Logger.Error (_ex);
            }
        }

        private static void SetElectricalCircuits (
            IElectricalPanel electricalPanel,
            FamilyInstance baseEquipment,
            ElectricalSystemType systemType)
        {
            // The Revit circuit ids are mapped to circuits already held in ElectricalData, so
            // circuits have to be converted before panels are built.
            List<IElectricalCircuit> _childElectricalCircuits = GetChildElectricalCircuits (baseEquipment, systemType).ToList ();
            List<IElectricalCircuit> _parentElectricalCircuits = GetParentElectricalCircuits (baseEquipment, systemType);

            // Every parent circuit is recorded as a supply circuit, but only the lowest-Id one
            // takes the panel as an element. With no parent circuits, the panel is not attached to
            // any circuit.
            IElectricalCircuit _parentElectricalCircuit = _parentElectricalCircuits
                .OrderBy (n => n.Id)
                .FirstOrDefault ();

            electricalPanel.AddElectricalCircuits (_childElectricalCircuits);
            electricalPanel.SupplyElectricalCircuits.AddRange (_parentElectricalCircuits);
            _parentElectricalCircuit?.AddElectricalElement (electricalPanel);
        }

        /// <summary>
        /// Walks panels breadth-first from the first power-circuit panels. It phases each panel's
        /// circuits, then goes down only through circuits that carry the same phase as their panel.
        /// </summary>
        public static void SetPhases ()
        {
            // Only multi-phase roots start the walk; a root without power data or with one phase
            // is never visited.
            var _queue = new Queue<IElectricalPanel> (
                ElectricalData
                    .GetFirstElectricalPanels (SytaDorElectricalSystemType.PowerCircuit)
                    .Where (n => n.PowerElectrical?.IsOnePhase == false));

            while (_queue.Any ())
            {
                IElectricalPanel _electricalPanel = _queue.Dequeue ();
                SetPhase (_electricalPanel);

                foreach (IElectricalCircuit _electricalCircuit in _electricalPanel.ElectricalCircuits)
                {
                    if (!_electricalCircuit.IsPower)
                        continue;

                    // A circuit with a single phase, or with fewer phases than its panel, has its
                    // own phase passed down through SetChildCircuitPhase, and the walk does not
                    // continue below it.
                    if (_electricalCircuit.PowerElectrical.IsOnePhase ||
                        _electricalCircuit.PowerElectrical.PhasesNumber < _electricalPanel.PowerElectrical.PhasesNumber)
                    {
                        PowerElectricalHelper.SetChildCircuitPhase (_electricalCircuit, _electricalCircuit.PowerElectrical.Phase);
                    }
                    else if (_electricalCircuit.PowerElectrical.Phase == _electricalPanel.PowerElectrical.Phase)
                    {
                        foreach (IElectricalPanel _childElectricalPanel in _electricalCircuit.ChildElectricalPanels)
                            _queue.Enqueue (_childElectricalPanel);
                    }
                }
            }
        }

        /// <summary>
        /// Only three-phase panels are handled; their unphased child circuits get phases in
        /// rotation, and other panels are returned untouched.
        /// </summary>
        private static void SetPhase (IElectricalPanel electricalPanel)
        {
            if (electricalPanel.PowerElectrical?.PhasesNumber != PhasesNumber.Three)
                return;

            // The rotation counter holds 1, 2 or 3 and carries on across all child circuits of
            // this panel.
            int _phase = 1;
            foreach (IElectricalCircuit _childElectricalCircuit in electricalPanel.ChildElectricalCircuits)
            {
                IPowerElectrical _powerElectrical = _childElectricalCircuit.PowerElectrical;
                // A circuit without power data is skipped and the circuits after it are still
                // phased.
                if (_powerElectrical == null)
                    continue;

                // A circuit that already has a phase keeps it and does not advance the counter.
                if (_powerElectrical.Phase != Phase.None)
                    continue;

                switch (_powerElectrical.PhasesNumber)
                {
                    case PhasesNumber.One:
                        _powerElectrical.Phase = (Phase) _phase;
                        // The counter steps 1 → 2, 2 → 3, 3 → 1, so four one-phase circuits in a
                        // row get 1, 2, 3 and then 1 again.
                        _phase = (_phase % 3) + 1;
                        break;

                    case PhasesNumber.Two:
                        // A two-phase circuit gets the counter plus three, so counter 1 gives
                        // Phase value 4. The counter then moves two steps (1 → 3, 2 → 1, 3 → 2).
                        _powerElectrical.Phase = (Phase) _phase + 3;
                        _phase = ((_phase + 1) % 3) + 1;
                        break;

                    // A three-phase circuit gets no phase here and leaves the counter unchanged.
                    case PhasesNumber.Three:
                        break;
                    // Any other value throws, and nothing here catches it, so the exception leaves
                    // SetPhases.
                    default:
                        throw new ArgumentOutOfRangeException (nameof (_powerElectrical.PhasesNumber),
                        _powerElectrical.PhasesNumber, new ArgumentOutOfRangeException ().Message);
                }
            }
        }

        /// <summary>
        /// The result is deferred, so the lookup in ElectricalData runs only when the caller
        /// enumerates it.
        /// </summary>
        public static IEnumerable<IElectricalCircuit> GetChildElectricalCircuits (
            FamilyInstance baseEquipment,
            ElectricalSystemType systemType)
        {
            IEnumerable<int> _ids = baseEquipment
                .GetChildElectricalCircuits (systemType)
                .Select (n => n.Id.IntegerValue);

            return ElectricalData.GetElectricalCircuits (_ids);
        }

        /// <summary>
        /// Same lookup as for child circuits, but done at once and returned as a list.
        /// </summary>
        public static List<IElectricalCircuit> GetParentElectricalCircuits (
            FamilyInstance baseEquipment,
            ElectricalSystemType systemType)
        {
            IEnumerable<int> _ids = baseEquipment
                .GetParentElectricalCircuits (systemType)
                .Select (n => n.Id.IntegerValue);

            return ElectricalData
                .GetElectricalCircuits (_ids)
                .ToList ();
        }

        /// <summary>
        /// Places each panel in the supply tree of its system type. Each one must already exist in
        /// ElectricalData, otherwise that one is logged and skipped.
        /// </summary>
        public static void OrderElectricalPanels (ElectricalSystemType systemType, List<FamilyInstance> baseEquipments)
        {
            var executeTimeLogger = new ExecuteTimeLogger (true);
            try
            {
                // If the system type fails to convert, the error is logged and no panel in this
                // call is ordered.
                SytaDorElectricalSystemType _sytaDorElectricalSystemType = systemType.ToSytaDorElectricalSystemType ();
                baseEquipments
                    .ForEach (n => SetElectricalPanelNode (_sytaDorElectricalSystemType, n));
            }
            catch (Exception _ex)
            {
                Logger.Error (_ex);
            }

            executeTimeLogger.StopAndWriteLog ($"\t\t\t\t {nameof (OrderElectricalPanels)}({systemType})");
        }

        private static void SetElectricalPanelNode (SytaDorElectricalSystemType systemType, FamilyInstance baseEquipment)
        {
            try
            {
                var _id = baseEquipment.Id.IntegerValue;

                // A missing panel raises PanelNotFound, which the catch below logs, so only this
                // equipment is skipped.
                IElectricalPanel _electricalPanel =
                    ElectricalData.GetElectricalPanel (_id) ??
                    throw PanelNotFound (_id);

                // A panel with a supply panel becomes a child node of it; a panel without one is
                // registered as a top-level panel of the system type.
                IElectricalPanel _supplyElectricalPanel = _electricalPanel.ElectricalPanel;
                if (_supplyElectricalPanel != null)
                    _supplyElectricalPanel.Node.AddChild (_electricalPanel.Node);
                else
                    ElectricalData.AddElectricalPanelToSystemType (systemType, _electricalPanel);
            }
            catch (Exception _ex)
            {
                Logger.Error (_ex);
            }
        }

        /// <summary>
        /// Mono's System.Core lacks this exception type; built in its own method, it is loaded only
        /// when a panel is missing, so the caller also runs there.
        /// </summary>
        private static Exception PanelNotFound (int id) =>
            new System.Management.Instrumentation.InstanceNotFoundException ($@"id = {id}");
    }
}
