/*
 * Shows a StartupControl above an OK/Cancel panel as the startup settings dialog for one sensor
 * connection. Setting InSight subscribes to the connection's state changes, puts the sensor's host
 * name in the title, passes the connection to the control and refreshes permissions. OK is enabled
 * only while the user has the IS.SAVE modify permission and the control reports valid settings. On
 * closing, the dialog result is forwarded to the control so that accepted changes reach the
 * settings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class StartupDialog : Dialog, IFenvavelPermissionBased
    {
        #region Private Members

        private bool mHasPermission;
        private SolmetorInSight mInSight;
        /// <summary>
        /// Title before any host name is added; captured on the first assignment so later
        /// assignments format from this base rather than from an already formatted title.
        /// </summary>
        private string mBaseTitle;

        private System.ComponentModel.Container components = null;
        private StartupControl ctlStartup;
        private OkayCancelPanel pnlOkCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        #endregion

        #region Constructors

        public StartupDialog()
        {
            InitializeComponent();

            ctlStartup.IsValidChanged += ctlStartup_IsValidChanged;
            ctlStartup.JobDoubleClicked += ctlStartup_JobDoubleClicked;
        }

        #endregion

        #region System

        protected override void OnClosing(CancelEventArgs e)
        {
            // Forwarded before base.OnClosing, using DialogResult as set for this close; only OK
            // with valid settings makes the controller store the view's values.
            ctlStartup.OnClosing(DialogResult);

            base.OnClosing(e);
        }

        private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            // The dialog closes itself when the sensor is no longer connected.
            if (e.State == SolmetorInSightState.NotConnected)
            {
                Close();
            }
        }

        private void StartupDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.StartupDialogHelpTopic);
        }
        #endregion

        #region Internal Properties/Methods

        internal bool DoubleClickToAccept { get; set; }

        #endregion

        #region Public Properties/Methods

        public SolmetorSettings Settings
        {
            get { return ctlStartup.Settings; }
        }

        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                // Detaches from the previous connection so a replaced or cleared connection can no
                // longer close this dialog.
                if (mInSight != null)
                {
                    mInSight.StateChanged -= mInSight_StateChanged;
                }

                mInSight = value;

                if (mInSight != null)
                {
                    mInSight.StateChanged += mInSight_StateChanged;

                    // An exception while reading the host name or formatting leaves the title as
                    // it was; the connection is still handed to the control below.
                    try
                    {
                        string hostname = mInSight.Sensor.HostName;
                        if (mBaseTitle == null)
                            mBaseTitle = Text;
                        Text = string.Format(InSightDisplay.StartupSettingsDialogTitle, hostname, mBaseTitle);
                    }

                    catch
                    {
                    }
                }

                ctlStartup.InSight = value;

                ((IFenvavelPermissionBased) this).UpdatePermissionsFromInSight(value);
            }
        }

        #endregion

        #region Private Methods

        private void UpdateOKButton()
        {
            // Called whenever either input changes, from the permission update or from the
            // control's IsValidChanged.
            pnlOkCancel.OkayEnabled = mHasPermission && (ctlStartup != null) && ctlStartup.IsValid;
        }

        #endregion

        #region Event Handlers

        private void ctlStartup_IsValidChanged(object sender, EventArgs e)
        {
            UpdateOKButton();
        }

        private void ctlStartup_JobDoubleClicked(object sender, EventArgs e)
        {
            // With DoubleClickToAccept off, double-clicking a job only selects it.
            if (DoubleClickToAccept)
            {
                pnlOkCancel.PerformAccept();
            }
        }

        #endregion

        #region IFenvavelPermissionBased Members

        void IFenvavelPermissionBased.UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            mHasPermission = inSightUser.HasModifyPermission("IS.SAVE");

            UpdateOKButton();
        }

        #endregion

        #region Windows Form Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Runs the InSight setter, which unsubscribes from StateChanged so the
                // connection's event no longer references this dialog.
                InSight = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StartupDialog));
            ctlStartup = new StartupControl();
            pnlOkCancel = new OkayCancelPanel();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // ctlStartup
            // 
            resources.ApplyResources(ctlStartup, "ctlStartup");
            ctlStartup.Name = "ctlStartup";
            // 
            // pnlOkCancel
            // 
            resources.ApplyResources(pnlOkCancel, "pnlOkCancel");
            pnlOkCancel.Name = "pnlOkCancel";
            pnlOkCancel.OkayErrorProviderMessage = "";
            pnlOkCancel.OkayWarningProviderMessage = "";
            pnlOkCancel.OkErrorProviderMessage = "";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(ctlStartup, 0, 0);
            tableLayoutPanel1.Controls.Add(pnlOkCancel, 0, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // StartupDialog
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(tableLayoutPanel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "StartupDialog";
            RootElement.ApplyShapeToControl = true;
            HelpRequested += StartupDialog_HelpRequested;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
