/*
 * Sets up shared data for test electrical models. The base AddLoadClassifications, called from the
 * constructor, registers four demand factors and five load classifications in the static
 * ElectricalData lists. Derived builders implement the four abstract steps that create panels,
 * connect loads and set breakers. Most protected helpers forward to TestModelHelper, but
 * ConnectSectionPanel wires a section panel between two three-phase panels itself. Id is a
 * process-wide counter, so every builder draws fresh ids from one sequence.
 */
using System;
using System.Collections.Generic;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Geometry;
using DraneDex.Model.Elements.Tests.Electrical.TestModels.Helpers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Tests.Electrical.TestModels.ElectricalSystemBuilders;

public abstract class AbstractElectricalModelBuilder
{
    #region Поля и константы

    /// <summary>
    /// Static, so the sequence is shared by all builder instances, and nothing here resets it.
    /// </summary>
    private static int _id;

    #endregion

    #region Конструктор

    protected AbstractElectricalModelBuilder()
    {
        // This is a virtual call from the base constructor, so an override runs before the derived
        // constructor's body.
        AddLoadClassifications();
    }
    #endregion

    #region Свойства

    /// <summary>
    /// Post-increment: each read returns the counter and then advances it, so two reads in a fresh
    /// process give 0 and then 1.
    /// </summary>
    public static int Id =>_id++;

    public static Point Point => new Point(0,0,0);

    public SytaDorLoadClassification DefaultLoadClassification { get; private set; } = null!;

    public SytaDorLoadClassification ConstantLoadClassification { get; private set; } = null!;

    public SytaDorLoadClassification LoadLoadClassification { get; private set; } = null!;

    public SytaDorLoadClassification QuantityLoadClassification { get; private set; } = null!;

    public SytaDorLoadClassification PanelQuantityLoadClassification { get; private set; } = null!;
    #endregion

    #region Защищенные поля

    protected SytaDorDemandFactor DefaultDemandFactor=null!;

    protected SytaDorDemandFactor ConstantDemandFactor = null!;

    protected SytaDorDemandFactor LoadDemandFactor = null!;

    protected SytaDorDemandFactor QuantityDemandFactor = null!;

    #endregion

    #region Защищенные константы

    /// <summary>
    /// Reused as the single row value of ConstantDemandFactor, so changing it changes that demand
    /// factor too.
    /// </summary>
    protected const double PowerFactor = 0.85;

    #endregion

    #region Методы

    /// <summary>
    /// A derived builder that keeps its panels in fields needs CreatePanels to run before
    /// ConnectLoads.
    /// </summary>
    internal abstract void ConstructBuildingData();

    internal abstract void CreatePanels();

    internal abstract void ConnectLoads();

    internal abstract void SetCircuitBreakers();

    protected virtual void AddLoadClassifications()
    {
        // Each constructor below reads Id once. If nothing has read Id before, the demand factors
        // get ids 0 to 3 and the classifications get 4 to 8, in source order.
        DefaultDemandFactor = new SytaDorDemandFactor(Id, "Default Demand Factor", DemandFactorOptions.Constant,
            new List<IDemandFactorValue>
            {
                new SytaDorDemandFactorValue(1, 0, 100000)
            });
        ConstantDemandFactor = new SytaDorDemandFactor(Id, "Constant Demand Factor", DemandFactorOptions.Constant,
            new List<IDemandFactorValue>
            {
                new SytaDorDemandFactorValue(PowerFactor, 0, 100000)
            });
        // The third argument of each row equals the second argument of the next row, so the rows
        // chain from 0 to 1000000; the last two rows both hold 0.4.
        LoadDemandFactor = new SytaDorDemandFactor(Id, "Load Demand Factor", DemandFactorOptions.LoadTable,
            new List<IDemandFactorValue>
            {
                new SytaDorDemandFactorValue(1, 0, 500),
                new SytaDorDemandFactorValue(0.9, 500, 1000),
                new SytaDorDemandFactorValue(0.8, 1000, 2000),
                new SytaDorDemandFactorValue(0.7, 2000, 5000),
                new SytaDorDemandFactorValue(0.6, 5000, 10000),
                new SytaDorDemandFactorValue(0.5, 10000, 20000),
                new SytaDorDemandFactorValue(0.4, 20000, 100000),
                new SytaDorDemandFactorValue(0.4, 100000, 1000000),
            });
        // These rows chain the same way from 0 to 100000, with the value falling by 0.1 per row
        // down to 0.5.
        QuantityDemandFactor = new SytaDorDemandFactor(Id, "Quantity Demand Factor",
            DemandFactorOptions.QuantityTable,
            new List<IDemandFactorValue>
            {
                new SytaDorDemandFactorValue(1, 0, 1),
                new SytaDorDemandFactorValue(0.9, 1, 2),
                new SytaDorDemandFactorValue(0.8, 2, 3),
                new SytaDorDemandFactorValue(0.7, 3, 4),
                new SytaDorDemandFactorValue(0.6, 4, 5),
                new SytaDorDemandFactorValue(0.5, 5, 100000)
            });

        DefaultLoadClassification = new SytaDorLoadClassification(Id, "Default Load Classification", DefaultDemandFactor);
        ConstantLoadClassification =
            new SytaDorLoadClassification(Id, "Constant Load Classification with very long name", ConstantDemandFactor);
        LoadLoadClassification =
            new SytaDorLoadClassification(Id, "Load Load Classification with very long name", LoadDemandFactor);
        QuantityLoadClassification =
            new SytaDorLoadClassification(Id, "Quantity Load Classification with very long name", QuantityDemandFactor);
        // Shares QuantityDemandFactor with QuantityLoadClassification, so both classifications
        // point to one demand factor object.
        PanelQuantityLoadClassification = new SytaDorLoadClassification(Id,
            "Panel Quantity Load Classification with very long name", QuantityDemandFactor);

        // These are plain adds with no removal, so each builder constructed appends another full
        // set to the shared lists.
        ElectricalData.DemandFactors.Add(DefaultDemandFactor);
        ElectricalData.DemandFactors.Add(ConstantDemandFactor);
        ElectricalData.DemandFactors.Add(LoadDemandFactor);
        ElectricalData.DemandFactors.Add(QuantityDemandFactor);

        ElectricalData.LoadClassifications.Add(DefaultLoadClassification);
        ElectricalData.LoadClassifications.Add(ConstantLoadClassification);
        ElectricalData.LoadClassifications.Add(LoadLoadClassification);
        ElectricalData.LoadClassifications.Add(QuantityLoadClassification);
        ElectricalData.LoadClassifications.Add(PanelQuantityLoadClassification);
    }

    protected static void ConnectPanels(IElectricalPanel parentPanel, IElectricalPanel childPanel, ICable? cable = null) =>
        TestModelHelper.ConnectPanels(parentPanel, childPanel, cable);

    protected void ConnectLoads(IElectricalPanel panel, int loadsCount, ProductModel cableProductModel) =>
        TestModelHelper.ConnectLoads(panel,loadsCount, cableProductModel);

    /// <summary>
    /// Each tuple is one load group: circuit count, powers, classification and cosf, all passed
    /// unchanged to TestModelHelper.
    /// </summary>
    protected static void ConnectLoads(IElectricalPanel panel,
        List<(int circuitsCount, List<double> powers, ILoadClassification loadClassification, double cosf)>
            loads) => TestModelHelper.ConnectLoads(panel, loads);

    protected static void ConnectSectionPanel(ISectionPanel sectionPanel, IElectricalPanel panel1,
        IElectricalPanel panel2)
    {
        // Registration comes before the phase checks, so the section panel stays in ElectricalData
        // even when a check below throws.
        ElectricalData.AddElectricalPanel(sectionPanel.ElectricalPanel);

        if (!panel1.PowerElectrical.IsThreePhases)
            throw new Exception($"panel1.PhasesNumber = {panel1.PowerElectrical.PhasesNumber} != {PhasesNumber.Three}");

        if (!panel2.PowerElectrical.IsThreePhases)
            throw new Exception($"panel2.PhasesNumber = {panel2.PowerElectrical.PhasesNumber} != {PhasesNumber.Three}");

        // id advances after each use, so the two circuits get suffixes 1 and 2: panels 101 and 102
        // give circuit ids 1011 and 1022.
        var id = 1;
        var c1 = ElectricalElementCreator.Create3phPowerCircuit(panel1.Id * 10 + id++, 230);
        var c2 = ElectricalElementCreator.Create3phPowerCircuit(panel2.Id * 10 + id++, 230);

        TestModelHelper.SetCableLength(c1);
        TestModelHelper.SetCableLength(c2);

        // The number is the panel's circuit count plus one, taken before the circuit is added
        // below; for example, a panel with three circuits gives "4".
        c1.CircuitNumber = (panel1.ElectricalCircuits.Count + 1).ToString();
        c2.CircuitNumber = (panel2.ElectricalCircuits.Count + 1).ToString();

        // The section panel's node is added under both feeding panels, and each of those panels
        // also takes its new circuit.
        panel1.Node.AddChild(sectionPanel.ElectricalPanel.Node);
        panel1.AddElectricalCircuit(c1);

        panel2.Node.AddChild(sectionPanel.ElectricalPanel.Node);
        panel2.AddElectricalCircuit(c2);

        // Runs once both circuits sit on their panels; after that, each circuit lists the section
        // panel as its element.
        sectionPanel.Connect(c1, c2);
        c1.AddElectricalElement(sectionPanel.ElectricalPanel);
        c2.AddElectricalElement(sectionPanel.ElectricalPanel);
    }

    protected static PowerCable GetPowerCable(ProductModel cableProductModel, int cores, double section) =>
        TestModelHelper.GetPowerCable(cableProductModel,cores,section);

    #endregion
}
