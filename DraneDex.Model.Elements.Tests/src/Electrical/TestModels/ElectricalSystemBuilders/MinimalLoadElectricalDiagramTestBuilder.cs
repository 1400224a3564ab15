/*
 * Sets up three separate three-phase panels, each registered directly under the power circuit
 * system type, with no links between them. It then gives them one, two and three identical cabled
 * load circuits. CreatePanels must run before ConnectLoads, which reads the panel fields.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Tests.Electrical.TestModels.ElectricalSystemBuilders
{
    public class MinimalLoadElectricalDiagramTestBuilder : AbstractElectricalModelBuilder
    {
        private IElectricalPanel _panel1;
        private IElectricalPanel _panel2;
        private IElectricalPanel _panel3;

        internal override void ConstructBuildingData()
        {
        }

        internal override void CreatePanels()
        {
            // Fixed ids 201 to 203 are used here rather than the shared base Id. Note that _panel3
            // holds id 202 and _panel2 holds id 203.
            _panel1 = ElectricalElementCreator.Create3phPowerPanel(201, "ЩС1", Point, 230);
            _panel3 = ElectricalElementCreator.Create3phPowerPanel(202, "ЩС2", Point, 230);
            _panel2 = ElectricalElementCreator.Create3phPowerPanel(203, "ЩС3", Point, 230);

            ElectricalData.AddElectricalPanelToSystemType(SytaDorElectricalSystemType.PowerCircuit, _panel1);
            ElectricalData.AddElectricalPanelToSystemType(SytaDorElectricalSystemType.PowerCircuit, _panel2);
            ElectricalData.AddElectricalPanelToSystemType(SytaDorElectricalSystemType.PowerCircuit, _panel3);
        }

        internal override void ConnectLoads()
        {
            // One product model instance is shared by every cable created below.
            var productModel = new ProductModel { Name = "ВВГнг(A)-LS" };
            // Each circuit is three-pole with elements of 1000, 2000 and 1500. The totals are 1, 2
            // and 3 circuits, 18 elements in all.
            ConnectLoads(_panel1, 1, productModel);
            ConnectLoads(_panel2, 2, productModel);
            ConnectLoads(_panel3, 3, productModel);
        }

        internal override void SetCircuitBreakers()
        {
        }
    }
}
