namespace MineSched.UI.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("332")]
        public int CustomiseChartSeriesSplitPos {
            get {
                return ((int)(this["CustomiseChartSeriesSplitPos"]));
            }
            set {
                this["CustomiseChartSeriesSplitPos"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("942, 636")]
        public global::System.Drawing.Size CustomiseChartClientSize {
            get {
                return ((global::System.Drawing.Size)(this["CustomiseChartClientSize"]));
            }
            set {
                this["CustomiseChartClientSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("216")]
        public int CustomiseChartPreviewSplitPos {
            get {
                return ((int)(this["CustomiseChartPreviewSplitPos"]));
            }
            set {
                this["CustomiseChartPreviewSplitPos"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("771, 549")]
        public global::System.Drawing.Size RunTimeCustomisationFormSize {
            get {
                return ((global::System.Drawing.Size)(this["RunTimeCustomisationFormSize"]));
            }
            set {
                this["RunTimeCustomisationFormSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point RunTimeCustomisationFormPosition {
            get {
                return ((global::System.Drawing.Point)(this["RunTimeCustomisationFormPosition"]));
            }
            set {
                this["RunTimeCustomisationFormPosition"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string InSiteBudgetForecastServer {
            get {
                return ((string)(this["InSiteBudgetForecastServer"]));
            }
            set {
                this["InSiteBudgetForecastServer"] = value;
            }
        }
    }
}
