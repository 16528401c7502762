// Written for this project: no part holds the EZ-Builder's POWERLINK settings pane. Only what
// Powerlink.cs uses is here: the protocol's enable box and the display's node ID editor
// (SolmetorPowerlinkSettingsControl), with the events through which the protocol writes the camera.
using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Protocols;
using Cognex.InSight.Controls.Edit;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public class PowerlinkSettingsControl : UserControl
    {
        private readonly CheckBox chkPowerlinkEnabled;
        private readonly SolmetorPowerlinkSettingsControl ctrlSettings;
        private readonly Label lblResetCamera;
        private EasyBuilderSystem mEasyBuilderSystem;
        private bool mErrorFree = true;
        private bool mUpdating;

        /// <summary>Raised when the user checks or clears the enable box (not when PowerlinkEnabled is set).</summary>
        public event EventHandler PowerlinkEnabledChanged;

        /// <summary>Raised when the user leaves the node ID editor with a valid, changed node ID.</summary>
        public event EventHandler PowerlinkSettingsChanged;

        /// <summary>Raised when the user leaves the node ID editor while its value is in error.</summary>
        public event EventHandler BeforeCommitError;

        public PowerlinkSettingsControl()
        {
            chkPowerlinkEnabled = new CheckBox { AutoSize = true, Dock = DockStyle.Top, Text = Resources.EZBuilderView.Powerlink };
            ctrlSettings = new SolmetorPowerlinkSettingsControl { Dock = DockStyle.Top, Enabled = false };
            lblResetCamera = new Label { AutoSize = true, Dock = DockStyle.Top, Visible = false, Text = Resources.EZBuilderView.SetupCommProtocolChangeRequiredCaption };

            // Docked at the top in reverse order: the box first, then the editor, then the notice.
            Controls.Add(lblResetCamera);
            Controls.Add(ctrlSettings);
            Controls.Add(chkPowerlinkEnabled);

            chkPowerlinkEnabled.CheckedChanged += chkPowerlinkEnabled_CheckedChanged;
            ctrlSettings.DataValidChange += ctrlSettings_DataValidChange;
            ctrlSettings.Leave += ctrlSettings_Leave;
        }

        public EasyBuilderSystem EZSystem
        {
            get { return mEasyBuilderSystem; }
            set { mEasyBuilderSystem = value; }
        }

        /// <summary>The settings shown in the node ID editor; Flush writes the edited value into them.</summary>
        public SolmetorPowerlinkSettings Settings
        {
            get { return ctrlSettings.Settings; }
            set { ctrlSettings.Settings = value; }
        }

        public bool PowerlinkEnabled
        {
            get { return chkPowerlinkEnabled.Checked; }
            set
            {
                mUpdating = true;
                try
                {
                    chkPowerlinkEnabled.Checked = value;
                }
                finally
                {
                    mUpdating = false;
                }
                ctrlSettings.Enabled = value;
            }
        }

        /// <summary>True while the node ID in the editor is valid.</summary>
        public bool ErrorFree
        {
            get { return mErrorFree; }
        }

        /// <summary>Shows the notice that the camera must be restarted for the settings to take effect.</summary>
        public bool ShowResetCameraMessage
        {
            get { return lblResetCamera.Visible; }
            set { lblResetCamera.Visible = value; }
        }

        /// <summary>Writes the edited node ID into Settings.</summary>
        public void Flush()
        {
            if (ctrlSettings.Settings != null)
            {
                ctrlSettings.Commit();
            }
        }

        private void chkPowerlinkEnabled_CheckedChanged(object sender, EventArgs e)
        {
            ctrlSettings.Enabled = chkPowerlinkEnabled.Checked;
            if (!mUpdating && PowerlinkEnabledChanged != null)
            {
                PowerlinkEnabledChanged(this, EventArgs.Empty);
            }
        }

        private void ctrlSettings_DataValidChange(object sender, ControlDataValidEventArgs e)
        {
            mErrorFree = e.ControlDataIsValid;
        }

        private void ctrlSettings_Leave(object sender, EventArgs e)
        {
            SolmetorPowerlinkSettings settings = ctrlSettings.Settings;
            if (settings == null)
            {
                return;
            }
            if (!mErrorFree)
            {
                if (BeforeCommitError != null)
                {
                    BeforeCommitError(this, EventArgs.Empty);
                }
                // The handler may have replaced the value in error: show what the settings hold now.
                ctrlSettings.Settings = settings;
            }
            else if (ctrlSettings.NodeID != settings.NodeID && PowerlinkSettingsChanged != null)
            {
                PowerlinkSettingsChanged(this, EventArgs.Empty);
            }
        }
    }
}
