/*
 * User-scoped settings for the add-in, reached through one synchronized shared instance. The
 * import dialog reads and writes the launcher choice here, and registration code stores and checks
 * the name and key pair here.
 */
namespace ExpressionBlendAddin {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        /// <summary>
        /// Synchronized wraps the instance so access to its values is serialized; every reader goes
        /// through Default.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Defaults to true, so the launcher option starts checked for a user with no saved value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CreateLauncher {
            get {
                // The indexer returns object, so each getter casts to the setting's declared type.
                return ((bool)(this["CreateLauncher"]));
            }
            set {
                this["CreateLauncher"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DoNotShowWelcomeDialog {
            get {
                return ((bool)(this["DoNotShowWelcomeDialog"]));
            }
            set {
                this["DoNotShowWelcomeDialog"] = value;
            }
        }
        
        /// <summary>
        /// Empty by default, which ProductRegistrationHelper treats as unregistered without
        /// computing a key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProductKey {
            get {
                return ((string)(this["ProductKey"]));
            }
            set {
                this["ProductKey"] = value;
            }
        }
        
        /// <summary>
        /// Read together with ProductKey; RegisterDialog writes both only after a valid key has
        /// been accepted.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RegistrationName {
            get {
                return ((string)(this["RegistrationName"]));
            }
            set {
                this["RegistrationName"] = value;
            }
        }
    }
}
