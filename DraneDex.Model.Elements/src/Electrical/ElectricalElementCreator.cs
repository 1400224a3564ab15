/*
 * Static factory methods that build demand factors, load classifications, electrical elements,
 * circuits, panels and connectors, returning most of them through their interfaces. The power
 * variants start from a general constructor, force the system type to PowerCircuit, and then fill
 * the PowerElectrical or PowerElectricalPanel data (voltage, per-phase apparent load, power
 * factor, transformer voltages) before returning. The fixed-phase helpers for circuits and panels
 * only pick a PhasesNumber and delegate to one shared method, so power circuits and power panels
 * each have a single place where they are built.
 */
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Geometry;
using System.Collections.Generic;

namespace DraneDex.Model.Elements.Electrical
{ 
    public class ElectricalElementCreator
    {
        /// <summary>
        /// Parameterless form: factor 1 with minimum 0 and maximum positive infinity, matching the
        /// argument order of the overload below.
        /// </summary>
        public static IDemandFactorValue CreateDemandFactorValue()
        {
            return new SytaDorDemandFactorValue(1, 0, double.PositiveInfinity);
        }

        public static IDemandFactorValue CreateDemandFactorValue(double factor, double minRange, double maxRange)
        {
            return new SytaDorDemandFactorValue(factor, minRange, maxRange);
        }

        /// <summary>
        /// Options default to Constant, and a null values list is handed to the constructor
        /// unchanged; no list is created here.
        /// </summary>
        public static IDemandFactor CreateElectricalDemandFactor(int id, string name, DemandFactorOptions calculateOptions = DemandFactorOptions.Constant, List<IDemandFactorValue> values = null)
        {
            return new SytaDorDemandFactor(id, name, calculateOptions, values);
        }

        /// <summary>
        /// Always built as single-phase, whatever category or system type is passed; no power data
        /// is set.
        /// </summary>
        public static IElectricalElement CreateElectricalElement(int id, string name, IPoint point, SytaDorBuiltInCategory sytaDorBuiltInCategory = SytaDorBuiltInCategory.UndefinedCategory, SytaDorElectricalSystemType sytaDorElectricalSystemType = SytaDorElectricalSystemType.UndefinedSystemType)
        {
            return new ElectricalElement(id, name, sytaDorBuiltInCategory, sytaDorElectricalSystemType, point, PhasesNumber.One);
        }
        /// <summary>
        /// The total apparent load is split evenly across the active phases, and the power factor
        /// defaults to 1.
        /// </summary>
        public static IElectricalElement CreatePowerElectricalElement(int id, string name, IPoint point, PhasesNumber phasesNumber, SytaDorBuiltInCategory sytaDorBuiltInCategory = SytaDorBuiltInCategory.UndefinedCategory, double apparentLoad = default, double powerFactor = 1)
        {
            // System type is forced to PowerCircuit, so this overload cannot produce any other
            // system.
            ElectricalElement element = new ElectricalElement(id, name,  sytaDorBuiltInCategory, SytaDorElectricalSystemType.PowerCircuit, point, phasesNumber);
            switch (phasesNumber)
            {
                case PhasesNumber.One:
                    // Single phase keeps the whole load on ElementApparentLoad rather than on the
                    // ThreePhases slots.
                    element.PowerElectrical.ElementApparentLoad = apparentLoad;
                    break;
                case PhasesNumber.Two:
                    // For example, 900 on two phases gives 450 on loads 1 and 2, and load 3 is not
                    // assigned.
                    element.PowerElectrical.ThreePhases.ElementApparentLoad1 = (apparentLoad / 2);
                    element.PowerElectrical.ThreePhases.ElementApparentLoad2 = (apparentLoad / 2);
                    break;
                case PhasesNumber.Three:
                    // For example, 900 on three phases gives 300 on each of loads 1, 2 and 3.
                    element.PowerElectrical.ThreePhases.ElementApparentLoad1 = (apparentLoad / 3);
                    element.PowerElectrical.ThreePhases.ElementApparentLoad2 = (apparentLoad / 3);
                    element.PowerElectrical.ThreePhases.ElementApparentLoad3 = (apparentLoad / 3);
                    break;
            }
            // Runs after the switch, so the power factor is set for every phase count, including a
            // value that matched no case and got no load.
            element.PowerElectrical.ElementPowerFactor = powerFactor;
            return element;
        }

        public static IElectricalCircuit CreateElectricalCircuit(SytaDorElectricalSystemType sytaDorElectricalSystemType, int id)
        {
            // Single-phase ordinary circuit for any system type, with no voltage assigned.
            return new ElectricalCircuit(sytaDorElectricalSystemType, id, phasesNumber: PhasesNumber.One, circuitType: CircuitType.Circuit);
        }
        /// <summary>
        /// The 1ph, 2ph and 3ph helpers differ only in the phase count they pass and always use
        /// CircuitType.Circuit.
        /// </summary>
        public static IElectricalCircuit Create1phPowerCircuit(int id, double voltage)
        {
            return CreatePowerElectricalCircuit(id, PhasesNumber.One, voltage, CircuitType.Circuit);
        }
        public static IElectricalCircuit Create2phPowerCircuit(int id, double voltage)
        {
            return CreatePowerElectricalCircuit(id, PhasesNumber.Two, voltage, CircuitType.Circuit);
        }
        public static IElectricalCircuit Create3phPowerCircuit(int id, double voltage)
        {
            return CreatePowerElectricalCircuit(id, PhasesNumber.Three, voltage, CircuitType.Circuit);
        }
        /// <summary>
        /// Spare and Space circuits are built exactly like power circuits and differ only in
        /// CircuitType.
        /// </summary>
        public static IElectricalCircuit CreateSpareElectricalCircuit(int id, PhasesNumber phasesNumber, double voltage)
        {
            return CreatePowerElectricalCircuit(id, phasesNumber, voltage, CircuitType.Spare);
        }
        public static IElectricalCircuit CreateSpaceElectricalCircuit(int id, PhasesNumber phasesNumber, double voltage)
        {
            return CreatePowerElectricalCircuit(id, phasesNumber, voltage, CircuitType.Space);
        }
        /// <summary>
        /// Shared path for every power circuit: system type PowerCircuit plus the given voltage.
        /// </summary>
        public static IElectricalCircuit CreatePowerElectricalCircuit(int id, PhasesNumber phasesNumber, double voltage, CircuitType circuitType = CircuitType.Circuit)
        {
            ElectricalCircuit circuit = new ElectricalCircuit(SytaDorElectricalSystemType.PowerCircuit, id, phasesNumber, circuitType);
            circuit.PowerElectrical.Voltage = voltage;
            return circuit;
        }

        /// <summary>
        /// Returns the concrete connector type rather than an interface.
        /// </summary>
        public static ElectricalConnector CreateElectricalConnector()
        { 
            return new ElectricalConnector();
        
        }
        public static ElectricalPowerConnector CreateElectricalPowerConnector()
        {
            return new ElectricalPowerConnector();

        }

        /// <summary>
        /// Always single-phase, like CreateElectricalElement, with no voltage set.
        /// </summary>
        public static IElectricalPanel CreateElectricalPanel(int id, string name, IPoint point, SytaDorBuiltInCategory sytaDorBuiltInCategory = SytaDorBuiltInCategory.UndefinedCategory, SytaDorElectricalSystemType sytaDorElectricalSystemType = SytaDorElectricalSystemType.UndefinedSystemType)
        {
            return new ElectricalPanel(id, name, sytaDorBuiltInCategory, sytaDorElectricalSystemType, point, PhasesNumber.One);
        }
        /// <summary>
        /// The 1ph, 2ph and 3ph panel helpers pass a fixed phase count; an omitted voltage is 0.
        /// </summary>
        public static IElectricalPanel Create1phPowerPanel(int id, string name, IPoint point, double voltage = default)
        {
            return CreatePowerElectricalPanel(id, name, point, PhasesNumber.One, voltage);
        }
        public static IElectricalPanel Create2phPowerPanel(int id, string name, IPoint point, double voltage = default)
        {
            return CreatePowerElectricalPanel(id, name, point, PhasesNumber.Two, voltage);
        }
        public static IElectricalPanel Create3phPowerPanel(int id, string name, IPoint point, double voltage = default)
        {
            return CreatePowerElectricalPanel(id, name, point, PhasesNumber.Three, voltage);
        }
        public static IElectricalPanel CreatePowerElectricalPanel(int id, string name, IPoint point, PhasesNumber phasesNumber, double voltage = default)
        {
            // Only a three-phase panel gets ElectricalEquipment3Phases; one- and two-phase panels
            // both get ElectricalEquipment.
            SytaDorBuiltInCategory builtInCategory = phasesNumber == PhasesNumber.Three ? 
                SytaDorBuiltInCategory.ElectricalEquipment3Phases : 
                SytaDorBuiltInCategory.ElectricalEquipment;
            ElectricalPanel panel = new ElectricalPanel(id, name, builtInCategory, SytaDorElectricalSystemType.PowerCircuit, point, phasesNumber);
            panel.PowerElectrical.Voltage = voltage;
            return panel;
        }
        public static IElectricalPanel CreateElectricalTransformer(int id, string name, IPoint point, double primaryVoltage, double secondaryVoltage)
        {
            // Uses the constructor overload that takes an ElectricalType and always builds a
            // three-phase panel. Voltages go into the transformer data instead of
            // PowerElectrical.Voltage.
            ElectricalPanel panel = new ElectricalPanel(id, name, ElectricalType.ElectricalTransformer, SytaDorBuiltInCategory.Transformer, SytaDorElectricalSystemType.PowerCircuit, point, PhasesNumber.Three);
            panel.PowerElectricalPanel.ElectricalTransformer.PrimaryVoltage = primaryVoltage;
            panel.PowerElectricalPanel.ElectricalTransformer.SecondaryVoltage = secondaryVoltage;
            return panel;
        }
        public static IElectricalPanel CreateSectionElectricalPanel(int id, string name, IPoint point, double voltage = default)
        {
            // Section panel: ElectricalEquipment category, always one phase, with its voltage set
            // on PowerElectrical like the other power panels.
            ElectricalPanel panel = new ElectricalPanel(id, name, ElectricalType.ElectricalSectionPanel, SytaDorBuiltInCategory.ElectricalEquipment, SytaDorElectricalSystemType.PowerCircuit, point, PhasesNumber.One);
            panel.PowerElectrical.Voltage = voltage;
            return panel;
        }

        public static ILoadClassification CreateLoadClassification(int id, string name, IDemandFactor sytaDorDemandFactor)
        {
            return new SytaDorLoadClassification(id, name, sytaDorDemandFactor);
        }
        /// <summary>
        /// Builds a new classification from an existing one, which is passed to the constructor as
        /// a template.
        /// </summary>
        public static ILoadClassification CreateLoadClassification(SytaDorLoadClassification sytaDorLoadClassificationTemplate)
        {
            return new SytaDorLoadClassification(sytaDorLoadClassificationTemplate);
        }
    }
}
