/*
 * Edits MC-Protocol scanner settings in a two-tab dialog whose settings control and
 * device-addressing control share the same InSight and settings objects, pushed to both by the
 * setters. The settings control drives the device control: its Committing event commits the device
 * control, its Reset event resets it, and its EnableChanged event switches both the OK/Cancel
 * panel and the device control. Closing with OK commits the settings control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Protocols
{
    /// <summary>
    /// Edit MC-Protocol scanner settings dialog.
    /// </summary>
    public partial class MCProtocolScannerSettingsDialog : Form
    {
        #region Private Fields
        private SolmetorInSight mInSight;
        private MCProtocolScannerSettings mSettings;
        #endregion

        #region Construction
        /// <summary>
        /// Default constructor for MCProtocolScannerSettingsDialog.
        /// </summary>
        public MCProtocolScannerSettingsDialog()
        {
            InitializeComponent();
            // This default object is not handed to the child controls; they keep the null settings
            // from InitializeComponent until the Settings setter runs.
            mSettings = new MCProtocolScannerSettings();

            // The handlers are attached after InitializeComponent, because the controls they
            // reference exist only from that point.
            CtrlMCScannerSettings.Reset += new EventHandler(CtrlMCScannerSettings_Reset);
            CtrlMCScannerSettings.Committing += new EventHandler(CtrlMCScannerSettings_Committing);
            CtrlMCScannerSettings.EnableChanged += new CancelEventHandler(CtrlMCScannerSettings_EnableChanged);
        }
        #endregion

        #region Public API
        /// <summary>
        /// InSight accessor.
        /// </summary>
        public SolmetorInSight InSight
        {
            set
            {
                // Set-only; the value is passed to both child controls so they work against the
                // same connection.
                mInSight = value;
                CtrlMCScannerSettings.InSight = mInSight;
                mcProtocolScannerDeviceControl1.InSight = mInSight;
            }
        }

        /// <summary>
        /// MC-Protocol scanner settings accessor.
        /// </summary>
        public MCProtocolScannerSettings Settings
        {
            set
            {
                // Both controls get the same instance, so each one's commits write to one shared
                // settings object.
                mSettings = value;
                CtrlMCScannerSettings.Settings = mSettings;
                mcProtocolScannerDeviceControl1.Settings = mSettings;
            }
        }
        #endregion Public API

        #region Form Overrides
        /// <summary><see cref="Form.OnClosing">See Base Class</see></summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Only an OK result commits; any other close leaves the edits uncommitted.
            if (this.DialogResult == DialogResult.OK)
            {
                CtrlMCScannerSettings.Commit();
            }

            base.OnClosing(e);
        }
        #endregion Form Overrides

        #region Event handlers
        #region UI event handling
        /// <summary><see cref="MCProtocolScannerSettingsControl.EnableChanged">See Base Class</see></summary>
        private void CtrlMCScannerSettings_EnableChanged(object sender, CancelEventArgs e)
        {
            // The event's Cancel value is used directly as the enabled state, so true enables the
            // OK/Cancel panel and the device control and false disables both.
            pnlOkCancel.Enabled = e.Cancel;
            mcProtocolScannerDeviceControl1.Enabled = e.Cancel;
        }

        /// <summary><see cref="MCProtocolScannerSettingsControl.Committing">See Base Class</see></summary>
        private void CtrlMCScannerSettings_Committing(object sender, EventArgs e)
        {
            // Keeps the device-addressing tab's values in step whenever the settings control
            // raises Committing.
            if (this.mcProtocolScannerDeviceControl1 != null)
                mcProtocolScannerDeviceControl1.Commit();
        }

        /// <summary><see cref="MCProtocolScannerSettingsControl.Reset">See Base Class</see></summary>
        private void CtrlMCScannerSettings_Reset(object sender, EventArgs e)
        {
            if (this.mcProtocolScannerDeviceControl1 != null)
                mcProtocolScannerDeviceControl1.Reset();
        }
        #endregion
        #endregion
    }
}
