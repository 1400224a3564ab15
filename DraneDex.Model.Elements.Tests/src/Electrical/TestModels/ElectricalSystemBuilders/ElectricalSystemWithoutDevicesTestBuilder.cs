/*
 * Builds a seven-panel power tree and fills its leaf panels with loads, with no breakers or
 * devices set. CreatePanels must run before ConnectLoads, because the load step reads the panel
 * fields it assigns. Every panel shares the base builder's Id and Point and a 230 rating. The tree
 * is: MDP feeds 3ph-1 and 1ph-2; 3ph-1 feeds 3ph-1-1, 3ph-1-2 and 1ph-1-3; 1ph-2 feeds 1ph-2-1.
 * Only MDP is registered under the power circuit system type. The lower panels join the model
 * through the ConnectPanels calls.
 */
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Tests.Electrical.TestModels.ElectricalSystemBuilders
{
    public class ElectricalSystemWithoutDevicesTestBuilder : AbstractElectricalModelBuilder
    {
        /// <summary>
        /// Panel references are set in CreatePanels and read again in ConnectLoads, so they are
        /// null until the panel step has run.
        /// </summary>
        private IElectricalPanel _ph3PanelMain;
        private IElectricalPanel _ph3Panel_1;
        private IElectricalPanel _ph3Panel_1_1;
        private IElectricalPanel _ph3Panel_1_2;
        private IElectricalPanel _ph1Panel_1_3;
        private IElectricalPanel _ph1Panel_3;
        private IElectricalPanel _ph1Panel_2_1;

        internal override void ConstructBuildingData()
        {
        }

        internal override void CreatePanels()
        {
            _ph3PanelMain = ElectricalElementCreator.Create3phPowerPanel(Id, "3ph-MDP", Point, 230);
            _ph3Panel_1 = ElectricalElementCreator.Create3phPowerPanel(Id, "3ph-1", Point, 230);
            _ph3Panel_1_1 = ElectricalElementCreator.Create3phPowerPanel(Id, "3ph-1-1", Point, 230);
            _ph3Panel_1_2 = ElectricalElementCreator.Create3phPowerPanel(Id, "3ph-1-2", Point, 230);
            _ph1Panel_1_3 = ElectricalElementCreator.Create1phPowerPanel(Id, "1ph-1-3", Point, 230);
            _ph1Panel_3 = ElectricalElementCreator.Create1phPowerPanel(Id, "1ph-2", Point, 230);
            _ph1Panel_2_1 = ElectricalElementCreator.Create1phPowerPanel(Id, "1ph-2-1", Point, 230);

            // The root is registered first. The links then go top-down, each parent before its
            // children. The only 1-phase-under-3-phase links are 3ph-1 to 1ph-1-3 and MDP to
            // 1ph-2, and 1ph-2 to 1ph-2-1 is 1-phase under 1-phase, so no child has more phases
            // than its parent.
            ElectricalData.AddElectricalPanelToSystemType(SytaDorElectricalSystemType.PowerCircuit, _ph3PanelMain);
            ConnectPanels(_ph3PanelMain, _ph3Panel_1);
            ConnectPanels(_ph3PanelMain, _ph1Panel_3);
            ConnectPanels(_ph3Panel_1, _ph3Panel_1_1);
            ConnectPanels(_ph3Panel_1, _ph3Panel_1_2);
            ConnectPanels(_ph3Panel_1, _ph1Panel_1_3);
            ConnectPanels(_ph1Panel_3, _ph1Panel_2_1);

            // The manual classification goes on the intermediate panel 3ph-1 and is set after all
            // connections exist.
            _ph3Panel_1.PowerElectrical.SetManualLoadClassification(PanelQuantityLoadClassification);
        }

        /// <summary>
        /// Each tuple is one circuit: pole count, one element load per list value, classification
        /// and power factor.
        /// </summary>
        internal override void ConnectLoads()
        {
            // Six circuits on 3ph-1-1 totalling 62200. A three-pole 14000 load is spread as about
            // 4666.67 on each phase. The single-pole 2000 and 5000 loads get no per-phase split.
            ConnectLoads(_ph3Panel_1_1,
                new()
                {
                    (3, new() { 14000 }, LoadLoadClassification, PowerFactor),
                    (3, new() { 12200 }, LoadLoadClassification, PowerFactor),
                    (3, new() { 9000 }, LoadLoadClassification, PowerFactor),
                    (1, new() { 2000 }, LoadLoadClassification, PowerFactor),
                    (1, new() { 5000 }, LoadLoadClassification, PowerFactor),
                    (3, new() { 20000 }, LoadLoadClassification, PowerFactor),
                });

            // Two three-pole 4000 loads on the constant classification, 8000 in all.
            ConnectLoads(_ph3Panel_1_2, new()
            {
                (3, new() { 4000 }, ConstantLoadClassification, PowerFactor),
                (3, new() { 4000 }, ConstantLoadClassification, PowerFactor),
            });


            // Multi-value lists give one circuit with several elements. The circuit sums are 1200,
            // 1600, 1200, 1500, 300 and 1800, 7600 in all.
            ConnectLoads(_ph1Panel_1_3, new()
            {
                (1, new() { 600, 200, 400 }, QuantityLoadClassification, PowerFactor),
                (1, new() { 800, 100, 700 }, QuantityLoadClassification, PowerFactor),
                (1, new() { 1000, 200 }, QuantityLoadClassification, PowerFactor),
                (1, new() { 700, 200, 200, 100, 300 }, QuantityLoadClassification, PowerFactor),
                (1, new() { 300 }, QuantityLoadClassification, PowerFactor),
                (1, new() { 1800 }, QuantityLoadClassification, PowerFactor),
            });
            // Same load set as 1ph-1-3, so the two single-phase branches carry equal 7600 totals.
            ConnectLoads(_ph1Panel_2_1, new()
            {
                (1, new() { 600, 200, 400 }, QuantityLoadClassification, PowerFactor),
                (1, new() { 800, 100, 700 }, QuantityLoadClassification, PowerFactor),
                (1, new() { 1000, 200 }, QuantityLoadClassification, PowerFactor),
                (1, new() { 700, 200, 200, 100, 300 }, QuantityLoadClassification, PowerFactor),
                (1, new() { 300 }, QuantityLoadClassification, PowerFactor),
                (1, new() { 1800 }, QuantityLoadClassification, PowerFactor),
            });
        }

        internal override void SetCircuitBreakers()
        {
        }
    }
}
