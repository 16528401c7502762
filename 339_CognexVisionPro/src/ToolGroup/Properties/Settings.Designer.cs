namespace Cognex.VisionPro.ToolGroup.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.o" +
            "rg/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <str" +
            "ing>System.Boolean, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b7" +
            "7a5c561934e089</string>\r\n  <string>System.Char, mscorlib, Version=2.0.0.0, Cultu" +
            "re=neutral, PublicKeyToken=b77a5c561934e089</string>\r\n  <string>System.DateTime" +
            ", mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</st" +
            "ring>\r\n  <string>System.Double, mscorlib, Version=2.0.0.0, Culture=neutral, Publ" +
            "icKeyToken=b77a5c561934e089</string>\r\n  <string>System.Int32, mscorlib, Version=" +
            "2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</string>\r\n  <string>Sy" +
            "stem.String, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561" +
            "934e089</string>\r\n  <string>System.TimeSpan, mscorlib, Version=2.0.0.0, Culture=" +
            "neutral, PublicKeyToken=b77a5c561934e089</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection PopularSystemTypes {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["PopularSystemTypes"]));
            }
            set {
                this["PopularSystemTypes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>Cognex.VisionPro.CogImage8Grey, Cognex.VisionPro.Core, Version=37.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505</string>
  <string>Cognex.VisionPro.CogImage24PlanarColor, Cognex.VisionPro.Core, Version=37.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505</string>
  <string>Cognex.VisionPro.ICogImage, Cognex.VisionPro.Core, Version=37.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505</string>
  <string>Cognex.VisionPro.ICogTransform2D, Cognex.VisionPro.Core, Version=37.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection PopularVisionProTypes {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["PopularVisionProTypes"]));
            }
            set {
                this["PopularVisionProTypes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.o" +
            "rg/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection RecentlyUsedTypes {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RecentlyUsedTypes"]));
            }
            set {
                this["RecentlyUsedTypes"] = value;
            }
        }
    }
}
