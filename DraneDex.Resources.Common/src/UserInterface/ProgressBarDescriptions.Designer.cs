namespace DraneDex.Resources.Common.UserInterface {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ProgressBarDescriptions {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ProgressBarDescriptions() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DraneDex.Resources.Common.UserInterface.ProgressBarDescriptions", typeof(ProgressBarDescriptions).Assembly);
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
        
        public static string AllElectricalLoadsCalculation {
            get {
                return ResourceManager.GetString("AllElectricalLoadsCalculation", resourceCulture);
            }
        }
        
        public static string CableLengthCalculation {
            get {
                return ResourceManager.GetString("CableLengthCalculation", resourceCulture);
            }
        }
        
        public static string CableSelection {
            get {
                return ResourceManager.GetString("CableSelection", resourceCulture);
            }
        }
        
        public static string CalculationCircuitParameters {
            get {
                return ResourceManager.GetString("CalculationCircuitParameters", resourceCulture);
            }
        }
        
        public static string CircuitBreakerSelection {
            get {
                return ResourceManager.GetString("CircuitBreakerSelection", resourceCulture);
            }
        }
        
        public static string ClearingCableTraceParameters {
            get {
                return ResourceManager.GetString("ClearingCableTraceParameters", resourceCulture);
            }
        }
        
        public static string CorrectingEquipmentSelection {
            get {
                return ResourceManager.GetString("CorrectingEquipmentSelection", resourceCulture);
            }
        }
        
        public static string CorrectionItems {
            get {
                return ResourceManager.GetString("CorrectionItems", resourceCulture);
            }
        }
        
        public static string CreatingDemandFactors {
            get {
                return ResourceManager.GetString("CreatingDemandFactors", resourceCulture);
            }
        }
        
        public static string CreatingElectricalCircuits {
            get {
                return ResourceManager.GetString("CreatingElectricalCircuits", resourceCulture);
            }
        }
        
        public static string CreatingElectricalPanels {
            get {
                return ResourceManager.GetString("CreatingElectricalPanels", resourceCulture);
            }
        }
        
        public static string CreatingItems {
            get {
                return ResourceManager.GetString("CreatingItems", resourceCulture);
            }
        }
        
        public static string CreatingLoadClassifications {
            get {
                return ResourceManager.GetString("CreatingLoadClassifications", resourceCulture);
            }
        }
        
        public static string CreatingTraceNetworks {
            get {
                return ResourceManager.GetString("CreatingTraceNetworks", resourceCulture);
            }
        }
        
        public static string ElectricalCalculation {
            get {
                return ResourceManager.GetString("ElectricalCalculation", resourceCulture);
            }
        }
        
        public static string ElectricalDataConversion {
            get {
                return ResourceManager.GetString("ElectricalDataConversion", resourceCulture);
            }
        }
        
        public static string LoadBalancing {
            get {
                return ResourceManager.GetString("LoadBalancing", resourceCulture);
            }
        }
        
        public static string LoadClassificationConversion {
            get {
                return ResourceManager.GetString("LoadClassificationConversion", resourceCulture);
            }
        }
        
        public static string LoadingReportsDefinitions {
            get {
                return ResourceManager.GetString("LoadingReportsDefinitions", resourceCulture);
            }
        }
        
        public static string LoadingSettings {
            get {
                return ResourceManager.GetString("LoadingSettings", resourceCulture);
            }
        }
        
        public static string PlacingDevicesInModel {
            get {
                return ResourceManager.GetString("PlacingDevicesInModel", resourceCulture);
            }
        }
        
        public static string RouteCalculation {
            get {
                return ResourceManager.GetString("RouteCalculation", resourceCulture);
            }
        }
        
        public static string SelectionDevicesForCircuit {
            get {
                return ResourceManager.GetString("SelectionDevicesForCircuit", resourceCulture);
            }
        }
        
        public static string SelectionDevicesForCircuitOfPanel {
            get {
                return ResourceManager.GetString("SelectionDevicesForCircuitOfPanel", resourceCulture);
            }
        }
        
        public static string SelectionDevicesForCircuits {
            get {
                return ResourceManager.GetString("SelectionDevicesForCircuits", resourceCulture);
            }
        }
        
        public static string SelectionDevicesForPanel {
            get {
                return ResourceManager.GetString("SelectionDevicesForPanel", resourceCulture);
            }
        }
        
        public static string SettingInitialTraceData {
            get {
                return ResourceManager.GetString("SettingInitialTraceData", resourceCulture);
            }
        }
        
        public static string Sizing {
            get {
                return ResourceManager.GetString("Sizing", resourceCulture);
            }
        }
        
        public static string TitleCableRouteCalculation {
            get {
                return ResourceManager.GetString("TitleCableRouteCalculation", resourceCulture);
            }
        }
        
        public static string TitleCreatingReports {
            get {
                return ResourceManager.GetString("TitleCreatingReports", resourceCulture);
            }
        }
        
        public static string TitleDeletingReports {
            get {
                return ResourceManager.GetString("TitleDeletingReports", resourceCulture);
            }
        }
        
        public static string TitleElectricalManagerStarting {
            get {
                return ResourceManager.GetString("TitleElectricalManagerStarting", resourceCulture);
            }
        }
        
        public static string TitleEquipmentSelection {
            get {
                return ResourceManager.GetString("TitleEquipmentSelection", resourceCulture);
            }
        }
        
        public static string TitleUpdatingReports {
            get {
                return ResourceManager.GetString("TitleUpdatingReports", resourceCulture);
            }
        }
        
        public static string UpdatingRevitParameters {
            get {
                return ResourceManager.GetString("UpdatingRevitParameters", resourceCulture);
            }
        }
    }
}
