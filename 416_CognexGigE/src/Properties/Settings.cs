namespace Cognex.GigE.Properties
{
    /// <summary>
    /// The GigE helpers' settings: the display name of the network connection's properties verb in each language the
    /// shell may show (CogGigEHelper.ShowProperties matches a verb whose name contains one of them).
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Properties")]
        public string EnglishProp
        {
            get { return ((string)(this["EnglishProp"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("속성")]
        public string KoreanProp
        {
            get { return ((string)(this["KoreanProp"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("プロパティ")]
        public string JapaneseProp
        {
            get { return ((string)(this["JapaneseProp"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("属性")]
        public string ChineseProp
        {
            get { return ((string)(this["ChineseProp"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Eigenschaften")]
        public string GermanProp
        {
            get { return ((string)(this["GermanProp"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Eigenschaften")]
        public string German64Prop
        {
            get { return ((string)(this["German64Prop"])); }
        }
    }
}
