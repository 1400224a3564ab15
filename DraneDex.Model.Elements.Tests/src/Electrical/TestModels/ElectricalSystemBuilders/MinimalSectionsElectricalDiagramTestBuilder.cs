/*
 * Builds a two-transformer diagram in which two main panels are joined by one section panel, and
 * each main panel feeds one second-level panel. All the work happens in CreatePanels. The other
 * three steps are empty, so this builder connects no loads beyond registering the classifications
 * from the base constructor.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Geometry;
using DraneDex.Model.Elements.Tests.Electrical.TestModels.Helpers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Tests.Electrical.TestModels.ElectricalSystemBuilders;

public class MinimalSectionsElectricalDiagramTestBuilder:AbstractElectricalModelBuilder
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
        var transformer2 = ElectricalElementCreator.CreateElectricalTransformer(12, "Transformer", Point, 6000, 230);

        // Only the transformers are registered under PowerCircuit; the panels below are linked to
        // them through ConnectPanels.
        ElectricalData.AddElectricalPanelToSystemType(SytaDorElectricalSystemType.PowerCircuit, transformer1);
        ElectricalData.AddElectricalPanelToSystemType(SytaDorElectricalSystemType.PowerCircuit, transformer2);

        //добавление ЩС первого уровня
        var panel1 = ElectricalElementCreator.Create3phPowerPanel(101, "ВРУ1", Point, 230);
        var panel2 = ElectricalElementCreator.Create3phPowerPanel(102, "ВРУ2", Point, 230);
        // Created through CreateSectionElectricalPanel, which provides the SectionPanel that
        // ConnectSectionPanel needs below.
        var panel3 = ElectricalElementCreator.CreateSectionElectricalPanel(103, "C", Point, 230);

        //подключение щитов первого уровня к трансформаторам
        ConnectPanels(transformer1, panel1, GetPowerCable(productModel, 5, 185));
        ConnectPanels(transformer2, panel2, GetPowerCable(productModel, 5, 185));

        // Joins panels 101 and 102 through section C, creating circuits 1011 and 1022. Because
        // this runs before the second-level feeders, each section circuit's number comes from its
        // panel's circuit count at this point.
        ConnectSectionPanel(panel3.SectionPanel, panel1, panel2);

        //добавление ЩС второго уровня
        var panel4 = ElectricalElementCreator.Create3phPowerPanel(201, "ПР201", Point, 230);
        var panel5 = ElectricalElementCreator.Create3phPowerPanel(202, "ПР202", Point, 230);

        // The second-level feeders use five-core section-120 cable, smaller than the section-185
        // cable from the transformers.
        ConnectPanels(panel1, panel4, GetPowerCable(productModel, 5, 120));
        ConnectPanels(panel2, panel5, GetPowerCable(productModel, 5, 120));
    }

    internal override void ConnectLoads()
    {
        
    }

    internal override void SetCircuitBreakers()
    {
        
    }
    #endregion
}
