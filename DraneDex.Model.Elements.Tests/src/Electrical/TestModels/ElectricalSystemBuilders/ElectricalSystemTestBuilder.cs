/*
 * Builds a fixed test electrical model of ten power panels in a three-level tree under one main
 * panel, puts load entries on eight of them and fits circuit breakers chosen by part number from
 * the device catalog. The panel fields are assigned in CreatePanels and then read by ConnectLoads
 * and SetCircuitBreakers. CreatePanels must therefore run before the other two, or they pass null
 * panels on. SetCircuitBreakers also indexes circuits by position, so it needs the circuits the
 * earlier steps produced. Building data is deliberately left empty. Id, Point, PowerFactor,
 * ElectricalData, ConnectPanels, ConnectLoads and the load classification members all come from
 * the base builder.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.Controllers;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Tests.Electrical.TestModels.ElectricalSystemBuilders
{
    /// <summary>
    /// Decides only the topology, the load values and the breakers. Everything it passes, apart
    /// from literals and its own panel fields, is supplied by AbstractElectricalModelBuilder.
    /// </summary>
    public class ElectricalSystemTestBuilder : AbstractElectricalModelBuilder
    {
        /// <summary>
        /// Handles to each panel, named by phase count and tree position; for example,
        /// _ph3Panel_1_2 is the second child of _ph3Panel_1. The display names given to the creator
        /// are separate strings, so the model sees those names, not these suffixes. All fields are
        /// null until CreatePanels assigns them.
        /// </summary>
        private IElectricalPanel _ph3PanelMain;
        private IElectricalPanel _ph3Panel_1;
        private IElectricalPanel _ph3Panel_1_1;
        private IElectricalPanel _ph3Panel_1_2;
        private IElectricalPanel _ph1Panel_1_3;
        private IElectricalPanel _ph2Panel_2;
        private IElectricalPanel _ph2Panel_2_1;
        private IElectricalPanel _ph1Panel_2_2;
        private IElectricalPanel _ph1Panel_3;
        private IElectricalPanel _ph1Panel_3_1;

        /// <summary>
        /// Overridden with an empty body, so this model supplies no building data, and any base
        /// behaviour for this step is replaced by nothing.
        /// </summary>
        internal override void ConstructBuildingData()
        {
        }

        /// <summary>
        /// Creates every panel first and wires them second. ConnectPanels receives the fields, so
        /// reversing the two blocks would hand it nulls. The manual classification at the end is
        /// set only on 3ph-1, which is the only panel given one in this builder.
        /// </summary>
        internal override void CreatePanels()
        {
            // Every panel gets the same base Id and Point and the same value 230. Only the display
            // name and the creator variant differ, giving four 3-phase, two 2-phase and four
            // 1-phase panels.
            _ph3PanelMain = ElectricalElementCreator.Create3phPowerPanel(Id, "3ph-MDP", Point, 230);
            _ph3Panel_1 = ElectricalElementCreator.Create3phPowerPanel(Id, "3ph-1", Point, 230);
            _ph3Panel_1_1 = ElectricalElementCreator.Create3phPowerPanel(Id, "3ph-1-1", Point, 230);
            _ph3Panel_1_2 = ElectricalElementCreator.Create3phPowerPanel(Id, "3ph-1-2", Point, 230);
            _ph1Panel_1_3 = ElectricalElementCreator.Create1phPowerPanel(Id, "1ph-1-3", Point, 230);
            _ph2Panel_2 = ElectricalElementCreator.Create2phPowerPanel(Id, "2ph-2", Point, 230);
            _ph2Panel_2_1 = ElectricalElementCreator.Create2phPowerPanel(Id, "2ph-2-1", Point, 230);
            _ph1Panel_2_2 = ElectricalElementCreator.Create1phPowerPanel(Id, "1ph-2-2", Point, 230);
            _ph1Panel_3 = ElectricalElementCreator.Create1phPowerPanel(Id, "1ph-2", Point, 230);
            _ph1Panel_3_1 = ElectricalElementCreator.Create1phPowerPanel(Id, "1ph-2-1", Point, 230);

            // Only the main panel is registered directly under the power-circuit system type; the
            // other nine are attached only through ConnectPanels calls, parent first and child
            // second. The resulting tree is: MDP feeds 3ph-1, 2ph-2 and 1ph-2; 3ph-1 feeds
            // 3ph-1-1, 3ph-1-2 and 1ph-1-3; 2ph-2 feeds 2ph-2-1 and 1ph-2-2; 1ph-2 feeds 1ph-2-1.
            ElectricalData.AddElectricalPanelToSystemType(SytaDorElectricalSystemType.PowerCircuit, _ph3PanelMain);
            ConnectPanels(_ph3PanelMain, _ph3Panel_1);
            ConnectPanels(_ph3PanelMain, _ph2Panel_2);
            ConnectPanels(_ph3PanelMain, _ph1Panel_3);
            // The tree mixes phase counts across levels: a 1-phase panel hangs under 3-phase
            // 3ph-1, and 2-phase 2ph-2 feeds 1-phase 1ph-2-2.
            ConnectPanels(_ph3Panel_1, _ph3Panel_1_1);
            ConnectPanels(_ph3Panel_1, _ph3Panel_1_2);
            ConnectPanels(_ph3Panel_1, _ph1Panel_1_3);
            ConnectPanels(_ph2Panel_2, _ph2Panel_2_1);
            ConnectPanels(_ph2Panel_2, _ph1Panel_2_2);
            ConnectPanels(_ph1Panel_3, _ph1Panel_3_1);

            // Panel quantity influence on utilization factor
            _ph3Panel_1.PowerElectrical.SetManualLoadClassification(PanelQuantityLoadClassification);
        }

        /// <summary>
        /// Each call pairs a panel with entries of pole count, load values, classification and the
        /// shared base PowerFactor. Only tuple position matters, because element names are not part
        /// of a tuple type, so lists declared with different names still match. 3ph-1 and 2ph-2 get
        /// no entries. MDP gets empty value lists and one -1, 1ph-2 gets one empty list and 1ph-2-1
        /// ends with one. The 3ph-1-1 values add up to 62200, and 3ph-1-2 has two 4000 constant
        /// loads. The quantity-classified groups on 1ph-1-3, 2ph-2-1, 1ph-2-2 and 1ph-2-1 repeat
        /// the same values, adding up to 7600 per panel.
        /// </summary>
        internal override void ConnectLoads()
        {
            // 3 - Top level panel
            ConnectLoads(_ph3PanelMain, new List<(int Poles, List<double> Loads, ILoadClassification LoadClassification, double PowerFactor)>
            {
                (
                    Poles: 3,
                    Loads: new List<double>(),
                    LoadClassification: LoadLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double>(),
                    LoadClassification: LoadLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { -1 },
                    LoadClassification: LoadLoadClassification,
                    PowerFactor
                )
            });

            // 3 - Distribution panel 1
            ConnectLoads(_ph3Panel_1_1, new List<(int, List<double>, ILoadClassification LoadClassification, double PowerFactor)>
            {
                (
                    Poles: 3,
                    Loads: new List<double> { 14000 },
                    LoadClassification: LoadLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 3,
                    Loads: new List<double> { 12200 },
                    LoadClassification: LoadLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 3,
                    Loads: new List<double> { 9000 },
                    LoadClassification: LoadLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 2000 },
                    LoadClassification: LoadLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 5000 },
                    LoadClassification: LoadLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 3,
                    Loads: new List<double> { 20000 },
                    LoadClassification: LoadLoadClassification,
                    PowerFactor
                )
            });

            // 3 - Distribution panel 2
            ConnectLoads(_ph3Panel_1_2, new List<(int, List<double> Loads, ILoadClassification LoadClassification, double PowerFactor)>
            {
                (
                    Poles: 3,
                    Loads: new List<double> { 4000 },
                    LoadClassification: ConstantLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 3,
                    Loads: new List<double> { 4000 },
                    LoadClassification: ConstantLoadClassification,
                    PowerFactor
                )
            });

            // 1 - Distribution panel 1
            ConnectLoads(_ph1Panel_1_3, new List<(int, List<double> Loads, ILoadClassification LoadClassification, double PowerFactor)>
            {
                (
                    Poles: 1,
                    Loads: new List<double> { 600, 200, 400 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 800, 100, 700 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 1000, 200 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 700, 200, 200, 100, 300 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 300 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 1800 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                )
            });

            // 2 - Distribution panel 1
            ConnectLoads(_ph2Panel_2_1, new List<(int, List<double> Loads, ILoadClassification LoadClassification, double PowerFactor)>
            {
                (
                    Poles: 2,
                    Loads: new List<double> { 600, 200, 400 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 2,
                    Loads: new List<double> { 800, 100, 700 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 1000, 200 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 2,
                    Loads: new List<double> { 700, 200, 200, 100, 300 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 300 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 1800 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                )
            });

            // 1 - Distribution panel 2
            ConnectLoads(_ph1Panel_2_2, new List<(int, List<double> Loads, ILoadClassification LoadClassification, double PowerFactor)>
            {
                (
                    Poles: 1,
                    Loads: new List<double> { 600, 200, 400 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 800, 100, 700 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 1000, 200 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 700, 200, 200, 100, 300 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 300 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 1800 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                )
            });

            // 1 - Distribution panel 3
            ConnectLoads(_ph1Panel_3, new List<(int, List<double> Loads, ILoadClassification LoadClassification, double PowerFactor)>
            {
                (
                    Poles: 1,
                    Loads: new List<double> { },
                    LoadClassification: LoadLoadClassification,
                    PowerFactor
                )
            });

            // 1 - Distribution panel 3.1
            ConnectLoads(_ph1Panel_3_1, new List<(int, List<double> Loads, ILoadClassification LoadClassification, double PowerFactor)>
            {
                (
                    Poles: 1,
                    Loads: new List<double> { 600, 200, 400 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 800, 100, 700 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 1000, 200 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 700, 200, 200, 100, 300 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 300 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { 1800 },
                    LoadClassification: QuantityLoadClassification,
                    PowerFactor
                ),
                (
                    Poles: 1,
                    Loads: new List<double> { },
                    LoadClassification: LoadLoadClassification,
                    PowerFactor
                )
            });
        }

        /// <summary>
        /// Finds three product models by exact, case-sensitive name, then finds devices inside each
        /// model by part number; with duplicates, FirstOrDefault takes the first match. A missing
        /// model or part yields null through the ?. chains. The as cast also yields null when the
        /// found device is not an ISwitchDisconnector, so any of the five device variables can
        /// reach CreateCircuitBreakerInstance as null.
        /// </summary>
        internal override void SetCircuitBreakers()
        {
            // iC60
            var ic60List = SytaDorController.DevicesManager.AllCircuitBreakerProductModels
                .FirstOrDefault(n => n.Name == "iC60")?.Devices.ToList();

            // C120
            var c120List = SytaDorController.DevicesManager.AllCircuitBreakerProductModels
                .FirstOrDefault(n => n.Name == "C120")?.Devices.ToList();

            // NSX
            var nsxList = SytaDorController.DevicesManager.AllCircuitBreakerProductModels
                .FirstOrDefault(n => n.Name == "NSX")?.Devices.ToList();

            // Specific devices
            var device_A9F78110 = ic60List?.FirstOrDefault(n => n.Product.PartNr == "A9F78110") as ISwitchDisconnector;
            // Each part-number search looks only inside its own model's device list: two parts
            // come from iC60, one from C120 and two from NSX.
            var device_A9F79150 = ic60List?.FirstOrDefault(n => n.Product.PartNr == "A9F79150") as ISwitchDisconnector;
            var device_A9N18341 = c120List?.FirstOrDefault(n => n.Product.PartNr == "A9N18341") as ISwitchDisconnector;
            var device_LV432676 = nsxList?.FirstOrDefault(n => n.Product.PartNr == "LV432676") as ISwitchDisconnector;
            var device_LV432879 = nsxList?.FirstOrDefault(n => n.Product.PartNr == "LV432879") as ISwitchDisconnector;

            // Breakers are placed on two levels. A circuit gets one through
            // ElectricalCircuits[i].Devices, and the panel itself gets one through its own
            // Devices. The index is a position in the panel's circuit list, so which circuit
            // receives the breaker depends on the order earlier steps added circuits, and the list
            // must hold at least index + 1 entries.
            _ph1Panel_1_3.ElectricalCircuits[0].Devices.CreateCircuitBreakerInstance(device_A9F78110);
            _ph1Panel_1_3.Devices.CreateCircuitBreakerInstance(device_A9F79150);
            // 3ph-1 received no ConnectLoads call, so its third circuit has to come from steps
            // other than the load lists in this class.
            _ph3Panel_1.ElectricalCircuits[2].Devices.CreateCircuitBreakerInstance(device_A9N18341);
            _ph3Panel_1.Devices.CreateCircuitBreakerInstance(device_LV432676);
            // The same LV432879 device reference is passed both for the main panel's first circuit
            // and for the main panel itself.
            _ph3PanelMain.ElectricalCircuits[0].Devices.CreateCircuitBreakerInstance(device_LV432879);
            _ph3PanelMain.Devices.CreateCircuitBreakerInstance(device_LV432879);
        }
    }
}
