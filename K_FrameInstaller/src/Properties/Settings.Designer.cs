namespace K_FrameInstaller.Properties {
    
    
    /// <summary>
    /// The user settings of the installer: log file rolling, the scan
    /// interval, the display font size and what the system view shows.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10485760")]
        public long MAX_LOG_FILE_SIZE {
            get {
                return ((long)(this["MAX_LOG_FILE_SIZE"]));
            }
            set {
                this["MAX_LOG_FILE_SIZE"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int MAX_NUM_LOG_FILES {
            get {
                return ((int)(this["MAX_NUM_LOG_FILES"]));
            }
            set {
                this["MAX_NUM_LOG_FILES"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int RESCAN_INTERVAL_MODE {
            get {
                return ((int)(this["RESCAN_INTERVAL_MODE"]));
            }
            set {
                this["RESCAN_INTERVAL_MODE"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("14")]
        public int DISPLAY_FONT_SIZE {
            get {
                return ((int)(this["DISPLAY_FONT_SIZE"]));
            }
            set {
                this["DISPLAY_FONT_SIZE"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SHOW_LINUX_DEVICES_ONLY {
            get {
                return ((bool)(this["SHOW_LINUX_DEVICES_ONLY"]));
            }
            set {
                this["SHOW_LINUX_DEVICES_ONLY"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CONFIG_MENU_VISIBILITY {
            get {
                return ((bool)(this["CONFIG_MENU_VISIBILITY"]));
            }
            set {
                this["CONFIG_MENU_VISIBILITY"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SHOW_FULL_DESCRIPTION {
            get {
                return ((bool)(this["SHOW_FULL_DESCRIPTION"]));
            }
            set {
                this["SHOW_FULL_DESCRIPTION"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DEFAULT_SYSTEM_VIEW_MODE_INDEX {
            get {
                return ((int)(this["DEFAULT_SYSTEM_VIEW_MODE_INDEX"]));
            }
            set {
                this["DEFAULT_SYSTEM_VIEW_MODE_INDEX"] = value;
            }
        }
    }
}
