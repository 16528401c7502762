using System.CodeDom.Compiler;

namespace Cognex.Designer.Editor.WPF.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.10.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.SettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return Settings.defaultInstance;
            }
        }
    }
}
