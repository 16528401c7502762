namespace Cognex.Designer.Scripting.JavaScript.IDE.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.3.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance;
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        public Settings() {
            CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.YMefJXmzGS16H();
        }
        
        static Settings() {
            CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.YMefJXmzGS16H();
            defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        }
    }
}
