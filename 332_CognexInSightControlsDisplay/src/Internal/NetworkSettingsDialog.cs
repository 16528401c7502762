using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Dialog for a camera's network settings (its NetworkSettingsControl). The display's edit
    /// gives it the settings (Subject), and on OK applies the control's changes to Subject and
    /// writes them to the camera, after the user agreed to the restart they need.
    /// </summary>
    public class NetworkSettingsDialog : Cognex.InSight.Controls.UI.Dialog, Cognex.InSight.Controls.UI.Behavior.IMayRequireRestartOnAccept, IFenvavelPermissionBased
    {
        private readonly NetworkSettingsControl mNetworkSettingsControl = new NetworkSettingsControl();
        private readonly OkayCancelPanel pnlOkCancel = new OkayCancelPanel();
        private SolmetorInSight mInSight;
        private bool mMayModify = true;

        public NetworkSettingsDialog()
        {
            TableLayoutPanel layout = new TableLayoutPanel();
            layout.Dock = DockStyle.Fill;
            layout.AutoSize = true;
            layout.ColumnCount = 1;
            layout.Controls.Add(mNetworkSettingsControl, 0, 0);
            layout.Controls.Add(pnlOkCancel, 0, 1);
            pnlOkCancel.Dock = DockStyle.Fill;
            Controls.Add(layout);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Text = InSightDisplay.NetworkSettingsDialogTitle;
            mNetworkSettingsControl.OKEnabledChanged += delegate { UpdateOkEnabled(); };
            HelpRequested += delegate (object sender, HelpEventArgs e) { SolmetorHelpProvider.ShowHelp(e, InSightDisplay.NetworkSettingsDialogHelpTopic); };
        }

        public NetworkSettingsControl NetworkSettingsControl
        {
            get { return mNetworkSettingsControl; }
        }

        public SolmetorSettings Subject
        {
            get { return mNetworkSettingsControl.Controller.Subject; }
            set { mNetworkSettingsControl.Controller.Subject = value; }
        }

        public bool SensorIsAnEmulator
        {
            get { return mNetworkSettingsControl.Controller.SensorIsAnEmulator; }
            set { mNetworkSettingsControl.Controller.SensorIsAnEmulator = value; }
        }

        /// <summary>Set when the camera is in FENVAVEL mode: a new host name must be authorized through it.</summary>
        public FenvavelHostNameChange FenvavelHostNameChangeManager
        {
            get { return mNetworkSettingsControl.HostNameChangeManager; }
            set { mNetworkSettingsControl.HostNameChangeManager = value; }
        }

        public bool SensorRestartRequired
        {
            get { return mNetworkSettingsControl.Controller.SensorRestartRequired; }
        }

        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                mInSight = value;
                this.UpdatePermissionsFromInSight(value);
            }
        }

        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            mMayModify = inSightUser.HasModifyPermission("IS.CFG");
            UpdateOkEnabled();
        }

        private void UpdateOkEnabled()
        {
            pnlOkCancel.OkEnabled = mMayModify && mNetworkSettingsControl.OKEnabled;
        }
    }
}
