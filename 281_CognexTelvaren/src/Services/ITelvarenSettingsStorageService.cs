using System;

namespace Cognex.Telvaren.Services {
    /// <summary>
    /// A service that saves and loads vision system parameters from persistent
    /// storage.
    /// </summary>
    public interface ITelvarenSettingsStorageService {
        /// <summary>
        /// Save vision system parameters to a file.
        /// </summary>
        /// <param name="value">The object representing the vision systems parameters.</param>
        void SaveSettings(object value);

        /// <summary>
        /// Load vision system parameters from a file.
        /// </summary>
        /// <param name="settingsType">The expected type of the parameters to load.</param>
        /// <returns>The object representing the vision systems parameters.</returns>
        object GetSettings(Type settingsType);

        /// <summary>
        /// Remove vision system parameters from persistent storage.
        /// </summary>
        /// <param name="settingsType">The type of the parameters to remove.</param>
        void RemoveSettings(Type settingsType);
    }
}
