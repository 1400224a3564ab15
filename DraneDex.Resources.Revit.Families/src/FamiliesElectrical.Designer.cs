namespace DraneDex.Resources.Revit.Families {
    using System;
    
    
    /// <summary>
    ///   Класс ресурса со строгим типом для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл FamiliesElectrical.resx, а затем перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class FamiliesElectrical {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FamiliesElectrical() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DraneDex.Resources.Revit.Families.FamiliesElectrical", typeof(FamiliesElectrical).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгим типом.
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
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string AD_SE_Acti9_iCT {
            get {
                return ResourceManager.GetString("AD_SE_Acti9_iCT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        public static byte[] AD_SE_Acti9_iCT_file {
            get {
                object obj = ResourceManager.GetObject("AD_SE_Acti9_iCT_file", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string Cable_Power_ВВГнгАFRLS {
            get {
                return ResourceManager.GetString("Cable_Power_ВВГнгАFRLS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        public static byte[] Cable_Power_ВВГнгАFRLS_file {
            get {
                object obj = ResourceManager.GetObject("Cable_Power_ВВГнгАFRLS_file", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string Cable_Power_ВВГнгАLS {
            get {
                return ResourceManager.GetString("Cable_Power_ВВГнгАLS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        public static byte[] Cable_Power_ВВГнгАLS_file {
            get {
                object obj = ResourceManager.GetObject("Cable_Power_ВВГнгАLS_file", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string CB_SE_Compact_NSX {
            get {
                return ResourceManager.GetString("CB_SE_Compact_NSX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string Conduit_Bend {
            get {
                return ResourceManager.GetString("Conduit_Bend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        public static byte[] Conduit_Bend_file {
            get {
                object obj = ResourceManager.GetObject("Conduit_Bend_file", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string Conduit_Cross {
            get {
                return ResourceManager.GetString("Conduit_Cross", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        public static byte[] Conduit_Cross_file {
            get {
                object obj = ResourceManager.GetObject("Conduit_Cross_file", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string Conduit_Tee {
            get {
                return ResourceManager.GetString("Conduit_Tee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        public static byte[] Conduit_Tee_file {
            get {
                object obj = ResourceManager.GetObject("Conduit_Tee_file", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string Conduit_Transition {
            get {
                return ResourceManager.GetString("Conduit_Transition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        public static byte[] Conduit_Transition_file {
            get {
                object obj = ResourceManager.GetObject("Conduit_Transition_file", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string Data_LoadClassifications_SP_256_1325800_2016 {
            get {
                return ResourceManager.GetString("Data_LoadClassifications_SP_256_1325800_2016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        public static byte[] Data_LoadClassifications_SP_256_1325800_2016_file {
            get {
                object obj = ResourceManager.GetObject("Data_LoadClassifications_SP_256_1325800_2016_file", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string Default_Power_Source {
            get {
                return ResourceManager.GetString("Default_Power_Source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        public static byte[] Default_Power_Source_file {
            get {
                object obj = ResourceManager.GetObject("Default_Power_Source_file", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string Default_Transformers {
            get {
                return ResourceManager.GetString("Default_Transformers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        public static byte[] Default_Transformers_file {
            get {
                object obj = ResourceManager.GetObject("Default_Transformers_file", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string EM_SE_Acti9_iEM3000 {
            get {
                return ResourceManager.GetString("EM_SE_Acti9_iEM3000", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string MCB_SE_Acti9_C120 {
            get {
                return ResourceManager.GetString("MCB_SE_Acti9_C120", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string MCB_SE_Acti9_C120H {
            get {
                return ResourceManager.GetString("MCB_SE_Acti9_C120H", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string MCB_SE_Acti9_C120N {
            get {
                return ResourceManager.GetString("MCB_SE_Acti9_C120N", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string MCB_SE_Acti9_iC60 {
            get {
                return ResourceManager.GetString("MCB_SE_Acti9_iC60", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string MCB_SE_Acti9_iC60H {
            get {
                return ResourceManager.GetString("MCB_SE_Acti9_iC60H", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string MCB_SE_Acti9_iC60L {
            get {
                return ResourceManager.GetString("MCB_SE_Acti9_iC60L", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string MCB_SE_Acti9_iC60N {
            get {
                return ResourceManager.GetString("MCB_SE_Acti9_iC60N", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string MCB_SE_Acti9_iDPN {
            get {
                return ResourceManager.GetString("MCB_SE_Acti9_iDPN", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string MCB_SE_Acti9_iDPN_N {
            get {
                return ResourceManager.GetString("MCB_SE_Acti9_iDPN_N", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string MCB_SE_Acti9_iK60 {
            get {
                return ResourceManager.GetString("MCB_SE_Acti9_iK60", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string MCB_SE_Acti9_iK60N {
            get {
                return ResourceManager.GetString("MCB_SE_Acti9_iK60N", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string Panel_SE_Pragma {
            get {
                return ResourceManager.GetString("Panel_SE_Pragma", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        public static byte[] Panel_SE_Pragma_file {
            get {
                object obj = ResourceManager.GetObject("Panel_SE_Pragma_file", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string Panel_SE_Pragma_Mini {
            get {
                return ResourceManager.GetString("Panel_SE_Pragma_Mini", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string Panel_SE_Prisma_Pack {
            get {
                return ResourceManager.GetString("Panel_SE_Prisma_Pack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        public static byte[] Panel_SE_Prisma_Pack_file {
            get {
                object obj = ResourceManager.GetObject("Panel_SE_Prisma_Pack_file", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string Panel_SE_Prisma_Plus_G {
            get {
                return ResourceManager.GetString("Panel_SE_Prisma_Plus_G", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        public static byte[] Panel_SE_Prisma_Plus_G_file {
            get {
                object obj = ResourceManager.GetObject("Panel_SE_Prisma_Plus_G_file", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string Panel_SE_Prisma_Plus_P {
            get {
                return ResourceManager.GetString("Panel_SE_Prisma_Plus_P", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        public static byte[] Panel_SE_Prisma_Plus_P_file {
            get {
                object obj = ResourceManager.GetObject("Panel_SE_Prisma_Plus_P_file", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string RCCB_SE_Acti9_iDPN_H_Vigi {
            get {
                return ResourceManager.GetString("RCCB_SE_Acti9_iDPN_H_Vigi", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string RCCB_SE_Acti9_iDPN_N_Vigi {
            get {
                return ResourceManager.GetString("RCCB_SE_Acti9_iDPN_N_Vigi", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string RCCB_SE_Acti9_iDPN_Vigi {
            get {
                return ResourceManager.GetString("RCCB_SE_Acti9_iDPN_Vigi", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string SD_SE_Acti9_iSW {
            get {
                return ResourceManager.GetString("SD_SE_Acti9_iSW", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string TracePathVisibility {
            get {
                return ResourceManager.GetString("TracePathVisibility", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        public static byte[] TracePathVisibility_file {
            get {
                object obj = ResourceManager.GetObject("TracePathVisibility_file", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string TypeCableTrace {
            get {
                return ResourceManager.GetString("TypeCableTrace", resourceCulture);
            }
        }
    }
}
