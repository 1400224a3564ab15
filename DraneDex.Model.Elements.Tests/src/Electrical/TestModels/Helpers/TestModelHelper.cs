/*
 * Static helpers that turn load descriptions into circuits and elements on a panel and link panels
 * into a tree. Each created circuit is registered both with its panel and with the global
 * ElectricalData. The two short ConnectLoads overloads map their input to
 * ElectricalLoadsDefinition lists and feed the core overload. ConnectPanels picks a power or
 * low-voltage link by the panels' IsPower flags. SetCableLength gives every circuit the same
 * pseudo-random cable lengths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Tests.Electrical.TestModels.ElectricalSystemBuilders;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using SytaDorElectricalSystemType = DraneDex.Model.Interfaces.Electrical.Enums.SytaDorElectricalSystemType;

namespace DraneDex.Model.Elements.Tests.Electrical.TestModels.Helpers
{
    public class TestModelHelper
    {
        /// <summary>
        /// Builds loadsCount definitions, each three-pole with loads 1000, 2000 and 1500 and its
        /// own new five-core 2.5 cable. LoadClassification and PowerFactor stay at their defaults.
        /// </summary>
        public static void ConnectLoads(IElectricalPanel panel, int loadsCount, ProductModel cableProductModel)
        {
            var loadsDef = new List<ElectricalLoadsDefinition>();

            for (var i = 0; i < loadsCount; i++)
                loadsDef.Add(new ElectricalLoadsDefinition { PolesNumber = 3, Loads = new List<double> { 1000, 2000, 1500 }, PowerCable = GetPowerCable(cableProductModel, 5, 2.5) });

            ConnectLoads(panel, loadsDef);
        }
        
        /// <summary>
        /// This overload sets no PowerCable, so its circuits get no cable instance.
        /// </summary>
        public static void ConnectLoads(IElectricalPanel panel, List<(int PolesNumber, List<double> Loads, ILoadClassification LoadClassification, double PowerFactor)> loads)
        {
            var loadsDef = loads.Select(n => new ElectricalLoadsDefinition
            {
                PolesNumber = n.PolesNumber,
                Loads = n.Loads,
                LoadClassification = n.LoadClassification,
                PowerFactor = n.PowerFactor
            }).ToList();


            ConnectLoads(panel, loadsDef);
        }

        /// <summary>
        /// For each definition it creates one circuit and one element per load value.
        /// </summary>
        public static void ConnectLoads(IElectricalPanel panel, List<ElectricalLoadsDefinition> loads)
        {
            foreach (var load in loads)
            {
                var polesNumber = load.PolesNumber;
                var powerFactor = load.PowerFactor;
                var loadClassification = load.LoadClassification;
                var circuitType = GetCircuitType(load);
                // The circuit id is panel.Id * 100 + existing circuits + 1. Panel 201 with no
                // circuits gives 20101.
                var childCircuit = ElectricalCircuit(panel, polesNumber, circuitType);

                panel.AddElectricalCircuit(childCircuit);
                ElectricalData.AddElectricalCircuit(childCircuit);
                // The number is read after the add, so the first circuit on a panel is "1".
                childCircuit.CircuitNumber = panel.ElectricalCircuits.Count.ToString();

                if (load.PowerCable != null)
                    childCircuit.Devices.CreateCableInstance(load.PowerCable);

                SetCableLength(childCircuit);

                foreach (var loadValue in load.Loads)
                {
                    // The element id is the circuit id * 100 + base Id. The pole count is cast
                    // straight to PhasesNumber.
                    var element = ElectricalElementCreator.CreatePowerElectricalElement(
                        childCircuit.Id * 100 + AbstractElectricalModelBuilder.Id, "Element", AbstractElectricalModelBuilder.Point, (PhasesNumber)polesNumber, SytaDorBuiltInCategory.ElectricalEquipment, loadValue, powerFactor);

                    // The element is linked both ways: it points to the classification, and the
                    // classification's list gets the element.
                    element.PowerElectrical.LoadClassification = loadClassification;

                    loadClassification.ElectricalElements.Add(element);

                    // Two-pole loads are halved over phases 1 and 2, and three-pole loads are
                    // split into thirds: 1500 gives 500 each. Single-pole loads leave the phase
                    // values unset.
                    if (polesNumber == 2)
                    {
                        element.PowerElectrical.ThreePhases.ElementApparentLoad1 = loadValue / 2;
                        element.PowerElectrical.ThreePhases.ElementApparentLoad2 = loadValue / 2;
                    }

                    if (polesNumber == 3)
                    {
                        element.PowerElectrical.ThreePhases.ElementApparentLoad1 = loadValue / 3;
                        element.PowerElectrical.ThreePhases.ElementApparentLoad2 = loadValue / 3;
                        element.PowerElectrical.ThreePhases.ElementApparentLoad3 = loadValue / 3;
                    }
                    
                    childCircuit.AddElectricalElement(element);
                }
            }
        }
       
        /// <summary>
        /// All three branches return CircuitType.Circuit, so the result does not depend on the
        /// loads.
        /// </summary>
        private static CircuitType GetCircuitType(ElectricalLoadsDefinition load)
        {
            if (load.Loads.IsEmpty())
                return CircuitType.Circuit;

            if (load.Loads.Count == 1 && load.Loads[0] < 0)
                return CircuitType.Circuit;

            return CircuitType.Circuit;
        }

        /// <summary>
        /// The child is registered globally before either link type runs. A power link is used only
        /// when both panels are power panels.
        /// </summary>
        public static void ConnectPanels(IElectricalPanel parentPanel, IElectricalPanel childPanel, ICable cable = null)
        {
            ElectricalData.AddElectricalPanel(childPanel);

            if (parentPanel.IsPower && childPanel.IsPower)
                ConnectPowerPanels(parentPanel, childPanel, cable);
            else
                ConnectLowVoltagePanels(parentPanel, childPanel);
        }

        private static void ConnectLowVoltagePanels(IElectricalPanel parentPanel, IElectricalPanel childPanel)
        {
            // Uses the default system type and the shared base Id for every low-voltage link
            // circuit.
            var circuit = ElectricalElementCreator.CreateElectricalCircuit(default(SytaDorElectricalSystemType), AbstractElectricalModelBuilder.Id);
            SetCableLength(circuit);
            // The number is based on ChildElectricalCircuits, not ElectricalCircuits, plus one.
            circuit.CircuitNumber = (parentPanel.ChildElectricalCircuits.Count() + 1).ToString();
            // Links the node tree, adds the circuit to the parent, then adds the child panel as
            // the circuit's element.
            parentPanel.Node.AddChild(childPanel.Node);
            parentPanel.AddElectricalCircuit(circuit);
            circuit.AddElectricalElement(childPanel);
        }
        
        private static void ConnectPowerPanels(IElectricalPanel parentPanel, IElectricalPanel childPanel, ICable cable)
        {
            // Throws when the child has more phases than its parent, for example a 3-phase child
            // under a 1-phase parent.
            if (childPanel.PowerElectrical.PhasesNumber > parentPanel.PowerElectrical.PhasesNumber)
                throw new Exception($"childPowerPanel.PolesNumber = {childPanel.PowerElectrical.PhasesNumber} > parentPowerPanel.PolesNumber = {parentPanel.PowerElectrical.PhasesNumber}");

            var circuitNumber = parentPanel.ElectricalCircuits.Count + 1;

            // The id follows the same panel.Id * 100 + count + 1 scheme as load circuits, with the
            // child's phase count and 230.
            var circuit = ElectricalElementCreator.CreatePowerElectricalCircuit(
                parentPanel.Id * 100 + circuitNumber, childPanel.PowerElectrical.PhasesNumber, 230,
                CircuitType.Circuit);

            SetCableLength(circuit);

            circuit.CircuitNumber = (parentPanel.ChildElectricalCircuits.Count() + 1).ToString();

            if (cable != null)
                circuit.Devices.CreateCableInstance(cable);

            parentPanel.Node.AddChild(childPanel.Node);
            parentPanel.AddElectricalCircuit(circuit);
            circuit.AddElectricalElement(childPanel);
        }
        
        private static IElectricalCircuit ElectricalCircuit(IElectricalPanel panel, int polesNumber, CircuitType circuitType)
        {
            var circuitNumber = panel.Id * 100 + panel.ElectricalCircuits.Count + 1;
            var phasesNumber = (PhasesNumber)polesNumber;
                       
            return ElectricalElementCreator.CreatePowerElectricalCircuit(circuitNumber, phasesNumber, 230, circuitType);
        }

        /// <summary>
        /// The same product model is set on the cable and on a new Product wrapping it.
        /// </summary>
        public static PowerCable GetPowerCable(ProductModel cableProductModel, int cores, double section)
        {
            var cable = new PowerCable
            {
                DbProduct = new Product { DbProductModel = cableProductModel },
                DbProductModel = cableProductModel,
                Cores = cores,
                SectionCore = section
            };

            return cable;
        }

        public static void SetCableLength(IElectricalCircuit childCircuit)
        {
            // A fixed seed of 100 on every call means each circuit gets the identical pair of
            // lengths.
            var random = new Random(100);
            childCircuit.CableLength = random.Next(60_000);
            // The maximum is drawn below the rounded CableLength. If CableLength is 0, Next(0)
            // returns 0.
            childCircuit.CableLengthMax = random.Next((int)Math.Round(childCircuit.CableLength));
        }
    }
}
