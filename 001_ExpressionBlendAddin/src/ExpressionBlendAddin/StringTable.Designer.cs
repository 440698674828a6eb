namespace ExpressionBlendAddin {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringTable {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal StringTable() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ExpressionBlendAddin.StringTable", typeof(StringTable).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AboutDorteTroExpression {
            get {
                return ResourceManager.GetString("AboutDorteTroExpression", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import Adobe Flash File - .
        /// </summary>
        internal static string ImportAdobeFlashFile {
            get {
                return ResourceManager.GetString("ImportAdobeFlashFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import from Flash....
        /// </summary>
        internal static string ImportFromFlash {
            get {
                return ResourceManager.GetString("ImportFromFlash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Importing {0} into {1}....
        /// </summary>
        internal static string ImportingAdobeFlashFile {
            get {
                return ResourceManager.GetString("ImportingAdobeFlashFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DorteTro Expression 1.5.
        /// </summary>
        internal static string DorteTro {
            get {
                return ResourceManager.GetString("DorteTro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DorteTro on the Web.
        /// </summary>
        internal static string DorteTroOnWeb {
            get {
                return ResourceManager.GetString("DorteTroOnWeb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} file.
        /// </summary>
        internal static string SwfFileTypeDescription {
            get {
                return ResourceManager.GetString("SwfFileTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        internal static string TrialClose {
            get {
                return ResourceManager.GetString("TrialClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue.
        /// </summary>
        internal static string TrialContinue {
            get {
                return ResourceManager.GetString("TrialContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DorteTro Expression has not been registered. The trial period is about to expire..
        /// </summary>
        internal static string TrialPeriodExpired1 {
            get {
                return ResourceManager.GetString("TrialPeriodExpired1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose &lt;b&gt;Register...&lt;/b&gt; to purchase a registration key and register the software. .
        /// </summary>
        internal static string TrialPeriodExpired2 {
            get {
                return ResourceManager.GetString("TrialPeriodExpired2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DorteTro Expression Trial has been installed on your computer. You may try out the software for {0} days (or until a new release is available)..
        /// </summary>
        internal static string TrialPeriodRunning1 {
            get {
                return ResourceManager.GetString("TrialPeriodRunning1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to After the trial period expires, choose &lt;b&gt;Register...&lt;/b&gt; to purchase a registration key and register the software. .
        /// </summary>
        internal static string TrialPeriodRunning2 {
            get {
                return ResourceManager.GetString("TrialPeriodRunning2", resourceCulture);
            }
        }
    }
}
