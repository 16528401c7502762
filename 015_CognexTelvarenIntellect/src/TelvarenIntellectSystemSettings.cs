using System.Collections.Generic;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.Intellect {
    /// <summary>
    /// Contains the user interface settings of a system.
    /// </summary>
    public class TelvarenIntellectSystemSettings : TelvarenVisionSystemSettings{
        /// <summary>
        /// SmartLink table configuration settings.
        /// </summary>
        public TelvarenTableConfiguration SmartLinkTableConfiguration = new TelvarenTableConfiguration();

        /// <summary>
        /// Constructs a new object.
        /// </summary>
        public TelvarenIntellectSystemSettings() : base() { }

        /// <summary>
        /// Constructs a new object with the specified key.
        /// </summary>
        /// <param name="key"></param>
        public TelvarenIntellectSystemSettings(string key): base(key) { }

        /// <summary>
        /// Constructs a new object and copies the specified object.
        /// </summary>
        /// <param name="other">Object to copy.</param>
        public TelvarenIntellectSystemSettings(TelvarenIntellectSystemSettings other) : base(other) {
            // A new table configuration is made so the copy does not share its configuration
            // object with the source.
            SmartLinkTableConfiguration = new TelvarenTableConfiguration(
                            other.SmartLinkTableConfiguration.TablePosition,
                            other.SmartLinkTableConfiguration.TableScale,
                            other.SmartLinkTableConfiguration.CellWidthScale,
                            other.SmartLinkTableConfiguration.CellHeightScale);
        }
    }

    /// <summary>
    /// Shell class that contains a collection of TelvarenIntellectSystemSettings objects.
    /// </summary>
    [Cognex.Telvaren.Services.TelvarenSettingsStorageName("IntellectSystemSettings")]
    public class TelvarenIntellectAllSystemsSettings {
        /// <summary>
        /// Keys are expected to be unique; SetSettings replaces the first match and GetSettings
        /// returns the first match.
        /// </summary>
        private List<TelvarenIntellectSystemSettings> _IntellectSystems = new List<TelvarenIntellectSystemSettings>();

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        public TelvarenIntellectAllSystemsSettings() { }

        /// <summary>
        /// Collection of Intellect System Settings
        /// </summary>
        public List<TelvarenIntellectSystemSettings> IntellectSystems {
            get { return _IntellectSystems; }
            // Assigning null stores an empty list, so the list is never null, which GetSettings
            // and SetSettings rely on.
            set { _IntellectSystems = value != null ? value : new List<TelvarenIntellectSystemSettings>(); }
        }

        /// <summary>
        /// Returns the TelvarenIntellectSystemSettings object that matches the key passed to
        /// this method, or a new object with that key if none matches.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public TelvarenIntellectSystemSettings GetSettings(string key) {
            foreach (TelvarenIntellectSystemSettings lSettings in _IntellectSystems) {
                // Keys are compared as plain strings, so case differences count as different keys.
                if (lSettings.Key == key) return lSettings;
            }
            // The new object is not added to the list; it is stored only when passed to
            // SetSettings.
            return new TelvarenIntellectSystemSettings(key);
        }

        /// <summary>
        /// Updates the TelvarenIntellectSystemSettings object collection with a new TelvarenIntellectSystemSettings object.
        /// If a TelvarenIntellectSystemSettings object exists with the key of the passed-in object, it is updated.
        /// If not, the passed-in object is added to the collection.
        /// </summary>
        /// <param name="settings"></param>
        public void SetSettings(TelvarenIntellectSystemSettings settings) {
            for (int ii = 0; ii < _IntellectSystems.Count; ii++) {
                if (_IntellectSystems[ii].Key == settings.Key) {
                    // The passed object replaces the stored one instead of having its values
                    // copied into it.
                    _IntellectSystems[ii] = settings;
                    return;
                }
            }
            _IntellectSystems.Add(settings);
        }
    }
}
//end of file
