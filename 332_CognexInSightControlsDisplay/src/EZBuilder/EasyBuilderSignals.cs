using Cognex.InSight.Cell;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.InSight.Controls.Display.EZBuilder {
    /// <summary>
    /// Represents a collection of <see cref="EasyBuilderSignal"/> objects.
    /// </summary>
    public class EasyBuilderSignals {
        private readonly EasyBuilderSystem mEasyBuilderSystem;
        private readonly List<EasyBuilderSignal> mSignals = new List<EasyBuilderSignal>();

        /// <summary>
        /// Creates a copy of the <see cref="EasyBuilderSignals"/> object that is passed in.
        /// </summary>
        public EasyBuilderSignals(EasyBuilderSignals original) {
            // A shallow copy: the new list shares the same signal objects and the same system as
            // the original.
            mEasyBuilderSystem = original.mEasyBuilderSystem;
            foreach (EasyBuilderSignal signal in original.mSignals) {
                mSignals.Add(signal);
            }
        }

        /// <summary>
        /// Initializes an instance with the supplied <see cref="EasyBuilderSystem"/> instance.
        /// </summary>
        public EasyBuilderSignals(EasyBuilderSystem system) {
            mEasyBuilderSystem = system;
        }

        /// <summary>
        /// Searches for the first signal defined with the specified name.
        /// </summary>
        public EasyBuilderSignal Find(string name) {
            EasyBuilderSignal matchedSignal = null;
            foreach (EasyBuilderSignal signal in mSignals) {
                // Name matching is exact and case-sensitive. Duplicate names are allowed, so only
                // the first added is returned.
                if (signal.Name.Equals(name)) {
                    matchedSignal = signal;
                    break;
                }
            }
            return matchedSignal;
        }

        /// <summary>
        /// Searches for the first signal with the specified cell location.
        /// </summary>
        public EasyBuilderSignal Find(SolmetorCellLocation location) {
            EasyBuilderSignal matchedSignal = null;
            foreach (EasyBuilderSignal signal in mSignals) {
                // Several signals may share a cell; only the first added is returned. The result
                // is null when there is no match.
                if (signal.CellLocation.Equals(location)) {
                    matchedSignal = signal;
                    break;
                }
            }
            return matchedSignal;
        }

        /// <summary>
        /// Removes the signal from the collection.
        /// </summary>
        public void Remove(EasyBuilderSignal signal) {
            mSignals.Remove(signal);
        }

        /// <summary>
        /// Returns a signal name using the base and property names.
        /// </summary>
        /// <param name="baseName">Base name of the signal, such as the tool name.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>The formatted signal name, or an empty string if either name is missing.</returns>
        public static string GetSignalName(string baseName, string propertyName) {
            string signalName = string.Empty;

            // Both parts must be non-empty. Otherwise the empty name returned here makes Add
            // ignore the signal.
            if ((string.IsNullOrEmpty(baseName) == false) && (string.IsNullOrEmpty(propertyName) == false)) {
                signalName = string.Format(Resources.InSightDisplay.SignalFormat, baseName, propertyName);
            }

            return signalName;
        }

        /// <summary>
        /// Retrieves the collection of <see cref="EasyBuilderSignal"/> objects.
        /// </summary>
        public List<EasyBuilderSignal> Signals {
            get { return mSignals; }
        }

        /// <summary>
        /// Adds a new signal to the collection, named from the tool and property names.
        /// </summary>
        public void Add(string toolName, string propertyName, SolmetorCellLocation location) {
            Add(GetSignalName(toolName, propertyName), location);
        }

        /// <summary>
        /// Adds a new signal to the collection.
        /// </summary>
        /// <param name="signalName">Name of the signal.</param>
        /// <param name="location">Location of the cell.</param>
        public void Add(string signalName, SolmetorCellLocation location) {
            Add(signalName, location, false);
        }

        /// <summary>
        /// Adds a new signal to the collection.
        /// </summary>
        /// <param name="signalName">Name of the signal.</param>
        /// <param name="location">Location of the cell.</param>
        /// <param name="allowInvalidLocation">true if signals associated with invalid locations
        /// are allowed into the collection.</param>
        public void Add(string signalName, SolmetorCellLocation location, bool allowInvalidLocation) {
            // Empty or null names are silently dropped; duplicates are not checked.
            if (string.IsNullOrEmpty(signalName) == false) {
                if (allowInvalidLocation || location.IsValid) {
                    bool enabled = true;

                    // Signals at an invalid location, when allowed, are always enabled. A valid
                    // location whose cell is missing or disabled gives a disabled signal.
                    if (location.IsValid) {
                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[location];
                        enabled = (cell != null) && cell.Enabled;
                    }

                    mSignals.Add(new EasyBuilderSignal(signalName, location, enabled));
                }
            }
        }
    }
}
