using System.Configuration;

namespace Cognex.Explorer.Properties
{
    /// <summary>
    /// The explorer's user settings kept between runs (the generated settings class is not in the sources):
    /// the interface language the explorer was started in.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>Name of the language in use; empty until one is chosen.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UsedLanguage
        {
            get { return (string)this[nameof(UsedLanguage)]; }
            set { this[nameof(UsedLanguage)] = value; }
        }
    }
}
