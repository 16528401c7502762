using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Protocols
{
    using Strings = Cognex.InSight.Controls.Display.Internal.Strings;
    /// <summary>
    /// Controller for the POWERLINK Settings
    /// </summary>
    public class SolmetorPowerlinkSettingsController
    {
        /// <summary>
        /// Instance of IPowerlinkSettingsView
        /// </summary>
        private readonly IPowerlinkSettingsView mView;
        /// <summary>
        /// Solmetor POWERLINK Settings to manipulate
        /// </summary>
        private SolmetorPowerlinkSettings mSettings;

        /// <summary>
        /// Constructor
        /// </summary>
        public SolmetorPowerlinkSettingsController(IPowerlinkSettingsView view)
        {
            mView = view;
        }

        /// <summary>
        /// Solmetor POWERLINK Settings
        /// </summary>
        public SolmetorPowerlinkSettings Settings
        {
            get { return mSettings; }
            set 
            { 
                // Setting the settings pushes them into the view at once, so assign only after the
                // view is ready to receive values.
                mSettings = value;
                UpdateView();
            }
        }

        /// <summary>
        /// Updates the view with the contents of the settings.
        /// </summary>
        private void UpdateView()
        {
            // A null settings object leaves the view untouched; OnCommit still assumes settings
            // were assigned.
            if (mSettings != null)
            {
                mView.NodeID = mSettings.NodeID;

                // Runs validation on the loaded value so the error text and OK state match it, not
                // a stale earlier value.
                OnNodeIDChanged();
            }
        }

        /// <summary>
        /// Commit changes in the view to the contained settings object.
        /// </summary>
        public void OnCommit()
        {
            mSettings.NodeID = mView.NodeID;
        }

        /// <summary>
        /// Called when the node ID is changed so that we can update the view
        /// </summary>
        public void OnNodeIDChanged()
        {
            int nodeid = mView.NodeID;

            string nodeIdError = "";

            bool valid = false;
            // Valid node IDs are 1 through 239 inclusive; 0 and 240 both fail and disable OK.
            if (nodeid < 1 || nodeid > 239)
            {
                valid = false;
                nodeIdError = Strings.ValidNodeIdRangeError();
            }
            else
            {
                valid = true;
            }
            mView.NodeIDError = nodeIdError;
            mView.OKEnabled = valid;
        }

    }
}
