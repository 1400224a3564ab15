/*
 * Builds a test electrical network for the diagram tests. ConstructBuildingData sets the levels,
 * CreatePanels wires two transformers down through four tiers of panels, ConnectLoads hangs random
 * load groups on panels whose names start with "ЩС", and SetCircuitBreakers picks a breaker for
 * each power panel from its estimated current. The level fields are shared between the first two
 * steps, so ConstructBuildingData has to run before CreatePanels. Loads come from an unseeded
 * Random, so the totals, and therefore the chosen breakers, differ from run to run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Revit;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Geometry;

namespace DraneDex.Model.Elements.Tests.Electrical.TestModels.ElectricalSystemBuilders
{
    /// <summary>
    /// Построение модели с трехфазными щитами и узловыми
    /// </summary>
    public class ElectricalDiagramTestBuilder : AbstractElectricalModelBuilder
    {
        /// <summary>
        /// Levels assigned to panels in CreatePanels; they stay null until ConstructBuildingData
        /// has run.
        /// </summary>
        private ILevel _levelM1;
        private ILevel _level1;
        private ILevel _level2;
        private ILevel _level3;

        /// <inheritdoc />
        internal override void ConstructBuildingData()
        {
            // Each level gets its number and its elevation, with a 4000 step between floors, so
            // level 3 sits at 8000 and level -1 at -4000.
            _levelM1 = new SytaDorLevel(-1, -4000, "Level -1");
            _level1 = new SytaDorLevel(1, 0, "Level 1");
            _level2 = new SytaDorLevel(2, 4000, "Level 2");
            _level3 = new SytaDorLevel(3, 8000, "Level 3");

            // Иерархия уровней
            SytaDorController.BuildingData = new BuildingData
            {
                Levels =
                {
                    new SytaDorLevel(-1, -4000, "Level -1"),
                    new SytaDorLevel(1, 0, "Level 1"),
                    new SytaDorLevel(2, 4000, "Level 2"),
                    new SytaDorLevel(3, 8000, "Level 3")
                }
            };
        }

        /// <inheritdoc />
        internal override void CreatePanels()
        {
            // Sets a shared static flag before any element is created; nothing in this class sets
            // it back.
            StartConfiguration.IsRevitMode = false;

            var cable185mm = new ProductModel() { Name = "ВВГнг(A)-LS" };
            var cable120mmFrls69kW = new ProductModel() { Name = "ВВГнг(A)-FRLS" };

            // Создать панели первого этажа, в одной цепочке
            var transformer1 = ElectricalElementCreator.CreateElectricalTransformer(11, "T1", Point, 6000, 230);
            var transformer2 = ElectricalElementCreator.CreateElectricalTransformer(12, "Transformer", Point, 6000, 230);
            transformer1.Level = _level1;
            transformer2.Level = _level1;

            // The transformers have no upstream panel, so they are registered directly under the
            // undefined system type.
            ElectricalData.AddElectricalPanelToSystemType(SytaDorElectricalSystemType.UndefinedSystemType, transformer1);
            ElectricalData.AddElectricalPanelToSystemType(SytaDorElectricalSystemType.UndefinedSystemType, transformer2);

            // ВРУ1 - ПР; ЩС от ПР
            IElectricalPanel networkLV1 = ElectricalElementCreator.Create3phPowerPanel(101, "ВРУ1", Point, 230);
            IElectricalPanel networkLV2 = ElectricalElementCreator.Create3phPowerPanel(102, "102", Point, 230);
            IElectricalPanel networkLV3 = ElectricalElementCreator.Create3phPowerPanel(103, "ВРУ2", Point, 230);
            IElectricalPanel cntr102 = ElectricalElementCreator.CreateSectionElectricalPanel(104, "C", Point, 230);
            networkLV1.Level = _level1;
            networkLV2.Level = _levelM1;
            networkLV3.Level = _level1;
            cntr102.Level = _level1;

            ConnectPanels(transformer1, networkLV1, GetPowerCable(cable185mm, 5, 185));
            ConnectPanels(transformer2, networkLV3, GetPowerCable(cable185mm, 5, 185));
            // The section panel joins the two low-voltage panels, each of which is fed from its
            // own transformer.
            ConnectSectionPanel(cntr102.SectionPanel, networkLV1, networkLV3);
            // networkLV2 gets no supply connection in this builder, so like the transformers it is
            // added to the system type directly.
            ElectricalData.AddElectricalPanelToSystemType(SytaDorElectricalSystemType.UndefinedSystemType, networkLV2);

            // ПР 201 - 209
            var panel201 = ElectricalElementCreator.Create3phPowerPanel(201, "ПР201", Point, 230);
            var panel202 = ElectricalElementCreator.Create3phPowerPanel(202, "ПР202", Point, 230);
            var panel203 = ElectricalElementCreator.Create3phPowerPanel(203, "ПР203", Point, 230);
            var panel204 = ElectricalElementCreator.Create3phPowerPanel(204, "ПР204", Point, 230);
            var panel205 = ElectricalElementCreator.Create3phPowerPanel(205, "ПР205", Point, 230);
            var panel206 = ElectricalElementCreator.Create3phPowerPanel(206, "ПР206", Point, 230);
            var panel207 = ElectricalElementCreator.Create3phPowerPanel(207, "ПР207", Point, 230);
            var panel208 = ElectricalElementCreator.Create3phPowerPanel(208, "ПР208", Point, 230);
            var panel209 = ElectricalElementCreator.Create3phPowerPanel(209, "ПР209", Point, 230);

            // networkLV1 feeds panels 201 to 206 and networkLV3 feeds 207 to 209; these panels get
            // no Level here.
            ConnectPanels(networkLV1, panel201, GetPowerCable(cable185mm, 5, 120));
            ConnectPanels(networkLV1, panel202, GetPowerCable(cable185mm, 5, 120));
            ConnectPanels(networkLV1, panel203, GetPowerCable(cable120mmFrls69kW, 5, 120));
            ConnectPanels(networkLV1, panel204, GetPowerCable(cable120mmFrls69kW, 5, 50));
            ConnectPanels(networkLV1, panel205, GetPowerCable(cable185mm, 5, 120));
            ConnectPanels(networkLV1, panel206, GetPowerCable(cable185mm, 5, 120));
            ConnectPanels(networkLV3, panel207, GetPowerCable(cable185mm, 5, 120));
            ConnectPanels(networkLV3, panel208, GetPowerCable(cable185mm, 5, 120));
            ConnectPanels(networkLV3, panel209, GetPowerCable(cable185mm, 5, 120));

            // ЩР 301 - 308
            var panel301 = ElectricalElementCreator.Create3phPowerPanel(301, "ЩР301", Point, 230);
            var panel302 = ElectricalElementCreator.Create3phPowerPanel(302, "ЩР302", Point, 230);
            var panel303 = ElectricalElementCreator.Create3phPowerPanel(303, "ЩС303", Point, 230);
            var panel304 = ElectricalElementCreator.Create3phPowerPanel(304, "ЩС304", Point, 230);
            var panel305 = ElectricalElementCreator.Create3phPowerPanel(305, "ЩС305", Point, 230);
            var panel306 = ElectricalElementCreator.Create3phPowerPanel(306, "ЩС306", Point, 230);
            var panel307 = ElectricalElementCreator.Create3phPowerPanel(307, "ЩС307", Point, 230);
            var panel308 = ElectricalElementCreator.Create3phPowerPanel(308, "ЩС308", Point, 230);

            // The next tier hangs only off 202, 204, 207, 208 and 209; the other panels of the 200
            // series stay without downstream panels.
            ConnectPanels(panel202, panel301, GetPowerCable(cable185mm, 5, 50));
            ConnectPanels(panel202, panel302, GetPowerCable(cable185mm, 5, 50));
            ConnectPanels(panel202, panel303, GetPowerCable(cable185mm, 5, 50));
            ConnectPanels(panel204, panel304, GetPowerCable(cable120mmFrls69kW, 5, 16));
            ConnectPanels(panel204, panel305, GetPowerCable(cable120mmFrls69kW, 5, 10));
            ConnectPanels(panel207, panel306, GetPowerCable(cable120mmFrls69kW, 5, 10));
            ConnectPanels(panel208, panel307, GetPowerCable(cable120mmFrls69kW, 5, 10));
            ConnectPanels(panel209, panel308, GetPowerCable(cable120mmFrls69kW, 5, 10));

            // ЩС 401 - 407
            var panel401 = ElectricalElementCreator.Create1phPowerPanel(401, "ЩС401", Point, 230);
            var panel402 = ElectricalElementCreator.Create1phPowerPanel(402, "ЩС402", Point, 230);
            var panel403 = ElectricalElementCreator.Create1phPowerPanel(403, "ЩС403", Point, 230);
            var panel404 = ElectricalElementCreator.Create1phPowerPanel(404, "ЩС404", Point, 230);
            var panel405 = ElectricalElementCreator.Create1phPowerPanel(405, "ЩС405", Point, 230);
            var panel406 = ElectricalElementCreator.Create1phPowerPanel(406, "ЩС406", Point, 230);
            var panel407 = ElectricalElementCreator.Create1phPowerPanel(407, "ЩС407", Point, 230);

            ConnectPanels(panel301, panel401, GetPowerCable(cable185mm, 5, 10));
            ConnectPanels(panel301, panel402, GetPowerCable(cable185mm, 5, 10));
            ConnectPanels(panel301, panel403, GetPowerCable(cable185mm, 5, 10));
            ConnectPanels(panel301, panel404, GetPowerCable(cable185mm, 5, 10));
            ConnectPanels(panel302, panel405, GetPowerCable(cable185mm, 5, 10));
            ConnectPanels(panel302, panel406, GetPowerCable(cable185mm, 5, 10));
            ConnectPanels(panel302, panel407, GetPowerCable(cable185mm, 5, 10));
        }

        /// <inheritdoc />
        internal override void ConnectLoads()
        {
            double cos = PowerFactor;
            // The name filter matches the three-phase panels 303 to 308 as well as the
            // single-phase 401 to 407, 13 panels in all.
            var panels = ElectricalData.ElectricalPanels.Where(n => n.Name.StartsWith("ЩС")).ToList();


            var random = new Random();

            foreach (IElectricalPanel panel in panels)
            {
                // Each tuple is one entry for the base ConnectLoads overload: group count, load
                // powers, classification and power factor.
                var loads = new List<(int countGroups, List<double> loadPowers, ILoadClassification loadClassification, double cos)>();
                // Next's upper bound is exclusive, so each panel gets between 3 and 14 entries.
                int iterationsLoad = random.Next(3, 15);

                for (int i = 0; i < iterationsLoad; i++)
                {
                    // Each entry holds 1 to 4 loads, and each load gets a whole-number power from
                    // 0 to 999.
                    int count = random.Next(1, 5);
                    var loadPowers = new List<double>();

                    for (int j = 0; j < count; j++)
                        loadPowers.Add(random.Next(1000));

                    // The group count is always 1, so every entry becomes one group with its own
                    // random loads, all with the same classification and power factor.
                    loads.Add((1, loadPowers, QuantityLoadClassification, cos));
                }

                ConnectLoads(panel, loads);
            }
        }

        /// <inheritdoc />
        internal override void SetCircuitBreakers()
        {
            // The filter is lazy and runs over ElectricalData.ElectricalPanels only when the loop
            // starts.
            var electricalPanels = ElectricalData.ElectricalPanels.Where(n => n.IsPower);

            foreach (var electricalPanel in electricalPanels)
            {
                var circuit = electricalPanel.ElectricalCircuit;

                // A panel without a supply circuit, such as a transformer or networkLV2, keeps its
                // breaker unchanged.
                if (circuit is null)
                    continue;

                // The current comes from the loads already connected, so this step only makes
                // sense after ConnectLoads.
                double current = electricalPanel.PowerElectrical.EstimateCurrent;
                var validCircuitBreakers = SytaDorController.DevicesManager.GetValidCircuitBreakersProductModels(current);

                // Only the first valid product model is used; if the manager returns none,
                // productModel is null and the null-conditional chain leaves deviceInstance null.
                var productModel = validCircuitBreakers.ToList().FirstOrDefault();

                // The device's rated current must be strictly greater than the panel current, so
                // with 40 A a 40 A device is rejected and a 50 A one is taken; its pole count must
                // also match the panel, 1 for single-phase and 3 for three-phase.
                var deviceInstance = productModel?.Devices.FirstOrDefault(n => n is ISwitchDisconnector sw && sw.ActualCurrent > current && (electricalPanel.PowerElectrical.IsOnePhase && sw.Poles.PolesNumber == 1 || electricalPanel.PowerElectrical.IsThreePhases && sw.Poles.PolesNumber == 3))?.CreateDeviceInstance() as ISwitchDisconnectorInstance;

                // When no device fits, the panel keeps whatever CircuitBreakerInstance it already
                // had.
                if (deviceInstance != null)
                {
                    electricalPanel.Devices.CircuitBreakerInstance = deviceInstance;
                }
            }
        }
    }
}
