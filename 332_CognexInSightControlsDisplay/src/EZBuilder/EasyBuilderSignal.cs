namespace Cognex.InSight.Controls.Display.EZBuilder {
    /// <summary>
    /// Represents a signal that can be activated within Easy Builder.
    /// </summary>
    public class EasyBuilderSignal {
        /// <summary>
        /// Immutable: the enabled state is a snapshot taken when the signal was added and is not
        /// refreshed.
        /// </summary>
        private readonly string mName;
        private readonly SolmetorCellLocation mCellLocation;
        private readonly bool mEnabled;

        /// <summary>
        /// Initializes an instance using the specified name, location, and enabled state.
        /// </summary>
        public EasyBuilderSignal(string signalName, SolmetorCellLocation location, bool enabled) {
            mName = signalName;
            mCellLocation = location;
            mEnabled = enabled;
        }

        /// <summary>
        /// Retrieves the full signal name used on the Easy Builder signal menu.
        /// </summary>
        public string Name {
            get {
                return mName;
            }
        }

        /// <summary>
        /// Retrieves the <see cref="SolmetorCellLocation"/> structure representing the cell associated with this signal.
        /// </summary>
        public SolmetorCellLocation CellLocation {
            get {
                return mCellLocation;
            }
        }

        /// <summary>
        /// Retrieves whether this signal can be activated.
        /// </summary>
        public bool Enabled {
            get {
                return mEnabled;
            }
        }
    }
}
