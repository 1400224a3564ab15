// Stand-in for Revit's API: the ForgeTypeId values the add-in names.
namespace Autodesk.Revit.DB
{
    public static class SpecTypeId
    {
        /// <summary>
        /// Each id is this prefix plus the name with no version suffix, so TypeId strings differ
        /// from Revit's, which end in a version.
        /// </summary>
        private static ForgeTypeId Id(string name) => new ForgeTypeId("autodesk.spec.aec:" + name);

        public static ForgeTypeId Acceleration => Id("acceleration");
        public static ForgeTypeId AirFlow => Id("airFlow");
        public static ForgeTypeId AirFlowDensity => Id("airFlowDensity");
        public static ForgeTypeId AirFlowDividedByCoolingLoad => Id("airFlowDividedByCoolingLoad");
        public static ForgeTypeId AirFlowDividedByVolume => Id("airFlowDividedByVolume");
        public static ForgeTypeId Angle => Id("angle");
        public static ForgeTypeId ApparentPower => Id("apparentPower");
        public static ForgeTypeId Area => Id("area");
        public static ForgeTypeId AreaDividedByCoolingLoad => Id("areaDividedByCoolingLoad");
        public static ForgeTypeId AreaDividedByHeatingLoad => Id("areaDividedByHeatingLoad");
        public static ForgeTypeId AreaForce => Id("areaForce");
        public static ForgeTypeId AreaForceScale => Id("areaForceScale");
        public static ForgeTypeId BarDiameter => Id("barDiameter");
        public static ForgeTypeId CableTraySize => Id("cableTraySize");
        public static ForgeTypeId ColorTemperature => Id("colorTemperature");
        public static ForgeTypeId ConduitSize => Id("conduitSize");
        public static ForgeTypeId CoolingLoad => Id("coolingLoad");
        public static ForgeTypeId CoolingLoadDividedByArea => Id("coolingLoadDividedByArea");
        public static ForgeTypeId CoolingLoadDividedByVolume => Id("coolingLoadDividedByVolume");
        public static ForgeTypeId CrackWidth => Id("crackWidth");
        public static ForgeTypeId CrossSection => Id("crossSection");
        public static ForgeTypeId Currency => Id("currency");
        public static ForgeTypeId Current => Id("current");
        public static ForgeTypeId DemandFactor => Id("demandFactor");
        public static ForgeTypeId Displacement => Id("displacement");
        public static ForgeTypeId DuctInsulationThickness => Id("ductInsulationThickness");
        public static ForgeTypeId DuctLiningThickness => Id("ductLiningThickness");
        public static ForgeTypeId DuctSize => Id("ductSize");
        public static ForgeTypeId Efficacy => Id("efficacy");
        public static ForgeTypeId ElectricalFrequency => Id("electricalFrequency");
        public static ForgeTypeId ElectricalPotential => Id("electricalPotential");
        public static ForgeTypeId ElectricalPower => Id("electricalPower");
        public static ForgeTypeId ElectricalPowerDensity => Id("electricalPowerDensity");
        public static ForgeTypeId ElectricalResistivity => Id("electricalResistivity");
        public static ForgeTypeId ElectricalTemperature => Id("electricalTemperature");
        public static ForgeTypeId Energy => Id("energy");
        public static ForgeTypeId Factor => Id("factor");
        public static ForgeTypeId Flow => Id("flow");
        public static ForgeTypeId Force => Id("force");
        public static ForgeTypeId HeatGain => Id("heatGain");
        public static ForgeTypeId HeatTransferCoefficient => Id("heatTransferCoefficient");
        public static ForgeTypeId HeatingLoad => Id("heatingLoad");
        public static ForgeTypeId HeatingLoadDividedByArea => Id("heatingLoadDividedByArea");
        public static ForgeTypeId HeatingLoadDividedByVolume => Id("heatingLoadDividedByVolume");
        public static ForgeTypeId HvacDensity => Id("hvacDensity");
        public static ForgeTypeId HvacEnergy => Id("hvacEnergy");
        public static ForgeTypeId HvacFriction => Id("hvacFriction");
        public static ForgeTypeId HvacPower => Id("hvacPower");
        public static ForgeTypeId HvacPowerDensity => Id("hvacPowerDensity");
        public static ForgeTypeId HvacPressure => Id("hvacPressure");
        public static ForgeTypeId HvacRoughness => Id("hvacRoughness");
        public static ForgeTypeId HvacSlope => Id("hvacSlope");
        public static ForgeTypeId HvacTemperature => Id("hvacTemperature");
        public static ForgeTypeId HvacVelocity => Id("hvacVelocity");
        public static ForgeTypeId HvacViscosity => Id("hvacViscosity");
        public static ForgeTypeId Illuminance => Id("illuminance");
        public static ForgeTypeId Length => Id("length");
        public static ForgeTypeId LinearForce => Id("linearForce");
        public static ForgeTypeId LinearForceScale => Id("linearForceScale");
        public static ForgeTypeId LinearMoment => Id("linearMoment");
        public static ForgeTypeId Luminance => Id("luminance");
        public static ForgeTypeId LuminousFlux => Id("luminousFlux");
        public static ForgeTypeId LuminousIntensity => Id("luminousIntensity");
        public static ForgeTypeId Mass => Id("mass");
        public static ForgeTypeId MassDensity => Id("massDensity");
        public static ForgeTypeId MassPerUnitArea => Id("massPerUnitArea");
        public static ForgeTypeId MassPerUnitLength => Id("massPerUnitLength");
        public static ForgeTypeId Moment => Id("moment");
        public static ForgeTypeId MomentOfInertia => Id("momentOfInertia");
        public static ForgeTypeId Number => Id("number");
        public static ForgeTypeId Period => Id("period");
        public static ForgeTypeId Permeability => Id("permeability");
        public static ForgeTypeId PipeDimension => Id("pipeDimension");
        public static ForgeTypeId PipeInsulationThickness => Id("pipeInsulationThickness");
        public static ForgeTypeId PipeMassPerUnitLength => Id("pipeMassPerUnitLength");
        public static ForgeTypeId PipeSize => Id("pipeSize");
        public static ForgeTypeId PipingDensity => Id("pipingDensity");
        public static ForgeTypeId PipingFriction => Id("pipingFriction");
        public static ForgeTypeId PipingMass => Id("pipingMass");
        public static ForgeTypeId PipingPressure => Id("pipingPressure");
        public static ForgeTypeId PipingRoughness => Id("pipingRoughness");
        public static ForgeTypeId PipingSlope => Id("pipingSlope");
        public static ForgeTypeId PipingTemperature => Id("pipingTemperature");
        public static ForgeTypeId PipingVelocity => Id("pipingVelocity");
        public static ForgeTypeId PipingViscosity => Id("pipingViscosity");
        public static ForgeTypeId PipingVolume => Id("pipingVolume");
        public static ForgeTypeId Pulsation => Id("pulsation");
        public static ForgeTypeId ReinforcementArea => Id("reinforcementArea");
        public static ForgeTypeId ReinforcementAreaPerUnitLength => Id("reinforcementAreaPerUnitLength");
        public static ForgeTypeId ReinforcementCover => Id("reinforcementCover");
        public static ForgeTypeId ReinforcementLength => Id("reinforcementLength");
        public static ForgeTypeId ReinforcementSpacing => Id("reinforcementSpacing");
        public static ForgeTypeId ReinforcementVolume => Id("reinforcementVolume");
        public static ForgeTypeId Rotation => Id("rotation");
        public static ForgeTypeId SectionArea => Id("sectionArea");
        public static ForgeTypeId SectionDimension => Id("sectionDimension");
        public static ForgeTypeId SectionModulus => Id("sectionModulus");
        public static ForgeTypeId SectionProperty => Id("sectionProperty");
        public static ForgeTypeId Slope => Id("slope");
        public static ForgeTypeId SpecificHeat => Id("specificHeat");
        public static ForgeTypeId SpecificHeatOfVaporization => Id("specificHeatOfVaporization");
        public static ForgeTypeId Stress => Id("stress");
        public static ForgeTypeId StructuralFrequency => Id("structuralFrequency");
        public static ForgeTypeId StructuralVelocity => Id("structuralVelocity");
        public static ForgeTypeId SurfaceAreaPerUnitLength => Id("surfaceAreaPerUnitLength");
        public static ForgeTypeId ThermalConductivity => Id("thermalConductivity");
        public static ForgeTypeId ThermalExpansionCoefficient => Id("thermalExpansionCoefficient");
        public static ForgeTypeId ThermalMass => Id("thermalMass");
        public static ForgeTypeId ThermalResistance => Id("thermalResistance");
        public static ForgeTypeId UnitWeight => Id("unitWeight");
        public static ForgeTypeId Volume => Id("volume");
        public static ForgeTypeId WarpingConstant => Id("warpingConstant");
        public static ForgeTypeId Wattage => Id("wattage");
        public static ForgeTypeId Weight => Id("weight");
        public static ForgeTypeId WeightPerUnitLength => Id("weightPerUnitLength");
        public static ForgeTypeId WireDiameter => Id("wireDiameter");

        /// <summary>
        /// In Revit the yes/no, integer and text specs are not under this aec prefix, so those ids
        /// differ from Revit's by more than the version.
        /// </summary>
        public static class Boolean
        {
            public static ForgeTypeId YesNo => Id("boolean.yesNo");
        }

        public static class Int
        {
            public static ForgeTypeId Integer => Id("int.integer");
            public static ForgeTypeId NumberOfPoles => Id("int.numberOfPoles");
        }

        public static class Reference
        {
            public static ForgeTypeId Image => Id("reference.image");
            public static ForgeTypeId LoadClassification => Id("reference.loadClassification");
            public static ForgeTypeId Material => Id("reference.material");
        }

        public static class String
        {
            public static ForgeTypeId MultilineText => Id("string.multilineText");
            public static ForgeTypeId Text => Id("string.text");
            public static ForgeTypeId Url => Id("string.url");
        }
    }
}
