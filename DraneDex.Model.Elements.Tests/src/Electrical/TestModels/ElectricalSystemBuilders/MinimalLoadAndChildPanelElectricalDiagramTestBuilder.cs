/*
 * Builds a small power diagram of seven three-phase panels. Panels 1, 5 and 7 are registered under
 * the PowerCircuit system type, and the others hang below them as child panels. CreatePanels must
 * run before ConnectLoads, because ConnectLoads reads the panel fields that CreatePanels fills.
 * The building-data and breaker steps do nothing.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Tests.Electrical.TestModels.ElectricalSystemBuilders;

public class MinimalLoadAndChildPanelElectricalDiagramTestBuilder : AbstractElectricalModelBuilder
{
    private IElectricalPanel? _panel1;

    private IElectricalPanel? _panel2;

    private IElectricalPanel? _panel3;

    private IElectricalPanel? _panel4;

    private IElectricalPanel? _panel5;

    private IElectricalPanel? _panel6;

    private IElectricalPanel? _panel7;

    public MinimalLoadAndChildPanelElectricalDiagramTestBuilder()
    {
    }

    internal override void ConstructBuildingData()
    {
    }

    internal override void CreatePanels()
    {
        _panel1 = ElectricalElementCreator.Create3phPowerPanel(101, "ЩС1", Point, 230);
        _panel2 = ElectricalElementCreator.Create3phPowerPanel(102, "ЩС2", Point, 230);
        _panel3 = ElectricalElementCreator.Create3phPowerPanel(103, "ЩС3", Point, 230);
        _panel4 = ElectricalElementCreator.Create3phPowerPanel(104, "ЩС4", Point, 230);
        _panel5 = ElectricalElementCreator.Create3phPowerPanel(105, "ЩС5", Point, 230);
        _panel6 = ElectricalElementCreator.Create3phPowerPanel(106, "ЩС6", Point, 230);
        _panel7 = ElectricalElementCreator.Create3phPowerPanel(107, "ЩС7", Point, 230);

        // Only the top panels are registered here; panels 2, 3, 4 and 6 are not, and are only
        // linked through the ConnectPanels calls.
        ElectricalData.AddElectricalPanelToSystemType(SytaDorElectricalSystemType.PowerCircuit, _panel1);
        ElectricalData.AddElectricalPanelToSystemType(SytaDorElectricalSystemType.PowerCircuit, _panel5);
        ElectricalData.AddElectricalPanelToSystemType(SytaDorElectricalSystemType.PowerCircuit, _panel7);
    }

    internal override void ConnectLoads()
    {
        // One ProductModel instance is shared by every cable and load connection in this method.
        var productModel = new ProductModel
        {
            Name = "ВВГнг(A)-LS",
        };

        // The resulting tree: 1 feeds 2, which feeds 3; 1 also feeds 4; 5 feeds 6; and 7 has no
        // child. Every feeder is a five-core cable of section 6.
        ConnectPanels(_panel1, _panel2, GetPowerCable(productModel, 5, 6));
        ConnectPanels(_panel2, _panel3, GetPowerCable(productModel, 5, 6));

        ConnectPanels(_panel1, _panel4, GetPowerCable(productModel, 5, 6));

        ConnectPanels(_panel5, _panel6, GetPowerCable(productModel, 5, 6));

        // These calls resolve to the base class overload ConnectLoads(panel, count, model). Panel
        // 3 gets no loads here, so it is a child panel reached only through panel 2.
        ConnectLoads(_panel1, 5, productModel);
        ConnectLoads(_panel2, 2, productModel);
        ConnectLoads(_panel4, 3, productModel);
        ConnectLoads(_panel5, 1, productModel);
        ConnectLoads(_panel6, 3, productModel);
        ConnectLoads(_panel7, 2, productModel);
    }

    internal override void SetCircuitBreakers()
    {
    }
}
