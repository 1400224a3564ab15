/*
 * Fills the shared static ElectricalData store with a fixed test network: one constant demand
 * factor, six load classifications that all use it, eight single-phase panels in a tree, and 103
 * identical load elements spread over five of those panels. Only the root panel is registered with
 * the PowerCircuit system type. Every other panel enters the store through ConnectPanels, which
 * also creates and registers its feeding circuit. ConnectLoads adds one new circuit per call.
 * Nothing is cleared first, so each call adds to whatever the store already holds.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Geometry;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Geometry;

namespace DraneDex.Model.Elements.Tests.Electrical.TestModels
{
    public class TestSystem
    {
        public static void CreateTestSystem()
        {
            // A single constant value entry; all six classifications below share this one
            // instance.
            var demandFactor = new SytaDorDemandFactor(-1000,
                "Test Demand Factor",
                DemandFactorOptions.Constant,
                new List<IDemandFactorValue>
                {
                    new SytaDorDemandFactorValue(1, 0, 1000000)
                });

            // Panel classification 1 goes to panels 1, 4, 5, 6 and 8, and classification 2 to
            // panels 2, 3 and 7.
            var panelLoadClassification1 = new SytaDorLoadClassification(-101,
                "Panels Load Classification 1",
                demandFactor);
            var panelLoadClassification2 = new SytaDorLoadClassification(-102,
                "Panels Load Classification 2",
                demandFactor);
            
            // Element classifications are applied per ConnectLoads call, so one panel can carry
            // several of them, as panels 6 and 8 do with all four.
            var elementLoadClassification1 = new SytaDorLoadClassification(-201,
                "Elements Load Classification 1",
                demandFactor);
            var elementLoadClassification2 = new SytaDorLoadClassification(-202,
                "Elements Load Classification 2",
                demandFactor);
            var elementLoadClassification3 = new SytaDorLoadClassification(-203,
                "Elements Load Classification 3",
                demandFactor);
            var elementLoadClassification4 = new SytaDorLoadClassification(-204,
                "Elements Load Classification 4",
                demandFactor);
            
            ElectricalData.DemandFactors.Add(demandFactor);
            ElectricalData.LoadClassifications.Add(panelLoadClassification1);
            ElectricalData.LoadClassifications.Add(panelLoadClassification2);
            ElectricalData.LoadClassifications.Add(elementLoadClassification1);
            ElectricalData.LoadClassifications.Add(elementLoadClassification2);
            ElectricalData.LoadClassifications.Add(elementLoadClassification3);
            ElectricalData.LoadClassifications.Add(elementLoadClassification4);
            
            #region panels

            // Ids mirror the tree built below: each child keeps its parent's digits and sets the
            // next one. For example, panel7 (1111000) sits under panel4 (1110000) and feeds panel8
            // (1111100).
            var panel1 = ElectricalElementCreator.Create1phPowerPanel(1000000,
                                                          "Panel",
                                                          new Point(),
                                                          230);

            var panel2 = ElectricalElementCreator.Create1phPowerPanel(1100000,
                    "Panel",
                    new Point(),
                    230);

            var panel3 = ElectricalElementCreator.Create1phPowerPanel(1200000,
                    "Panel",
                    new Point(),
                    230);

            var panel4 = ElectricalElementCreator.Create1phPowerPanel(1110000,
                                                          "Panel",
                                                          new Point(),
                                                          230);

            var panel5 = ElectricalElementCreator.Create1phPowerPanel(1120000,
                                                              "Panel",
                                                              new Point(),
                                                              230);

            var panel6 = ElectricalElementCreator.Create1phPowerPanel(1130000,
                "Panel",
                new Point(),
                230);
            
            var panel7 = ElectricalElementCreator.Create1phPowerPanel(1111000,
                "Panel",
                new Point(),
                230);
            
            var panel8 = ElectricalElementCreator.Create1phPowerPanel(1111100,
                "Panel",
                new Point(),
                230);

            panel1.PowerElectrical.LoadClassification = panelLoadClassification1;

            panel2.PowerElectrical.LoadClassification = panelLoadClassification2;

            panel3.PowerElectrical.LoadClassification = panelLoadClassification2;
            
            panel4.PowerElectrical.LoadClassification = panelLoadClassification1;

            panel5.PowerElectrical.LoadClassification = panelLoadClassification1;

            panel6.PowerElectrical.LoadClassification = panelLoadClassification1;

            panel7.PowerElectrical.LoadClassification = panelLoadClassification2;

            panel8.PowerElectrical.LoadClassification = panelLoadClassification1;

            ElectricalData.AddElectricalPanelToSystemType(SytaDorElectricalSystemType.PowerCircuit, panel1);

            // Tree: panel1 feeds panels 2 and 3, panel2 feeds 4, 5 and 6, and panel4 starts the
            // chain 4 to 7 to 8.
            ConnectPanels(panel1, panel2);
            ConnectPanels(panel1, panel3);
            ConnectPanels(panel2, panel4);
            ConnectPanels(panel2, panel5);
            ConnectPanels(panel2, panel6);
            ConnectPanels(panel4, panel7);
            ConnectPanels(panel7, panel8);

            #endregion

            #region elements

            ConnectLoads(panel3, 7, elementLoadClassification1);

            ConnectLoads(panel4, 8, elementLoadClassification2);
            
            ConnectLoads(panel5, 4, elementLoadClassification3);
            
            // Panel6 gets four calls and so four circuits, 45 elements in all; panel8 below gets
            // 39.
            ConnectLoads(panel6, 5, elementLoadClassification4);
            
            ConnectLoads(panel6, 10, elementLoadClassification1);

            ConnectLoads(panel6, 25, elementLoadClassification2);

            ConnectLoads(panel6, 5, elementLoadClassification3);

            ConnectLoads(panel8, 10, elementLoadClassification4);

            ConnectLoads(panel8, 14, elementLoadClassification1);

            ConnectLoads(panel8, 8, elementLoadClassification2);

            ConnectLoads(panel8, 7, elementLoadClassification3);

            #endregion
        }

        /// <summary>
        /// Links parent and child in the node tree and electrically. A new circuit with id panel.Id
        /// + 1 (1100001 for panel2) is connected to the parent and carries the child panel as its
        /// element. Then the panel and the circuit are registered.
        /// </summary>
        private static void ConnectPanels(IElectricalPanel parentPanel, IElectricalPanel panel)
        {
            var circuit =
                ElectricalElementCreator.Create1phPowerCircuit(1 + panel.Id, 230);
            parentPanel.Node.AddChild(panel.Node);
            circuit.Connect(parentPanel);
            circuit.AddElectricalElement(panel);

            ElectricalData.ElectricalPanels.Add(panel);
            ElectricalData.AddElectricalCircuit(circuit);
        }

        private static void ConnectLoads(IElectricalPanel panel, int numberElements,
            ILoadClassification loadClassification)
        {
            // The new circuit id is one past the panel's highest child circuit id. When the panel
            // has no child circuits it is panel.Id + 2, which skips the panel.Id + 1 that
            // ConnectPanels uses for the feeding circuit. For example, panel3 (1200000) gets
            // 1200002.
            var id = panel.ChildElectricalCircuits.Any()
                ? panel.ChildElectricalCircuits.Max(n => n.Id) + 1
                : panel.Id + 2;
            var circuit = ElectricalElementCreator.Create1phPowerCircuit(id, 230);
            circuit.Connect(panel);

            for (var i = 0; i < numberElements; i++)
            {
                // Element ids are circuit id times 100 plus index, so circuit 1200002 with seven
                // elements gives 120000200 to 120000206. Ids from circuits with consecutive ids
                // stay distinct only while numberElements is at most 100.
                var loadElement1 = ElectricalElementCreator.CreatePowerElectricalElement(id * 100 + i,
                                                                                         "Power element",
                                                                                         new Point(),
                                                                                         PhasesNumber.One,
                                                                                         SytaDorBuiltInCategory
                                                                                             .LightingFixtures,
                                                                                         1000,
                                                                                         0.8);

                // Every element gets the same phase, category, 1000 and 0.8 settings; only the
                // classification varies between calls.
                loadElement1.PowerElectrical.LoadClassification = loadClassification;
                circuit.AddElectricalElement(loadElement1);
                ElectricalData.AddElectricalElement(loadElement1);
            }

            // The circuit is registered after its elements have been attached and registered one
            // by one.
            ElectricalData.AddElectricalCircuit(circuit);
        }
    }
}
