namespace DraneDex.Resources.Common.DataBase {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class FieldNames {
        
        /// <summary>
        /// Cached once per process and shared by every property. It stays null until
        /// ResourceManager is first read, so nothing is loaded before a name is actually requested.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default. GetString then falls back to the calling thread's CurrentUICulture, so
        /// each thread resolves names in its own UI culture until Culture is set.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor is internal and every member is static, so no instance is ever needed.
        /// Code outside this assembly cannot create one.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FieldNames() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // This lazy check takes no lock. Two threads reading this for the first time may
                // each build a manager, and the last assignment is kept. Both managers read the
                // same embedded resources, so callers get the same strings either way.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the manifest name of the embedded .resources file
                    // in this assembly. If the namespace, folder or file name changes without this
                    // literal changing, the lookup fails with a MissingManifestResourceException
                    // on the first property read rather than at startup.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DraneDex.Resources.Common.DataBase.FieldNames", typeof(FieldNames).Assembly);
                    // The manager is built in a local first and then published, so other readers
                    // only ever see null or a fully constructed manager.
                    resourceMan = temp;
                }
                // The same instance is returned on every later call, and ResourceManager caches
                // its resource sets per culture. Repeated property reads therefore do not reload
                // the resources.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns only the override. A null result means lookups follow the thread's UI
                // culture, not that they use the invariant culture.
                return resourceCulture;
            }
            set {
                // This is static and process-wide. Setting it changes the culture for every later
                // lookup on every thread, but only for FieldNames, since TableNames keeps its own
                // field. Setting it back to null restores per-thread CurrentUICulture resolution.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AccuracyClass ähnelt.
        /// </summary>
        public static string AccuracyClass {
            get {
                // Every property follows this pattern: a fixed key, looked up in resourceCulture
                // or the current UI culture. If a satellite for that culture lacks the key, the
                // value falls back through parent cultures to the neutral resources. If no culture
                // has the key, the result is null rather than an exception, so callers building a
                // query from the result would get a null name.
                return ResourceManager.GetString("AccuracyClass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AuxiliaryDeviceType ähnelt.
        /// </summary>
        public static string AuxiliaryDeviceType {
            get {
                return ResourceManager.GetString("AuxiliaryDeviceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Blob ähnelt.
        /// </summary>
        public static string Blob {
            get {
                // The key literal and the property name must stay identical to the entry name in
                // the .resx file. Renaming only one of them compiles cleanly but makes this lookup
                // return null.
                return ResourceManager.GetString("Blob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BreakingCapacity ähnelt.
        /// </summary>
        public static string BreakingCapacity {
            get {
                return ResourceManager.GetString("BreakingCapacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BreakingCapacityCode ähnelt.
        /// </summary>
        public static string BreakingCapacityCode {
            get {
                return ResourceManager.GetString("BreakingCapacityCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Class ähnelt.
        /// </summary>
        public static string Class {
            get {
                return ResourceManager.GetString("Class", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Contacts ähnelt.
        /// </summary>
        public static string Contacts {
            get {
                return ResourceManager.GetString("Contacts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cores ähnelt.
        /// </summary>
        public static string Cores {
            get {
                return ResourceManager.GetString("Cores", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CurrentLeakage ähnelt.
        /// </summary>
        public static string CurrentLeakage {
            get {
                return ResourceManager.GetString("CurrentLeakage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CurrentLeakageType ähnelt.
        /// </summary>
        public static string CurrentLeakageType {
            get {
                return ResourceManager.GetString("CurrentLeakageType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CurrentRated ähnelt.
        /// </summary>
        public static string CurrentRated {
            get {
                return ResourceManager.GetString("CurrentRated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Curve ähnelt.
        /// </summary>
        public static string Curve {
            get {
                return ResourceManager.GetString("Curve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Data ähnelt.
        /// </summary>
        public static string Data {
            get {
                return ResourceManager.GetString("Data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Description ähnelt.
        /// </summary>
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DeviceSubType ähnelt.
        /// </summary>
        public static string DeviceSubType {
            get {
                return ResourceManager.GetString("DeviceSubType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DeviceTypeId ähnelt.
        /// </summary>
        public static string DeviceTypeId {
            get {
                return ResourceManager.GetString("DeviceTypeId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Diameter ähnelt.
        /// </summary>
        public static string Diameter {
            get {
                return ResourceManager.GetString("Diameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DirectInput ähnelt.
        /// </summary>
        public static string DirectInput {
            get {
                return ResourceManager.GetString("DirectInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Id ähnelt.
        /// </summary>
        public static string Id {
            get {
                // Because these are column names, a culture-specific resource file that translates
                // a value would change the identifier returned to the calling thread. A stored
                // schema only matches when every culture resolves to the same text.
                return ResourceManager.GetString("Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Image ähnelt.
        /// </summary>
        public static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ImageId ähnelt.
        /// </summary>
        public static string ImageId {
            get {
                return ResourceManager.GetString("ImageId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Manufacturer ähnelt.
        /// </summary>
        public static string Manufacturer {
            get {
                return ResourceManager.GetString("Manufacturer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ManufacturerId ähnelt.
        /// </summary>
        public static string ManufacturerId {
            get {
                return ResourceManager.GetString("ManufacturerId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modbus ähnelt.
        /// </summary>
        public static string Modbus {
            get {
                return ResourceManager.GetString("Modbus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ModelId ähnelt.
        /// </summary>
        public static string ModelId {
            get {
                return ResourceManager.GetString("ModelId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ModuleType ähnelt.
        /// </summary>
        public static string ModuleType {
            get {
                return ResourceManager.GetString("ModuleType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MountingLocation ähnelt.
        /// </summary>
        public static string MountingLocation {
            get {
                return ResourceManager.GetString("MountingLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MultiTariff ähnelt.
        /// </summary>
        public static string MultiTariff {
            get {
                return ResourceManager.GetString("MultiTariff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NumberOfModules ähnelt.
        /// </summary>
        public static string NumberOfModules {
            get {
                return ResourceManager.GetString("NumberOfModules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PartNr ähnelt.
        /// </summary>
        public static string PartNr {
            get {
                return ResourceManager.GetString("PartNr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PlacementWeight ähnelt.
        /// </summary>
        public static string PlacementWeight {
            get {
                return ResourceManager.GetString("PlacementWeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Poles ähnelt.
        /// </summary>
        public static string Poles {
            get {
                return ResourceManager.GetString("Poles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PolesList ähnelt.
        /// </summary>
        public static string PolesList {
            get {
                return ResourceManager.GetString("PolesList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PolesProtected ähnelt.
        /// </summary>
        public static string PolesProtected {
            get {
                return ResourceManager.GetString("PolesProtected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profile ähnelt.
        /// </summary>
        public static string Profile {
            get {
                return ResourceManager.GetString("Profile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PulseOutput ähnelt.
        /// </summary>
        public static string PulseOutput {
            get {
                return ResourceManager.GetString("PulseOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die R0 ähnelt.
        /// </summary>
        public static string R0 {
            get {
                // The key is used exactly as written, case included, because ResourceManager
                // lookups are case-sensitive by default. "R0" and "r0" would be different entries.
                return ResourceManager.GetString("R0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die R1 ähnelt.
        /// </summary>
        public static string R1 {
            get {
                return ResourceManager.GetString("R1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Range ähnelt.
        /// </summary>
        public static string Range {
            get {
                return ResourceManager.GetString("Range", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Section ähnelt.
        /// </summary>
        public static string Section {
            get {
                return ResourceManager.GetString("Section", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Selectivity ähnelt.
        /// </summary>
        public static string Selectivity {
            get {
                return ResourceManager.GetString("Selectivity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SizeBas1 ähnelt.
        /// </summary>
        public static string SizeBas1 {
            get {
                // SizeBas1, SizeBas2 and SizeBas3 are separate keys. Each one needs its own entry
                // in the .resx file, and a missing one yields null only for that property.
                return ResourceManager.GetString("SizeBas1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SizeBas2 ähnelt.
        /// </summary>
        public static string SizeBas2 {
            get {
                return ResourceManager.GetString("SizeBas2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SizeBas3 ähnelt.
        /// </summary>
        public static string SizeBas3 {
            get {
                return ResourceManager.GetString("SizeBas3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SizeDepth ähnelt.
        /// </summary>
        public static string SizeDepth {
            get {
                return ResourceManager.GetString("SizeDepth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SizeDiameter ähnelt.
        /// </summary>
        public static string SizeDiameter {
            get {
                return ResourceManager.GetString("SizeDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SizeHeight ähnelt.
        /// </summary>
        public static string SizeHeight {
            get {
                return ResourceManager.GetString("SizeHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SizeWidth ähnelt.
        /// </summary>
        public static string SizeWidth {
            get {
                return ResourceManager.GetString("SizeWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TableName ähnelt.
        /// </summary>
        public static string TableName {
            get {
                // TableName is a field-name key looked up in FieldNames. It is unrelated to the
                // TableNames class, which has its own manager and culture.
                return ResourceManager.GetString("TableName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ti24 ähnelt.
        /// </summary>
        public static string Ti24 {
            get {
                return ResourceManager.GetString("Ti24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TripUnit ähnelt.
        /// </summary>
        public static string TripUnit {
            get {
                return ResourceManager.GetString("TripUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TripUnitRating ähnelt.
        /// </summary>
        public static string TripUnitRating {
            get {
                return ResourceManager.GetString("TripUnitRating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Type ähnelt.
        /// </summary>
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unit ähnelt.
        /// </summary>
        public static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Url ähnelt.
        /// </summary>
        public static string Url {
            get {
                return ResourceManager.GetString("Url", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VoltageControl ähnelt.
        /// </summary>
        public static string VoltageControl {
            get {
                return ResourceManager.GetString("VoltageControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VoltageRated ähnelt.
        /// </summary>
        public static string VoltageRated {
            get {
                return ResourceManager.GetString("VoltageRated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Weight ähnelt.
        /// </summary>
        public static string Weight {
            get {
                return ResourceManager.GetString("Weight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die X0 ähnelt.
        /// </summary>
        public static string X0 {
            get {
                // Every getter reads resourceCulture at call time, so a Culture change takes
                // effect on the next property read. Strings that callers captured earlier keep
                // their old values.
                return ResourceManager.GetString("X0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die X1 ähnelt.
        /// </summary>
        public static string X1 {
            get {
                return ResourceManager.GetString("X1", resourceCulture);
            }
        }
    }
}
