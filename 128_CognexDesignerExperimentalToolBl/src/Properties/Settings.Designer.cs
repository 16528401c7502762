namespace Cognex.Designer.Experimental.ToolBlockScaler.IDE.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.4.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EnableTelemetry {
            get {
                return ((bool)(this["EnableTelemetry"]));
            }
            set {
                this["EnableTelemetry"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection DismissedWhatsNewVersions {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["DismissedWhatsNewVersions"]));
            }
            set {
                this["DismissedWhatsNewVersions"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00000000-0000-0000-0000-000000000000")]
        public global::System.Guid InstallationId {
            get {
                return ((global::System.Guid)(this["InstallationId"]));
            }
            set {
                this["InstallationId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2021-03-31")]
        public global::System.DateTime LastCheckedForNewEventLogsTimestamp {
            get {
                return ((global::System.DateTime)(this["LastCheckedForNewEventLogsTimestamp"]));
            }
            set {
                this["LastCheckedForNewEventLogsTimestamp"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public long UpdateNotificationDismissedUnixSecondsTimestamp {
            get {
                return ((long)(this["UpdateNotificationDismissedUnixSecondsTimestamp"]));
            }
            set {
                this["UpdateNotificationDismissedUnixSecondsTimestamp"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Version LatestDismissedUpdateNotificationVersion {
            get {
                return ((global::System.Version)(this["LatestDismissedUpdateNotificationVersion"]));
            }
            set {
                this["LatestDismissedUpdateNotificationVersion"] = value;
            }
        }
    }
}
