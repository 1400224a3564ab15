/*
 * Builds one electrical Revit project in memory for the tests, with coordinates in feet and
 * electrical values converted to internal units. The constructor works in dependency order: level,
 * voltage and distribution types, demand factor and load classification first, then family
 * symbols, panels and fixtures, then circuits, and last the trays and the fitting that joins them.
 * This order matters because fixtures refer to the load classification's id and circuits connect
 * to connectors the instances already have. The private helpers create instances, circuits and
 * connectors and wrap numbers as built-in parameters, while AddLoad and Tray stay public so tests
 * can extend the project after construction.
 */
using System;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Helpers.Revit.SharedParameters;

namespace DraneDex.Tests.RevitData
{
    /// <summary>
    /// A stand-in Revit document as the host would hand it over: level 0, a 230/400 V three-phase
    /// distribution system, panel P1 at the origin feeding panel P2 and two single-phase fixtures
    /// D1 (10, 2) and D2 (20, 2) on circuits C1 and C2 (C2 on phase L3; P2 feeds D3 on C3), a demand factor and a load classification;
    /// and cable trays T1 (0, 3)-(10, 3) and T2 (10, 3)-(20, 3) joined by a fitting (feet).
    /// </summary>
    internal class ElectricalTestDocument
    {
        public ElectricalTestDocument()
        {
            Document = new Document(new Application("2022"), "Project");
            Level = Level.Create(Document, 0);
            var voltage = Document.AddElement(new VoltageType { Name = "230" });
            // The voltage is stored in internal units.
            voltage.Parameters.Insert(Value(BuiltInParameter.RBE_VOLTAGE_VALUE, UnitUtils.ConvertToInternalUnits(230, UnitTypeId.Volts)));
            var distributionSystem = Document.AddElement(new DistributionSysType
            {
                Name = "230/400", ElectricalPhase = ElectricalPhase.ThreePhase, VoltageLineToGround = voltage
            });

            DemandFactor = ElectricalDemandFactorDefinition.Create(Document, "Load table");
            // A load table: factor 1 up to 10 kW and 0.5 above.
            DemandFactor.RuleType = ElectricalDemandFactorRule.LoadTable;
            double watts10K = UnitUtils.ConvertToInternalUnits(10000, UnitTypeId.Watts);
            DemandFactor.SetValues(new[] { new ElectricalDemandFactorValue(0, watts10K, 1), new ElectricalDemandFactorValue(watts10K, double.PositiveInfinity, 0.5) });
            LoadClassification = ElectricalLoadClassification.Create(Document, "Lighting");
            LoadClassification.DemandFactorId = DemandFactor.Id;

            // Panels get the OtherPanel part type and fixtures Undefined.
            var panelSymbol = Symbol("Panel", BuiltInCategory.OST_ElectricalEquipment, PartType.OtherPanel);
            var fixtureSymbol = Symbol("Fixture", BuiltInCategory.OST_ElectricalFixtures, PartType.Undefined);
            P1 = Instance("P1", panelSymbol, new XYZ(0, 0, 0), new ElectricalEquipment { DistributionSystem = distributionSystem });
            P2 = Instance("P2", panelSymbol, new XYZ(30, 0, 0), new ElectricalEquipment { DistributionSystem = distributionSystem });
            D1 = Instance("D1", fixtureSymbol, new XYZ(10, 2, 0), new MEPModel());
            D2 = Instance("D2", fixtureSymbol, new XYZ(20, 2, 0), new MEPModel());
            // D3 is fed from P2 and is not exposed as a property.
            var d3 = Instance("D3", fixtureSymbol, new XYZ(35, 2, 0), new MEPModel());
            C1 = Circuit(P1, D1, 1, "Gr1");
            C2 = Circuit(P1, D2, 1, "Gr2");
            // Only C2 carries a phase parameter, set to 3.
            var phase = new Parameter(new ExternalDefinition("Circuit_Phase", SytaDorSharedParameters.Circuit_Phase.Guid), StorageType.Integer);
            phase.Set(3);
            C2.Parameters.Insert(phase);
            // CP2 is a three-pole circuit by which P1 feeds P2.
            CP2 = Circuit(P1, P2, 3, "Gr3");
            C3 = Circuit(P2, d3, 1, "Gr4");

            T1 = Tray(new XYZ(0, 3, 0), new XYZ(10, 3, 0));
            T2 = Tray(new XYZ(10, 3, 0), new XYZ(20, 3, 0));
            // The fitting sits at the point where T1 ends and T2 starts.
            var fitting = Document.AddElement(new FamilyInstance
            {
                Name = "Union", Symbol = Symbol("Union", BuiltInCategory.OST_CableTrayFitting, PartType.Undefined), MEPModel = new MEPModel(), LevelId = Level.Id,
                Category = new Category(BuiltInCategory.OST_CableTrayFitting, "Cable Tray Fittings"),
                Location = new LocationPoint(new XYZ(10, 3, 0))
            });
            // Fitting connector 0 joins T1's end (id 1) and connector 1 joins T2's start (id 0);
            // these links make T1 and T2 one network.
            Connector(fitting.MEPModel.ConnectorManager, fitting, 0, new XYZ(10, 3, 0)).ConnectTo(TrayConnector(T1, 1));
            Connector(fitting.MEPModel.ConnectorManager, fitting, 1, new XYZ(10, 3, 0)).ConnectTo(TrayConnector(T2, 0));
        }

        public Document Document { get; }
        public Level Level { get; }
        public ElectricalDemandFactorDefinition DemandFactor { get; }
        public ElectricalLoadClassification LoadClassification { get; }
        public FamilyInstance P1 { get; }
        public FamilyInstance P2 { get; }
        public FamilyInstance D1 { get; }
        public FamilyInstance D2 { get; }
        public ElectricalSystem C1 { get; }
        public ElectricalSystem C2 { get; }
        public ElectricalSystem CP2 { get; }
        public ElectricalSystem C3 { get; }
        public CableTray T1 { get; }
        public CableTray T2 { get; }

        /// <summary>
        /// One more fixture on the circuit.
        /// </summary>
        public FamilyInstance AddLoad(string name, XYZ point, ElectricalSystem circuit)
        {
            // The new fixture reuses D1's family symbol.
            var load = Instance(name, D1.Symbol, point, new MEPModel());
            // Taking the current connector count as the id keeps ids on the circuit distinct.
            var circuitConnector = Connector(circuit.ConnectorManager, circuit, circuit.ConnectorManager.Connectors.Size, XYZ.Zero);
            foreach (Connector connector in load.MEPModel.ConnectorManager.Connectors) circuitConnector.ConnectTo(connector);
            load.MEPModel.ElectricalSystems.Insert(circuit);
            return load;
        }

        public CableTray Tray(XYZ start, XYZ end, string serviceType = "Power")
        {
            var tray = Document.AddElement(new CableTray
            {
                Name = "Tray", LevelId = Level.Id, Location = new LocationCurve(Line.CreateBound(start, end)),
                Category = new Category(BuiltInCategory.OST_CableTray, "Cable Trays")
            });
            // The length parameter is the straight distance between the end points, 10 ft for T1.
            var d = end - start;
            tray.Parameters.Insert(Value(BuiltInParameter.CURVE_ELEM_LENGTH, Math.Sqrt(d.X * d.X + d.Y * d.Y + d.Z * d.Z)));
            // The service type defaults to "Power"; CableRoutingTests gives D2 "Data" to leave it
            // with no matching tray.
            var service = new Parameter(new InternalDefinition("Service Type", BuiltInParameter.RBS_CTC_SERVICE_TYPE), StorageType.String);
            service.Set(serviceType);
            tray.Parameters.Insert(service);
            // Connector 0 is at the start and 1 at the end; TrayConnector and the fitting rely on
            // these ids.
            Connector(tray.ConnectorManager, tray, 0, start);
            Connector(tray.ConnectorManager, tray, 1, end);
            return tray;
        }

        private static Connector TrayConnector(CableTray tray, int id)
        {
            foreach (Connector connector in tray.ConnectorManager.Connectors)
                if (connector.Id == id) return connector;
            // Returns null when the tray has no connector with that id.
            return null;
        }

        private FamilySymbol Symbol(string name, BuiltInCategory category, PartType partType)
        {
            var family = Document.AddElement(new Family { Name = name, FamilyCategory = new Category(category, name) });
            // The part type is stored on the family as an integer.
            family.Parameters.Insert(Value(BuiltInParameter.FAMILY_CONTENT_PART_TYPE, (int)partType));
            var symbol = Document.AddElement(new FamilySymbol { Name = name, Category = family.FamilyCategory });
            // The family is attached after the symbol has been added to the document.
            symbol.Family = family;
            return symbol;
        }

        private FamilyInstance Instance(string name, FamilySymbol symbol, XYZ point, MEPModel mepModel)
        {
            var instance = Document.AddElement(new FamilyInstance
            {
                Name = name, Symbol = symbol, Category = symbol.Category, MEPModel = mepModel, LevelId = Level.Id,
                Location = new LocationPoint(point)
            });
            // Every instance gets one connector with id 1 at its location, switched from the
            // helper's cable tray domain to electrical.
            var connector = Connector(mepModel.ConnectorManager, instance, 1, point);
            connector.Domain = Domain.DomainElectrical;
            // Panels end here with a power circuit connector; only fixtures get the load data
            // below.
            if (mepModel is ElectricalEquipment)
            {
                connector.ElectricalSystemType = ElectricalSystemType.PowerCircuit;
                return instance;
            }

            // A single-phase balanced load of 1 kVA, power factor 0.9, in the load classification.
            connector.ElectricalSystemType = ElectricalSystemType.PowerBalanced;
            var info = new MEPFamilyConnectorInfo { IsPrimary = true };
            info.ParameterValues[new ElementId(BuiltInParameter.RBS_ELEC_CIRCUIT_TYPE)] = new IntegerParameterValue((int)ElectricalSystemType.PowerBalanced);
            info.ParameterValues[new ElementId(BuiltInParameter.RBS_ELEC_NUMBER_OF_POLES)] = new IntegerParameterValue(1);
            info.ParameterValues[new ElementId(BuiltInParameter.RBS_ELEC_POWER_FACTOR)] = new DoubleParameterValue(0.9);
            info.ParameterValues[new ElementId(BuiltInParameter.RBS_ELEC_LOAD_CLASSIFICATION_PARAM)] = new ElementIdParameterValue(LoadClassification.Id);
            info.ParameterValues[new ElementId(BuiltInParameter.RBS_ELEC_APPARENT_LOAD)] = new DoubleParameterValue(UnitUtils.ConvertToInternalUnits(1000, UnitTypeId.VoltAmperes));
            connector.MEPConnectorInfo = info;
            return instance;
        }

        /// <summary>
        /// A circuit of the panel to the load, with its notes, rating and designation.
        /// </summary>
        private ElectricalSystem Circuit(FamilyInstance panel, FamilyInstance load, int poles, string designation)
        {
            // The circuit takes the load's name.
            var circuit = Document.AddElement(new ElectricalSystem { SystemType = ElectricalSystemType.PowerCircuit, PolesNumber = poles, Name = load.Name });
            circuit.SelectPanel(panel);
            var notes = new Parameter(new InternalDefinition("Notes", BuiltInParameter.RBS_ELEC_CIRCUIT_NOTES), StorageType.String);
            // The notes start as an empty string.
            notes.Set("");
            circuit.Parameters.Insert(notes);
            circuit.Parameters.Insert(Value(BuiltInParameter.RBS_ELEC_CIRCUIT_RATING_PARAM, 16.0));
            var parameter = new Parameter(new ExternalDefinition("Circuit_Designation", SytaDorSharedParameters.Circuit_Designation.Guid), StorageType.String);
            parameter.Set(designation);
            circuit.Parameters.Insert(parameter);

            // The circuit's connector 0 is connected to each connector of the load.
            var circuitConnector = Connector(circuit.ConnectorManager, circuit, 0, XYZ.Zero);
            foreach (Connector connector in load.MEPModel.ConnectorManager.Connectors) circuitConnector.ConnectTo(connector);
            // The circuit is listed on the panel twice, as connected and as assigned, and on the
            // load once.
            panel.MEPModel.ElectricalSystems.Insert(circuit);
            panel.MEPModel.AssignedElectricalSystems.Insert(circuit);
            load.MEPModel.ElectricalSystems.Insert(circuit);
            return circuit;
        }

        private static Connector Connector(ConnectorManager connectorManager, Element owner, int id, XYZ origin)
        {
            // New connectors default to the cable tray and conduit domain; Instance overrides this
            // for electrical ones.
            var connector = new Connector(owner) { Id = id, Origin = origin, Domain = Domain.DomainCableTrayConduit };
            connectorManager.Connectors.Insert(connector);
            return connector;
        }

        private static Parameter Value(BuiltInParameter builtInParameter, object value)
        {
            // The storage type follows the runtime type: an int such as (int)partType is stored as
            // Integer and anything else, such as 16.0, as Double; an enum passed without the cast
            // would not match "is int" and be stored as a double.
            var parameter = new Parameter(new InternalDefinition(builtInParameter.ToString(), builtInParameter),
                value is int ? StorageType.Integer : StorageType.Double);
            if (value is int integer) parameter.Set(integer);
            else parameter.Set(Convert.ToDouble(value));
            return parameter;
        }
    }
}
