/*
 * Shows the image settings of an In-Sight sensor in a fixed-size dialog that hosts an
 * ImageSettingsControl above an OK/Cancel panel. The caller assigns InSight and Subject, and both
 * values are passed on to the hosted control. While a sensor is assigned, the dialog listens to
 * its StateChanged event and closes itself when the sensor disconnects. Permissions for the
 * assigned sensor decide whether OK can be pressed, and closing with OK makes the control apply
 * its edits before the form finishes closing.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Provides a dialog for viewing and changing the configuration of the image acquired
    /// by an In-Sight sensor.
    /// </summary>
    public class ImageSettingsDialog : Dialog, IFenvavelPermissionBased
    {
        private System.ComponentModel.Container components;
        private ImageSettingsControl ctlImageSettings;
        private TableLayoutPanel pnlLayout;
        private SolmetorInSight mInSight;
        private OkayCancelPanel pnlOkayCancel;

        #region Dispose & InitializeComponent

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Going through the InSight setter detaches StateChanged from the current sensor,
                // so the sensor's event no longer refers to this dialog once it is disposed.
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageSettingsDialog));
            ctlImageSettings = new ImageSettingsControl();
            pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.pnlLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ctlImageSettings
            // 
            resources.ApplyResources(this.ctlImageSettings, "ctlImageSettings");
            this.ctlImageSettings.Name = "ctlImageSettings";
            // 
            // pnlLayout
            // 
            resources.ApplyResources(this.pnlLayout, "pnlLayout");
            this.pnlLayout.Controls.Add(pnlOkayCancel, 0, 1);
            this.pnlLayout.Controls.Add(ctlImageSettings, 0, 0);
            this.pnlLayout.Name = "pnlLayout";
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(pnlOkayCancel, "pnlOkayCancel");
            pnlOkayCancel.Name = "pnlOkayCancel";
            pnlOkayCancel.OkayErrorProviderMessage = "";
            pnlOkayCancel.OkayWarningProviderMessage = "";
            pnlOkayCancel.OkayWarningProviderSeverity = Cognex.InSight.Controls.UI.IconSeverities.None;
            pnlOkayCancel.OkErrorProviderMessage = "";
            pnlOkayCancel.OkErrorProviderSeverity = Cognex.InSight.Controls.UI.IconSeverities.None;
            // 
            // ImageSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageSettingsDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ImageSettingsDialog_HelpRequested);
            this.pnlLayout.ResumeLayout(false);
            this.pnlLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Constructor


        public ImageSettingsDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        protected override void OnClosing(CancelEventArgs e)
        {
            // The control's OnOK runs only when the dialog closes with OK; Cancel, or a Close()
            // from the disconnect handler that leaves another result, does not reach it.
            if (DialogResult == DialogResult.OK)
                ctlImageSettings.OnOK();
            base.OnClosing(e);
        }

        /// <summary>
        /// Handle the InSight state changing.
        /// </summary>
        private void mInSight_StateChanged(object sender, Cognex.InSight.SolmetorStateChangedEventArgs e)
        {
            // Only the Disconnected state closes the dialog; every other state change is ignored.
            if (e.State == SolmetorInSightState.Disconnected)
            {
                Close();
            }
        }

        /// <summary>
        /// Called when the dialog is asked to provide help.
        /// </summary>
        /// <param name="hlpevent">Contains data about the event</param>
        private void ImageSettingsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.ImageSettingsDialogHelpTopic);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets details from an InSight sensor.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cognex.InSight.Sensor.SolmetorSettings Subject
        {
            get
            {
                return (ctlImageSettings.Subject);
            }
            set
            {
                if (value != null)
                {
                    // The current Text is passed as the second format argument, so the resource
                    // format string can combine the host name with the caption that is already
                    // set.
                    Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, InSightDisplay.ImageSettingsDialogTitle,
                     value.NetworkSettings.HostName, Text);
                }
                // A null subject still reaches the control, but the title is left unchanged.
                ctlImageSettings.Subject = value;
            }
        }


        /// <summary>
        /// Identifies an InSight sensor that the control should use.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            set
            {
                // The handler is detached from the previous sensor before the switch, so only the
                // current sensor can close the dialog; reassigning the same sensor detaches and
                // reattaches it, which leaves exactly one subscription.
                if (mInSight != null)
                {
                    mInSight.StateChanged -= mInSight_StateChanged;
                }
                mInSight = value;
                ctlImageSettings.InSight = value;
                if (mInSight != null)
                {
                    mInSight.StateChanged += mInSight_StateChanged;
                }
                // Permissions are recomputed for the new value on every assignment, including
                // null.
                this.UpdatePermissionsFromInSight(value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool SensorRestartRequired
        {
            get
            {
                // Read-only; the value comes straight from the hosted settings control.
                return ctlImageSettings.SensorRestartRequired;
            }
        }

        #endregion

        #region IFenvavelPermissionBased
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // OK is enabled only when the sensor user has modify permission for "IS.CFG";
            // explorerUser plays no part in the decision.
            pnlOkayCancel.OkEnabled = inSightUser.HasModifyPermission("IS.CFG");
        }
        #endregion
    }
}
