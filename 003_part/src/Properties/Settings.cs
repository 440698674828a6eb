/*
 * Holds the program's user-scoped settings. Every part of the program reads and saves them through
 * the one instance returned by Default. Each property reads and writes the base class indexer
 * under its own setting name and casts the result back. When nothing is stored, the text in the
 * property's DefaultSettingValue attribute applies. The settings name a project, a namespace and a
 * main control class, the output kind and directory, and whether names are taken from the SWF file
 * name, next to ProductKey and RegistrationName.
 */
namespace SilverXApp.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        /// <summary>
        /// Synchronized marks the instance so that access to its values is locked, which lets
        /// several threads use this object. It is created once by the static initializer, so the
        /// constructor's saving handler is attached exactly once.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        // Under Mono a setting that still holds its default is saved as an empty value, which wins
        // over the default on the next start. Assigning each value to itself makes it saved as it is.
        public Settings() {
            this.SettingsSaving += (sender, e) => {
                foreach (global::System.Configuration.SettingsPropertyValue value in this.PropertyValues) {
                    value.PropertyValue = value.PropertyValue;
                }
            };
        }
        
        /// <summary>
        /// Always returns the same instance, so a value set anywhere is seen everywhere and is
        /// written by any Save call on it.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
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
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("FlashMovie")]
        public string ProjectName {
            get {
                return ((string)(this["ProjectName"]));
            }
            set {
                this["ProjectName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("FlashMovie")]
        public string NamespaceName {
            get {
                return ((string)(this["NamespaceName"]));
            }
            set {
                this["NamespaceName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MainControl")]
        public string UserControlClassName {
            get {
                return ((string)(this["UserControlClassName"]));
            }
            set {
                this["UserControlClassName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Silverlight4")]
        public string OutputType {
            get {
                return ((string)(this["OutputType"]));
            }
            set {
                this["OutputType"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SilverlightOutputDirectory {
            get {
                return ((string)(this["SilverlightOutputDirectory"]));
            }
            set {
                this["SilverlightOutputDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FetchNamesFromSwfFileName {
            get {
                return ((bool)(this["FetchNamesFromSwfFileName"]));
            }
            set {
                this["FetchNamesFromSwfFileName"] = value;
            }
        }
    }
}
