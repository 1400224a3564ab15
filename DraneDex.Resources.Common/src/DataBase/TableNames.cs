namespace DraneDex.Resources.Common.DataBase {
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
    public class TableNames {
        
        /// <summary>
        /// This is separate from the FieldNames cache. The two classes load different embedded
        /// resources and never share a manager.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// This culture override is independent of FieldNames.Culture. If table and column names
        /// must come from one culture, both overrides have to be set together or both left null.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TableNames() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // No lock is taken here. Concurrent first reads may each create a manager, and the
                // last assignment wins. Every instance reads the same embedded resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the manifest name of the TableNames resources in
                    // this assembly. If it does not, the first property read throws
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DraneDex.Resources.Common.DataBase.TableNames", typeof(TableNames).Assembly);
                    resourceMan = temp;
                }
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
                return resourceCulture;
            }
            set {
                // This is static for the whole process and affects all threads. Null restores
                // per-thread CurrentUICulture lookup.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AuxiliaryContacts ähnelt.
        /// </summary>
        public static string AuxiliaryContacts {
            get {
                return ResourceManager.GetString("AuxiliaryContacts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Blobs ähnelt.
        /// </summary>
        public static string BlobsTable {
            get {
                // The key is "BlobsTable", the same as the property name. The summary above shows
                // the stored text instead, so text and key differ here. The key must match the
                // .resx entry name, or the lookup returns null.
                return ResourceManager.GetString("BlobsTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CableModels ähnelt.
        /// </summary>
        public static string CableModels {
            get {
                return ResourceManager.GetString("CableModels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CircuitBreakers ähnelt.
        /// </summary>
        public static string CircuitBreakers {
            get {
                return ResourceManager.GetString("CircuitBreakers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CompatibleModels ähnelt.
        /// </summary>
        public static string CompatibleModels {
            get {
                return ResourceManager.GetString("CompatibleModels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Contactors ähnelt.
        /// </summary>
        public static string Contactors {
            get {
                return ResourceManager.GetString("Contactors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CurrentTransformers ähnelt.
        /// </summary>
        public static string CurrentTransformers {
            get {
                return ResourceManager.GetString("CurrentTransformers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DeviceModels ähnelt.
        /// </summary>
        public static string DeviceModels {
            get {
                return ResourceManager.GetString("DeviceModels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EnergyMeters ähnelt.
        /// </summary>
        public static string EnergyMeters {
            get {
                return ResourceManager.GetString("EnergyMeters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Manufacturers ähnelt.
        /// </summary>
        public static string Manufacturers {
            get {
                return ResourceManager.GetString("Manufacturers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PowerCables ähnelt.
        /// </summary>
        public static string PowerCables {
            get {
                return ResourceManager.GetString("PowerCables", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PowerTags ähnelt.
        /// </summary>
        public static string PowerTags {
            get {
                return ResourceManager.GetString("PowerTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RemoteControlTrip ähnelt.
        /// </summary>
        public static string RemoteControlDevice {
            get {
                // The key is "RemoteControlDevice", while the summary shows the stored text. The
                // property name, this literal and the .resx entry name are what must agree.
                return ResourceManager.GetString("RemoteControlDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SwitchDisconnectors ähnelt.
        /// </summary>
        public static string SwitchDisconnectors {
            get {
                return ResourceManager.GetString("SwitchDisconnectors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VoltageReleases ähnelt.
        /// </summary>
        public static string VoltageRelease {
            get {
                // The key is singular, "VoltageRelease", as is the property name, while the other
                // table keys are mostly plural. The .resx entry has to use this exact spelling for
                // the lookup to succeed.
                return ResourceManager.GetString("VoltageRelease", resourceCulture);
            }
        }
    }
}
