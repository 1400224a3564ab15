namespace DraneDex.Resources.Common.UserInterface {
    using System;
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически с помощью StronglyTypedResourceBuilder
    // из класса ManifestBuilder посредством такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Dictionary {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Dictionary() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DraneDex.Resources.Common.UserInterface.Dictionary", typeof(Dictionary).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string _1phCircuit {
            get {
                return ResourceManager.GetString("_1phCircuit", resourceCulture);
            }
        }
        
        public static string _2phCircuit {
            get {
                return ResourceManager.GetString("_2phCircuit", resourceCulture);
            }
        }
        
        public static string _3phCircuit {
            get {
                return ResourceManager.GetString("_3phCircuit", resourceCulture);
            }
        }
        
        public static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        public static string AboutProgram {
            get {
                return ResourceManager.GetString("AboutProgram", resourceCulture);
            }
        }
        
        public static string Activate {
            get {
                return ResourceManager.GetString("Activate", resourceCulture);
            }
        }
        
        public static string ActivationCode {
            get {
                return ResourceManager.GetString("ActivationCode", resourceCulture);
            }
        }
        
        public static string ApparentLoad {
            get {
                return ResourceManager.GetString("ApparentLoad", resourceCulture);
            }
        }
        
        public static string ApparentLoadL1 {
            get {
                return ResourceManager.GetString("ApparentLoadL1", resourceCulture);
            }
        }
        
        public static string ApparentLoadL2 {
            get {
                return ResourceManager.GetString("ApparentLoadL2", resourceCulture);
            }
        }
        
        public static string ApparentLoadL3 {
            get {
                return ResourceManager.GetString("ApparentLoadL3", resourceCulture);
            }
        }
        
        public static string Application {
            get {
                return ResourceManager.GetString("Application", resourceCulture);
            }
        }
        
        public static string asymmetry {
            get {
                return ResourceManager.GetString("asymmetry", resourceCulture);
            }
        }
        
        public static string Back {
            get {
                return ResourceManager.GetString("Back", resourceCulture);
            }
        }
        
        public static string BackToPanel {
            get {
                return ResourceManager.GetString("BackToPanel", resourceCulture);
            }
        }
        
        public static string BalancedLoad {
            get {
                return ResourceManager.GetString("BalancedLoad", resourceCulture);
            }
        }
        
        public static string BreakNeutral {
            get {
                return ResourceManager.GetString("BreakNeutral", resourceCulture);
            }
        }
        
        public static string Browse {
            get {
                return ResourceManager.GetString("Browse", resourceCulture);
            }
        }
        
        public static string Cable {
            get {
                return ResourceManager.GetString("Cable", resourceCulture);
            }
        }
        
        public static string CableLength {
            get {
                return ResourceManager.GetString("CableLength", resourceCulture);
            }
        }
        
        public static string CableMinSection {
            get {
                return ResourceManager.GetString("CableMinSection", resourceCulture);
            }
        }
        
        public static string CableReserve {
            get {
                return ResourceManager.GetString("CableReserve", resourceCulture);
            }
        }
        
        public static string CalculationMethod {
            get {
                return ResourceManager.GetString("CalculationMethod", resourceCulture);
            }
        }
        
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        public static string CheckUpdate {
            get {
                return ResourceManager.GetString("CheckUpdate", resourceCulture);
            }
        }
        
        public static string CircuitBreaker {
            get {
                return ResourceManager.GetString("CircuitBreaker", resourceCulture);
            }
        }
        
        public static string CircuitBreakerDeviation {
            get {
                return ResourceManager.GetString("CircuitBreakerDeviation", resourceCulture);
            }
        }
        
        public static string CircuitBreakerSourcePanel {
            get {
                return ResourceManager.GetString("CircuitBreakerSourcePanel", resourceCulture);
            }
        }
        
        public static string CircuitDesignation {
            get {
                return ResourceManager.GetString("CircuitDesignation", resourceCulture);
            }
        }
        
        public static string CircuitNumber {
            get {
                return ResourceManager.GetString("CircuitNumber", resourceCulture);
            }
        }
        
        public static string Comments {
            get {
                return ResourceManager.GetString("Comments", resourceCulture);
            }
        }
        
        public static string ConvertRoomsToSpaces {
            get {
                return ResourceManager.GetString("ConvertRoomsToSpaces", resourceCulture);
            }
        }
        
        public static string ConvertSpacesToRooms {
            get {
                return ResourceManager.GetString("ConvertSpacesToRooms", resourceCulture);
            }
        }
        
        public static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        public static string CopyReportSettings {
            get {
                return ResourceManager.GetString("CopyReportSettings", resourceCulture);
            }
        }
        
        public static string CopyRoomsFromLink {
            get {
                return ResourceManager.GetString("CopyRoomsFromLink", resourceCulture);
            }
        }
        
        public static string CopySpacesFromLink {
            get {
                return ResourceManager.GetString("CopySpacesFromLink", resourceCulture);
            }
        }
        
        public static string Create {
            get {
                return ResourceManager.GetString("Create", resourceCulture);
            }
        }
        
        public static string CreateDefaultScheduleCables {
            get {
                return ResourceManager.GetString("CreateDefaultScheduleCables", resourceCulture);
            }
        }
        
        public static string CreateDefaultScheduleSpecification {
            get {
                return ResourceManager.GetString("CreateDefaultScheduleSpecification", resourceCulture);
            }
        }
        
        public static string CreatePanelsScheduleSpecification {
            get {
                return ResourceManager.GetString("CreatePanelsScheduleSpecification", resourceCulture);
            }
        }
        
        public static string Current {
            get {
                return ResourceManager.GetString("Current", resourceCulture);
            }
        }
        
        public static string CurrentCablePermissible {
            get {
                return ResourceManager.GetString("CurrentCablePermissible", resourceCulture);
            }
        }
        
        public static string CurrentEstimate {
            get {
                return ResourceManager.GetString("CurrentEstimate", resourceCulture);
            }
        }
        
        public static string CurrentLeakage {
            get {
                return ResourceManager.GetString("CurrentLeakage", resourceCulture);
            }
        }
        
        public static string CurrentMax {
            get {
                return ResourceManager.GetString("CurrentMax", resourceCulture);
            }
        }
        
        public static string CurrentShort {
            get {
                return ResourceManager.GetString("CurrentShort", resourceCulture);
            }
        }
        
        public static string CurrentShort1 {
            get {
                return ResourceManager.GetString("CurrentShort1", resourceCulture);
            }
        }
        
        public static string CurrentShort3 {
            get {
                return ResourceManager.GetString("CurrentShort3", resourceCulture);
            }
        }
        
        public static string CurrentShort3Shock {
            get {
                return ResourceManager.GetString("CurrentShort3Shock", resourceCulture);
            }
        }
        
        public static string Curve {
            get {
                return ResourceManager.GetString("Curve", resourceCulture);
            }
        }
        
        public static string DateCreatingEdit {
            get {
                return ResourceManager.GetString("DateCreatingEdit", resourceCulture);
            }
        }
        
        public static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        public static string DeleteEquipment {
            get {
                return ResourceManager.GetString("DeleteEquipment", resourceCulture);
            }
        }
        
        public static string DeleteOldReportSheets {
            get {
                return ResourceManager.GetString("DeleteOldReportSheets", resourceCulture);
            }
        }
        
        public static string DeleteReports {
            get {
                return ResourceManager.GetString("DeleteReports", resourceCulture);
            }
        }
        
        public static string DeleteRooms {
            get {
                return ResourceManager.GetString("DeleteRooms", resourceCulture);
            }
        }
        
        public static string DeleteSheets {
            get {
                return ResourceManager.GetString("DeleteSheets", resourceCulture);
            }
        }
        
        public static string DeleteSpaces {
            get {
                return ResourceManager.GetString("DeleteSpaces", resourceCulture);
            }
        }
        
        public static string DemandFactor {
            get {
                return ResourceManager.GetString("DemandFactor", resourceCulture);
            }
        }
        
        public static string DemandFactorAdditional {
            get {
                return ResourceManager.GetString("DemandFactorAdditional", resourceCulture);
            }
        }
        
        public static string DemandFactors {
            get {
                return ResourceManager.GetString("DemandFactors", resourceCulture);
            }
        }
        
        public static string DemandFactorShortName {
            get {
                return ResourceManager.GetString("DemandFactorShortName", resourceCulture);
            }
        }
        
        public static string DemandFactorTotal {
            get {
                return ResourceManager.GetString("DemandFactorTotal", resourceCulture);
            }
        }
        
        public static string Deviation {
            get {
                return ResourceManager.GetString("Deviation", resourceCulture);
            }
        }
        
        public static string DF {
            get {
                return ResourceManager.GetString("DF", resourceCulture);
            }
        }
        
        public static string Diagram_OnePh {
            get {
                return ResourceManager.GetString("Diagram_OnePh", resourceCulture);
            }
        }
        
        public static string Diagram_ThreePh {
            get {
                return ResourceManager.GetString("Diagram_ThreePh", resourceCulture);
            }
        }
        
        public static string Diagram_ThreePhSh {
            get {
                return ResourceManager.GetString("Diagram_ThreePhSh", resourceCulture);
            }
        }
        
        public static string DistributionSystem {
            get {
                return ResourceManager.GetString("DistributionSystem", resourceCulture);
            }
        }
        
        public static string Done {
            get {
                return ResourceManager.GetString("Done", resourceCulture);
            }
        }
        
        public static string ElectricalDiagram {
            get {
                return ResourceManager.GetString("ElectricalDiagram", resourceCulture);
            }
        }
        
        public static string ElectricalSystemsControl {
            get {
                return ResourceManager.GetString("ElectricalSystemsControl", resourceCulture);
            }
        }
        
        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        public static string Enclosure {
            get {
                return ResourceManager.GetString("Enclosure", resourceCulture);
            }
        }
        
        public static string EnergyMeter {
            get {
                return ResourceManager.GetString("EnergyMeter", resourceCulture);
            }
        }
        
        public static string Equipment {
            get {
                return ResourceManager.GetString("Equipment", resourceCulture);
            }
        }
        
        public static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        public static string Exit1 {
            get {
                return ResourceManager.GetString("Exit1", resourceCulture);
            }
        }
        
        public static string ExportToExcel {
            get {
                return ResourceManager.GetString("ExportToExcel", resourceCulture);
            }
        }
        
        public static string FamiliesDelete {
            get {
                return ResourceManager.GetString("FamiliesDelete", resourceCulture);
            }
        }
        
        public static string FamiliesLoad {
            get {
                return ResourceManager.GetString("FamiliesLoad", resourceCulture);
            }
        }
        
        public static string FamiliesRefresh {
            get {
                return ResourceManager.GetString("FamiliesRefresh", resourceCulture);
            }
        }
        
        public static string FamilyDelete {
            get {
                return ResourceManager.GetString("FamilyDelete", resourceCulture);
            }
        }
        
        public static string FamilyEdit {
            get {
                return ResourceManager.GetString("FamilyEdit", resourceCulture);
            }
        }
        
        public static string FamilyLoad {
            get {
                return ResourceManager.GetString("FamilyLoad", resourceCulture);
            }
        }
        
        public static string FamilyRefresh {
            get {
                return ResourceManager.GetString("FamilyRefresh", resourceCulture);
            }
        }
        
        public static string GetActivationCode {
            get {
                return ResourceManager.GetString("GetActivationCode", resourceCulture);
            }
        }
        
        public static string GoToElectricalPanel {
            get {
                return ResourceManager.GetString("GoToElectricalPanel", resourceCulture);
            }
        }
        
        public static string GoToSchedule {
            get {
                return ResourceManager.GetString("GoToSchedule", resourceCulture);
            }
        }
        
        public static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        public static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }
        
        public static string IngressProtectionRating {
            get {
                return ResourceManager.GetString("IngressProtectionRating", resourceCulture);
            }
        }
        
        public static string Install {
            get {
                return ResourceManager.GetString("Install", resourceCulture);
            }
        }
        
        public static string isSuccessfullyActivated {
            get {
                return ResourceManager.GetString("isSuccessfullyActivated", resourceCulture);
            }
        }
        
        public static string Level {
            get {
                return ResourceManager.GetString("Level", resourceCulture);
            }
        }
        
        public static string LicenseTerms {
            get {
                return ResourceManager.GetString("LicenseTerms", resourceCulture);
            }
        }
        
        public static string Load {
            get {
                return ResourceManager.GetString("Load", resourceCulture);
            }
        }
        
        public static string LoadClassification {
            get {
                return ResourceManager.GetString("LoadClassification", resourceCulture);
            }
        }
        
        public static string LoadClassifications {
            get {
                return ResourceManager.GetString("LoadClassifications", resourceCulture);
            }
        }
        
        public static string LoadDefaultReports {
            get {
                return ResourceManager.GetString("LoadDefaultReports", resourceCulture);
            }
        }
        
        public static string LoadDefaultSheets {
            get {
                return ResourceManager.GetString("LoadDefaultSheets", resourceCulture);
            }
        }
        
        public static string LoadTrue {
            get {
                return ResourceManager.GetString("LoadTrue", resourceCulture);
            }
        }
        
        public static string LoadTrueEstimate {
            get {
                return ResourceManager.GetString("LoadTrueEstimate", resourceCulture);
            }
        }
        
        public static string LoadTrueEstimateShortName {
            get {
                return ResourceManager.GetString("LoadTrueEstimateShortName", resourceCulture);
            }
        }
        
        public static string LoadTrueShortName {
            get {
                return ResourceManager.GetString("LoadTrueShortName", resourceCulture);
            }
        }
        
        public static string ManageLinks {
            get {
                return ResourceManager.GetString("ManageLinks", resourceCulture);
            }
        }
        
        public static string Manufacturer {
            get {
                return ResourceManager.GetString("Manufacturer", resourceCulture);
            }
        }
        
        public static string Model {
            get {
                return ResourceManager.GetString("Model", resourceCulture);
            }
        }
        
        public static string ModulesAmp1000 {
            get {
                return ResourceManager.GetString("ModulesAmp1000", resourceCulture);
            }
        }
        
        public static string ModulesAmp1250 {
            get {
                return ResourceManager.GetString("ModulesAmp1250", resourceCulture);
            }
        }
        
        public static string ModulesAmp1600 {
            get {
                return ResourceManager.GetString("ModulesAmp1600", resourceCulture);
            }
        }
        
        public static string ModulesAmp2000 {
            get {
                return ResourceManager.GetString("ModulesAmp2000", resourceCulture);
            }
        }
        
        public static string ModulesAmp250 {
            get {
                return ResourceManager.GetString("ModulesAmp250", resourceCulture);
            }
        }
        
        public static string ModulesAmp2500 {
            get {
                return ResourceManager.GetString("ModulesAmp2500", resourceCulture);
            }
        }
        
        public static string ModulesAmp3200 {
            get {
                return ResourceManager.GetString("ModulesAmp3200", resourceCulture);
            }
        }
        
        public static string ModulesAmp630 {
            get {
                return ResourceManager.GetString("ModulesAmp630", resourceCulture);
            }
        }
        
        public static string ModulesAmp800 {
            get {
                return ResourceManager.GetString("ModulesAmp800", resourceCulture);
            }
        }
        
        public static string ModulesMm18 {
            get {
                return ResourceManager.GetString("ModulesMm18", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string NeutralWire {
            get {
                return ResourceManager.GetString("NeutralWire", resourceCulture);
            }
        }
        
        public static string Notes {
            get {
                return ResourceManager.GetString("Notes", resourceCulture);
            }
        }
        
        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        public static string OpenLoadClassificationSettings {
            get {
                return ResourceManager.GetString("OpenLoadClassificationSettings", resourceCulture);
            }
        }
        
        public static string PanelName {
            get {
                return ResourceManager.GetString("PanelName", resourceCulture);
            }
        }
        
        public static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }
        
        public static string PasteReportSettings {
            get {
                return ResourceManager.GetString("PasteReportSettings", resourceCulture);
            }
        }
        
        public static string Phase {
            get {
                return ResourceManager.GetString("Phase", resourceCulture);
            }
        }
        
        public static string PlaceEquipment {
            get {
                return ResourceManager.GetString("PlaceEquipment", resourceCulture);
            }
        }
        
        public static string PlacementOnThePlan {
            get {
                return ResourceManager.GetString("PlacementOnThePlan", resourceCulture);
            }
        }
        
        public static string PolesCount {
            get {
                return ResourceManager.GetString("PolesCount", resourceCulture);
            }
        }
        
        public static string PolesProtected {
            get {
                return ResourceManager.GetString("PolesProtected", resourceCulture);
            }
        }
        
        public static string PowerFactor {
            get {
                return ResourceManager.GetString("PowerFactor", resourceCulture);
            }
        }
        
        public static string PowerFactorShortName {
            get {
                return ResourceManager.GetString("PowerFactorShortName", resourceCulture);
            }
        }
        
        public static string PRM {
            get {
                return ResourceManager.GetString("PRM", resourceCulture);
            }
        }
        
        public static string RebalanceLoadDeviation {
            get {
                return ResourceManager.GetString("RebalanceLoadDeviation", resourceCulture);
            }
        }
        
        public static string ReducingFactor {
            get {
                return ResourceManager.GetString("ReducingFactor", resourceCulture);
            }
        }
        
        public static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }

        public static string RefreshPanel {
            get {
                return ResourceManager.GetString("RefreshPanel", resourceCulture);
            }
        }
        
        public static string Rename {
            get {
                return ResourceManager.GetString("Rename", resourceCulture);
            }
        }
        
        public static string ReportFormData {
            get {
                return ResourceManager.GetString("ReportFormData", resourceCulture);
            }
        }
        
        public static string ReportFormHeader {
            get {
                return ResourceManager.GetString("ReportFormHeader", resourceCulture);
            }
        }
        
        public static string ReportName {
            get {
                return ResourceManager.GetString("ReportName", resourceCulture);
            }
        }
        
        public static string ReportPreview {
            get {
                return ResourceManager.GetString("ReportPreview", resourceCulture);
            }
        }
        
        public static string ReportSettings {
            get {
                return ResourceManager.GetString("ReportSettings", resourceCulture);
            }
        }
        
        public static string ReportSheetName {
            get {
                return ResourceManager.GetString("ReportSheetName", resourceCulture);
            }
        }
        
        public static string Reserve {
            get {
                return ResourceManager.GetString("Reserve", resourceCulture);
            }
        }
        
        public static string RevitAddIn {
            get {
                return ResourceManager.GetString("RevitAddIn", resourceCulture);
            }
        }
        
        public static string RevitModelsLibrary {
            get {
                return ResourceManager.GetString("RevitModelsLibrary", resourceCulture);
            }
        }
        
        public static string rm {
            get {
                return ResourceManager.GetString("rm", resourceCulture);
            }
        }
        
        public static string Room {
            get {
                return ResourceManager.GetString("Room", resourceCulture);
            }
        }
        
        public static string Rooms {
            get {
                return ResourceManager.GetString("Rooms", resourceCulture);
            }
        }
        
        public static string ScheduleName {
            get {
                return ResourceManager.GetString("ScheduleName", resourceCulture);
            }
        }
        
        public static string SchedulePreview {
            get {
                return ResourceManager.GetString("SchedulePreview", resourceCulture);
            }
        }
        
        public static string SchedulesReports {
            get {
                return ResourceManager.GetString("SchedulesReports", resourceCulture);
            }
        }
        
        public static string SelectAllSheets {
            get {
                return ResourceManager.GetString("SelectAllSheets", resourceCulture);
            }
        }
        
        public static string SelectPanel {
            get {
                return ResourceManager.GetString("SelectPanel", resourceCulture);
            }
        }
        
        public static string ServiceTypeCableTraysAndConduits {
            get {
                return ResourceManager.GetString("ServiceTypeCableTraysAndConduits", resourceCulture);
            }
        }
        
        public static string SetDemandFactor {
            get {
                return ResourceManager.GetString("SetDemandFactor", resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        public static string SettingSheetsFields {
            get {
                return ResourceManager.GetString("SettingSheetsFields", resourceCulture);
            }
        }
        
        public static string SheetFirst {
            get {
                return ResourceManager.GetString("SheetFirst", resourceCulture);
            }
        }
        
        public static string SheetFirstFields {
            get {
                return ResourceManager.GetString("SheetFirstFields", resourceCulture);
            }
        }
        
        public static string SheetNext {
            get {
                return ResourceManager.GetString("SheetNext", resourceCulture);
            }
        }
        
        public static string SheetNextFields {
            get {
                return ResourceManager.GetString("SheetNextFields", resourceCulture);
            }
        }
        
        public static string ShowOnlyValid {
            get {
                return ResourceManager.GetString("ShowOnlyValid", resourceCulture);
            }
        }
        
        public static string Space {
            get {
                return ResourceManager.GetString("Space", resourceCulture);
            }
        }
        
        public static string Spaces {
            get {
                return ResourceManager.GetString("Spaces", resourceCulture);
            }
        }
        
        public static string SupplyFrom {
            get {
                return ResourceManager.GetString("SupplyFrom", resourceCulture);
            }
        }
        
        public static string Support {
            get {
                return ResourceManager.GetString("Support", resourceCulture);
            }
        }
        
        public static string TemperatureDesign {
            get {
                return ResourceManager.GetString("TemperatureDesign", resourceCulture);
            }
        }
        
        public static string TopmostOff {
            get {
                return ResourceManager.GetString("TopmostOff", resourceCulture);
            }
        }
        
        public static string TopmostOn {
            get {
                return ResourceManager.GetString("TopmostOn", resourceCulture);
            }
        }
        
        public static string TripUnit {
            get {
                return ResourceManager.GetString("TripUnit", resourceCulture);
            }
        }
        
        public static string TypeDelete {
            get {
                return ResourceManager.GetString("TypeDelete", resourceCulture);
            }
        }
        
        public static string TypeEdit {
            get {
                return ResourceManager.GetString("TypeEdit", resourceCulture);
            }
        }
        
        public static string TypeLoad {
            get {
                return ResourceManager.GetString("TypeLoad", resourceCulture);
            }
        }
        
        public static string TypeProtection {
            get {
                return ResourceManager.GetString("TypeProtection", resourceCulture);
            }
        }
        
        public static string TypeRefresh {
            get {
                return ResourceManager.GetString("TypeRefresh", resourceCulture);
            }
        }
        
        public static string Ue {
            get {
                return ResourceManager.GetString("Ue", resourceCulture);
            }
        }
        
        public static string unlimited {
            get {
                return ResourceManager.GetString("unlimited", resourceCulture);
            }
        }
        
        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        public static string UpdateBeta {
            get {
                return ResourceManager.GetString("UpdateBeta", resourceCulture);
            }
        }
        
        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        public static string VoltageDrop {
            get {
                return ResourceManager.GetString("VoltageDrop", resourceCulture);
            }
        }
        
        public static string VoltageDropAllowable {
            get {
                return ResourceManager.GetString("VoltageDropAllowable", resourceCulture);
            }
        }
        
        public static string VoltageDropShortName {
            get {
                return ResourceManager.GetString("VoltageDropShortName", resourceCulture);
            }
        }
        
        public static string Warnings {
            get {
                return ResourceManager.GetString("Warnings", resourceCulture);
            }
        }
    }
}
