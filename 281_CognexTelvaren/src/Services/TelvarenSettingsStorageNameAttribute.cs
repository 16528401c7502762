using System;

namespace Cognex.Telvaren.Services {
    /// <summary>
    /// Attribute that specifies the name to use when saving or loading
    /// Telvaren settings.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=false)]
    public sealed class TelvarenSettingsStorageNameAttribute : Attribute {
        /// <summary>
        /// Attribute arguments are fixed at compile time, so this value never changes at runtime.
        /// </summary>
        readonly string _settingsName;

        /// <summary>
        /// Name of the settings file/location.
        /// </summary>
        public string SettingsName { get { return _settingsName; } }

        /// <summary>
        /// Creates a new <see cref="TelvarenSettingsStorageNameAttribute"/>.
        /// </summary>
        public TelvarenSettingsStorageNameAttribute(string settingsName) {
            // A null or empty name is accepted unchecked.
            _settingsName = settingsName;
        }
    }
}
