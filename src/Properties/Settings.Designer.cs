namespace ClipboardTool.Properties {
    /// <summary>
    ///   The user's choices from the menus and windows, saved in the user's config.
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
        
        /// <summary>
        ///   One of the four theme names in ThemeHelper.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("蓝海")]
        public string Theme {
            get {
                return ((string)(this["Theme"]));
            }
            set {
                this["Theme"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CopyQuit {
            get {
                return ((bool)(this["CopyQuit"]));
            }
            set {
                this["CopyQuit"] = value;
            }
        }
        
        /// <summary>
        ///   The x:Name of the checked hotkey menu item.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CtrlAndZ")]
        public string KeyName {
            get {
                return ((string)(this["KeyName"]));
            }
            set {
                this["KeyName"] = value;
            }
        }
        
        /// <summary>
        ///   Autostart at logon.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AS {
            get {
                return ((bool)(this["AS"]));
            }
            set {
                this["AS"] = value;
            }
        }
        
        /// <summary>
        ///   Record the time of each copy.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GT {
            get {
                return ((bool)(this["GT"]));
            }
            set {
                this["GT"] = value;
            }
        }
        
        /// <summary>
        ///   Weekly Sunday clearing: 0 on, 1 off.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TimeOfClear {
            get {
                return ((int)(this["TimeOfClear"]));
            }
            set {
                this["TimeOfClear"] = value;
            }
        }
        
        /// <summary>
        ///   Armed on other days, cleared after a Sunday clear.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CC {
            get {
                return ((bool)(this["CC"]));
            }
            set {
                this["CC"] = value;
            }
        }
    }
}
