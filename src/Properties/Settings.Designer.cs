namespace UnitSystems.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState fUnitSystems_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["fUnitSystems_WindowState"]));
            }
            set {
                this["fUnitSystems_WindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100, 100")]
        public global::System.Drawing.Point fUnitSystems_Location {
            get {
                return ((global::System.Drawing.Point)(this["fUnitSystems_Location"]));
            }
            set {
                this["fUnitSystems_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000, 650")]
        public global::System.Drawing.Size fUnitSystems_Size {
            get {
                return ((global::System.Drawing.Size)(this["fUnitSystems_Size"]));
            }
            set {
                this["fUnitSystems_Size"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ItemUnitSystems_DomainDependenciesVisible {
            get {
                return ((bool)(this["ItemUnitSystems_DomainDependenciesVisible"]));
            }
            set {
                this["ItemUnitSystems_DomainDependenciesVisible"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("385")]
        public int ItemUnitSystems_scc_USs_SplitterPosition {
            get {
                return ((int)(this["ItemUnitSystems_scc_USs_SplitterPosition"]));
            }
            set {
                this["ItemUnitSystems_scc_USs_SplitterPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int ItemUnitSystems_scc_US_Domains_SplitterPosition {
            get {
                return ((int)(this["ItemUnitSystems_scc_US_Domains_SplitterPosition"]));
            }
            set {
                this["ItemUnitSystems_scc_US_Domains_SplitterPosition"] = value;
            }
        }
    }
}
