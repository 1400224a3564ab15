/*
 * Builds a three-transformer diagram with a row of three main panels joined by two section panels,
 * where each main panel feeds a two-level branch below it. Everything is created in CreatePanels,
 * and the remaining steps are empty. Cable section shrinks by level: 185 from the transformers,
 * 120 to the second level and 50 to the third.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Geometry;
using DraneDex.Model.Elements.Tests.Electrical.TestModels.Helpers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Tests.Electrical.TestModels.ElectricalSystemBuilders;

public class SectionsElectricalDiagramTestBuilder:AbstractElectricalModelBuilder
{
    #region Методы одноименных свойств

    internal override void ConstructBuildingData()
    {
        
    }

    internal override void CreatePanels()
    {
        var productModel = new ProductModel
        {
            Name = ("ВВГнг(A)-LS"),
        };

        //создание трансформаторов
        var transformer1 = ElectricalElementCreator.CreateElectricalTransformer(11, "T1", Point, 6000, 230);
        var transformer2 = ElectricalElementCreator.CreateElectricalTransformer(12, "T2", Point, 6000, 230);
        var transformer3 = ElectricalElementCreator.CreateElectricalTransformer(13, "T3", Point, 6000, 230);

        // The transformers are the only registered roots; every panel below is linked from them
        // through ConnectPanels.
        ElectricalData.AddElectricalPanelToSystemType(SytaDorElectricalSystemType.PowerCircuit, transformer1);
        ElectricalData.AddElectricalPanelToSystemType(SytaDorElectricalSystemType.PowerCircuit, transformer2);
        ElectricalData.AddElectricalPanelToSystemType(SytaDorElectricalSystemType.PowerCircuit, transformer3);

        //добавление ЩС первого уровня
        var panel1 = ElectricalElementCreator.Create3phPowerPanel(101, "ВРУ1", Point, 230);
        var panel2 = ElectricalElementCreator.Create3phPowerPanel(102, "ВРУ2", Point, 230);
        var panel3 = ElectricalElementCreator.Create3phPowerPanel(103, "ВРУ3", Point, 230);

        var panel4 = ElectricalElementCreator.CreateSectionElectricalPanel(104, "C1", Point, 230);
        var panel5 = ElectricalElementCreator.CreateSectionElectricalPanel(105, "C2", Point, 230);

        //подключение щитов первого уровня к трансформаторам
        ConnectPanels(transformer1, panel1, GetPowerCable(productModel, 5, 185));
        ConnectPanels(transformer2, panel2, GetPowerCable(productModel, 5, 185));
        ConnectPanels(transformer3, panel3, GetPowerCable(productModel, 5, 185));

        // Panel 102 sits in both sections, so it gets two section circuits. C1 yields ids 1011 and
        // 1022, and C2 yields 1021 and 1032. Panel 102 is the second argument here and the first
        // argument below, so its two ids differ.
        ConnectSectionPanel(panel4.SectionPanel, panel1, panel2);
        // The circuit this adds to panel 102 is numbered one higher than C1's, because C1's
        // circuit has already raised that panel's count: with n circuits before, C1 gets n+1 and
        // C2 gets n+2.
        ConnectSectionPanel(panel5.SectionPanel, panel2, panel3);

        //добавление ЩС второго уровня
        var panel6 = ElectricalElementCreator.Create3phPowerPanel(201, "ПР201", Point, 230);
        var panel7 = ElectricalElementCreator.Create3phPowerPanel(202, "ПР202", Point, 230);
        var panel8 = ElectricalElementCreator.Create3phPowerPanel(203, "ПР203", Point, 230);

        // Second-level panels 201 to 203 each hang from one main panel.
        ConnectPanels(panel1, panel6, GetPowerCable(productModel, 5, 120));
        ConnectPanels(panel2, panel7, GetPowerCable(productModel, 5, 120));
        ConnectPanels(panel3, panel8, GetPowerCable(productModel, 5, 120));

        //добавление ЩС третьего уровня
        var panel9 = ElectricalElementCreator.Create3phPowerPanel(301, "ЩР301", Point, 230);
        var panel10 = ElectricalElementCreator.Create3phPowerPanel(302, "ЩР302", Point, 230);
        var panel11 = ElectricalElementCreator.Create3phPowerPanel(303, "ЩС303", Point, 230);

        // At the third level, each 30x panel hangs from the matching 20x panel, which gives chains
        // such as T1, 101, 201, 301.
        ConnectPanels(panel6, panel9, GetPowerCable(productModel, 5, 50));
        ConnectPanels(panel7, panel10, GetPowerCable(productModel, 5, 50));
        ConnectPanels(panel8, panel11, GetPowerCable(productModel, 5, 50));
    }

    internal override void ConnectLoads()
    {
        
    }

    internal override void SetCircuitBreakers()
    {
        
    }
    #endregion
}
