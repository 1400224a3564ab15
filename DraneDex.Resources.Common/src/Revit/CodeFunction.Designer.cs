namespace DraneDex.Resources.Common.Revit {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class CodeFunction {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CodeFunction() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DraneDex.Resources.Common.Revit.CodeFunction", typeof(CodeFunction).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AdditionalDevice {
            get {
                return ResourceManager.GetString("AdditionalDevice", resourceCulture);
            }
        }
        
        public static string SYTADOR_PanelCasing {
            get {
                return ResourceManager.GetString("SYTADOR_PanelCasing", resourceCulture);
            }
        }
        
        public static string SYTADOR_PowerPanel {
            get {
                return ResourceManager.GetString("SYTADOR_PowerPanel", resourceCulture);
            }
        }
        
        public static string Cable {
            get {
                return ResourceManager.GetString("Cable", resourceCulture);
            }
        }
        
        public static string CableCoaxial {
            get {
                return ResourceManager.GetString("CableCoaxial", resourceCulture);
            }
        }
        
        public static string CablePower {
            get {
                return ResourceManager.GetString("CablePower", resourceCulture);
            }
        }
        
        public static string CableTwistedPair {
            get {
                return ResourceManager.GetString("CableTwistedPair", resourceCulture);
            }
        }
        
        public static string CircuitBracker {
            get {
                return ResourceManager.GetString("CircuitBracker", resourceCulture);
            }
        }
        
        public static string CircuitBrackerWithTripUnit {
            get {
                return ResourceManager.GetString("CircuitBrackerWithTripUnit", resourceCulture);
            }
        }
        
        public static string DeviceInstance {
            get {
                return ResourceManager.GetString("DeviceInstance", resourceCulture);
            }
        }
        
        public static string DeviceInstancesSet {
            get {
                return ResourceManager.GetString("DeviceInstancesSet", resourceCulture);
            }
        }
        
        public static string EnergyMeter {
            get {
                return ResourceManager.GetString("EnergyMeter", resourceCulture);
            }
        }
        
        public static string FlushBlankingCover {
            get {
                return ResourceManager.GetString("FlushBlankingCover", resourceCulture);
            }
        }
        
        public static string FlushBox {
            get {
                return ResourceManager.GetString("FlushBox", resourceCulture);
            }
        }
        
        public static string FlushDimmer {
            get {
                return ResourceManager.GetString("FlushDimmer", resourceCulture);
            }
        }
        
        public static string FlushFrame {
            get {
                return ResourceManager.GetString("FlushFrame", resourceCulture);
            }
        }
        
        public static string FlushFrame2Row {
            get {
                return ResourceManager.GetString("FlushFrame2Row", resourceCulture);
            }
        }
        
        public static string FlushFrameModule {
            get {
                return ResourceManager.GetString("FlushFrameModule", resourceCulture);
            }
        }
        
        public static string FlushFrameUnion {
            get {
                return ResourceManager.GetString("FlushFrameUnion", resourceCulture);
            }
        }
        
        public static string FlushFrameVertical {
            get {
                return ResourceManager.GetString("FlushFrameVertical", resourceCulture);
            }
        }
        
        public static string FlushKnxB2 {
            get {
                return ResourceManager.GetString("FlushKnxB2", resourceCulture);
            }
        }
        
        public static string FlushKnxB4 {
            get {
                return ResourceManager.GetString("FlushKnxB4", resourceCulture);
            }
        }
        
        public static string FlushKnxB6 {
            get {
                return ResourceManager.GetString("FlushKnxB6", resourceCulture);
            }
        }
        
        public static string FlushKnxB8 {
            get {
                return ResourceManager.GetString("FlushKnxB8", resourceCulture);
            }
        }
        
        public static string FlushKnxBt2 {
            get {
                return ResourceManager.GetString("FlushKnxBt2", resourceCulture);
            }
        }
        
        public static string FlushKnxBt4 {
            get {
                return ResourceManager.GetString("FlushKnxBt4", resourceCulture);
            }
        }
        
        public static string FlushKnxPir {
            get {
                return ResourceManager.GetString("FlushKnxPir", resourceCulture);
            }
        }
        
        public static string FlushRj45x1 {
            get {
                return ResourceManager.GetString("FlushRj45x1", resourceCulture);
            }
        }
        
        public static string FlushRj45x2 {
            get {
                return ResourceManager.GetString("FlushRj45x2", resourceCulture);
            }
        }
        
        public static string FlushSocket {
            get {
                return ResourceManager.GetString("FlushSocket", resourceCulture);
            }
        }
        
        public static string FlushSocketHingedLid {
            get {
                return ResourceManager.GetString("FlushSocketHingedLid", resourceCulture);
            }
        }
        
        public static string FlushSwitch1 {
            get {
                return ResourceManager.GetString("FlushSwitch1", resourceCulture);
            }
        }
        
        public static string FlushSwitch2 {
            get {
                return ResourceManager.GetString("FlushSwitch2", resourceCulture);
            }
        }
        
        public static string FlushSwitch3 {
            get {
                return ResourceManager.GetString("FlushSwitch3", resourceCulture);
            }
        }
        
        public static string FlushTv {
            get {
                return ResourceManager.GetString("FlushTv", resourceCulture);
            }
        }
        
        public static string LoadClassifications {
            get {
                return ResourceManager.GetString("LoadClassifications", resourceCulture);
            }
        }
        
        public static string MiniatureCircuitBracker {
            get {
                return ResourceManager.GetString("MiniatureCircuitBracker", resourceCulture);
            }
        }
        
        public static string MiniatureCircuitBrackerAccessory {
            get {
                return ResourceManager.GetString("MiniatureCircuitBrackerAccessory", resourceCulture);
            }
        }
        
        public static string MiniatureCircuitBrackerAccessorySmartlink {
            get {
                return ResourceManager.GetString("MiniatureCircuitBrackerAccessorySmartlink", resourceCulture);
            }
        }
        
        public static string MiniatureCircuitBrackerResidualCurrent {
            get {
                return ResourceManager.GetString("MiniatureCircuitBrackerResidualCurrent", resourceCulture);
            }
        }
        
        public static string ModbusSource {
            get {
                return ResourceManager.GetString("ModbusSource", resourceCulture);
            }
        }
        
        public static string MountingFlush22 {
            get {
                return ResourceManager.GetString("MountingFlush22", resourceCulture);
            }
        }
        
        public static string MountingFlush45 {
            get {
                return ResourceManager.GetString("MountingFlush45", resourceCulture);
            }
        }
        
        public static string MountingFlush55 {
            get {
                return ResourceManager.GetString("MountingFlush55", resourceCulture);
            }
        }
        
        public static string MountingPlate {
            get {
                return ResourceManager.GetString("MountingPlate", resourceCulture);
            }
        }
        
        public static string MountingRack {
            get {
                return ResourceManager.GetString("MountingRack", resourceCulture);
            }
        }
        
        public static string MountingRail {
            get {
                return ResourceManager.GetString("MountingRail", resourceCulture);
            }
        }
        
        public static string Panel {
            get {
                return ResourceManager.GetString("Panel", resourceCulture);
            }
        }
        
        public static string RackActiveEquipment {
            get {
                return ResourceManager.GetString("RackActiveEquipment", resourceCulture);
            }
        }
        
        public static string RackOrganizer {
            get {
                return ResourceManager.GetString("RackOrganizer", resourceCulture);
            }
        }
        
        public static string RackPatchPanel {
            get {
                return ResourceManager.GetString("RackPatchPanel", resourceCulture);
            }
        }
        
        public static string RackPatchPanelOptical {
            get {
                return ResourceManager.GetString("RackPatchPanelOptical", resourceCulture);
            }
        }
        
        public static string ReportPanelScheduleData {
            get {
                return ResourceManager.GetString("ReportPanelScheduleData", resourceCulture);
            }
        }
        
        public static string ReportPanelScheduleHeader {
            get {
                return ResourceManager.GetString("ReportPanelScheduleHeader", resourceCulture);
            }
        }
        
        public static string ReportSchedule {
            get {
                return ResourceManager.GetString("ReportSchedule", resourceCulture);
            }
        }
        
        public static string ReportScheduleData {
            get {
                return ResourceManager.GetString("ReportScheduleData", resourceCulture);
            }
        }
        
        public static string ReportScheduleGroupHeader {
            get {
                return ResourceManager.GetString("ReportScheduleGroupHeader", resourceCulture);
            }
        }
        
        public static string ReportScheduleHeader {
            get {
                return ResourceManager.GetString("ReportScheduleHeader", resourceCulture);
            }
        }
        
        public static string Smartlink {
            get {
                return ResourceManager.GetString("Smartlink", resourceCulture);
            }
        }
        
        public static string SmartlinkAccessoryTag {
            get {
                return ResourceManager.GetString("SmartlinkAccessoryTag", resourceCulture);
            }
        }
        
        public static string SmartlinkIP {
            get {
                return ResourceManager.GetString("SmartlinkIP", resourceCulture);
            }
        }
        
        public static string SmartlinkMB {
            get {
                return ResourceManager.GetString("SmartlinkMB", resourceCulture);
            }
        }
        
        public static string SwitchDisconnector {
            get {
                return ResourceManager.GetString("SwitchDisconnector", resourceCulture);
            }
        }
        
        public static string TracePathVisibility {
            get {
                return ResourceManager.GetString("TracePathVisibility", resourceCulture);
            }
        }
        
        public static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }
    }
}
