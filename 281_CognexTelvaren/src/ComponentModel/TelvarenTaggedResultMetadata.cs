using System;

namespace Cognex.Telvaren.ComponentModel {
    /// <summary>
    /// Defines a Telvaren tagged result.
    /// </summary>
    public class TelvarenTaggedResultMetadata : ITelvarenNamedItem {

        /// <summary>
        /// These backing fields start as null, so DisplayName, BrowseName and Description all
        /// return null until they are set.
        /// </summary>
        private string _displayName;
        private string _browseName;
        private string _description;

        /// <summary>
        /// Type of the data of the tagged result.
        /// </summary>
        public Type Type { get; set; }

        /// <summary>
        /// Indicates whether the data associated with the tag is read only.
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Indicates whether the tagged result has a valid set action.
        /// </summary>
        public bool HasAction { get; set; }

        /// <summary>
        /// Human readable name of the tag.
        /// </summary>
        public string DisplayName {
            get { return _displayName; }
            set {
                // The equality check only skips redundant assignments. Nothing is raised when the
                // value changes.
                if (_displayName != value) {
                    _displayName = value;
                }
            }
        }

        /// <summary>
        /// Machine readable name of the tag.
        /// </summary>
        public string BrowseName {
            get { return _browseName; }
            set {
                // This uses ordinal string comparison, so names that differ only in case count as
                // different.
                if (_browseName != value) {
                    _browseName = value;
                }
            }
        }

        /// <summary>
        /// Description of this result.
        /// </summary>
        public string Description {
            get { return _description; }
            set {
                if (_description != value) {
                    _description = value;
                }
            }
        }


        /// <summary>
        /// Returns a string containing the name of the result.
        /// </summary>
        /// <returns>A string containing the name of the result..</returns>
        public override string ToString() {
            // Returns null when BrowseName has not been set, which breaks the usual expectation
            // that ToString returns a non-null string.
            return _browseName;
        }
    }
}
