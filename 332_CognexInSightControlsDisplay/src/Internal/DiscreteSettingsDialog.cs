/*
 * Shows the discrete I/O settings control in a dialog with OK and Cancel buttons, and passes the
 * settings and the connected sensor object through to the control. Setting InSight moves the
 * StateChanged subscription to the new object and updates the title text and permissions. A later
 * disconnect closes the dialog as cancelled. On an OK close the control's OnOK runs before the
 * base closing logic, and Cleanup detaches the sensor by setting InSight to null.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Internal.Extensions;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class DiscreteSettingsDialog
        : Dialog
        , IFenvavelPermissionBased
    {
        #region PRIVATE DATA MEMBERS
        //=============================================================================
        //=============================================================================
        private SolmetorInSight mInSight;
        private IContainer components;
        private DiscreteSettingsControl ctlDiscreteSettings;
        private OkayCancelPanel pnlOkCancel;
        #endregion // PRIVATE DATA MEMBERS
        #region CONSTRUCION AND DESTRUCTION
        //=============================================================================
        //=============================================================================
        public DiscreteSettingsDialog()
        {
            InitializeComponent();
        }
        #endregion // CONSTRUCION AND DESTRUCTION
        #region PUBLIC METHODS
        //=============================================================================
        //=============================================================================
        /// <summary>
        /// Gets or sets the discrete settings for this dialog.
        /// </summary>
        public SolmetorSettings Settings
        {
            // The dialog keeps no settings of its own; both accessors go straight to the control.
            get { return ctlDiscreteSettings.Settings; }
            set { ctlDiscreteSettings.Settings = value; }
        }

        public SolmetorInSight InSight
        {
            get { return mInSight; }

            set
            {
                // Unsubscribing from the old object first stops a replaced or cleared sensor from
                // closing this dialog later.
                if (mInSight != null)
                {
                    mInSight.StateChanged -= mInSight_StateChanged;
                }

                mInSight = value;

                if (mInSight != null)
                {
                    mInSight.StateChanged += mInSight_StateChanged;
                    this.UpdateText(mInSight, InSightDisplay.DiscreteIOSettings);
                }

                // Null is passed on as well, so the control and the permission update also see a
                // cleared sensor.
                ctlDiscreteSettings.InSight = value;
                this.UpdatePermissionsFromInSight(value);
            }
        }

        void IFenvavelPermissionBased.UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // OK is enabled only when the sensor-side user has modify permission for the "IS.CFG"
            // key.
            pnlOkCancel.OkEnabled = inSightUser.HasModifyPermission("IS.CFG");
        }

        protected override void Cleanup()
        {
            // Goes through the InSight setter so that the StateChanged handler is removed before
            // the base cleanup runs.
            InSight = null;
            base.Cleanup();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Only an OK result applies the control's edits. Cancel, including the one set on
            // disconnect, skips OnOK.
            if (DialogResult == DialogResult.OK)
            {
                ctlDiscreteSettings.OnOK();
            }

            base.OnClosing(e);
        }

        protected override void OnHelpRequested(HelpEventArgs e)
        {
            base.OnHelpRequested(e);
            // The base handler runs first, then the dialog's own help page is shown.
            SolmetorHelpProvider.ShowHelp(e, @"Dialogs\DiscreteIOSettingsDialog.htm");
        }
        #endregion // PUBLIC METHODS
        #region METHODS
        //=============================================================================
        //=============================================================================
        private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            if (e.State == SolmetorInSightState.Disconnected)
            {
                // Setting Cancel before Close makes OnClosing skip OnOK, so edits are not applied
                // after the connection is lost.
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        protected override SpecificDialogOptions GetDialogOptions()
        {
            // Turns on minimize and maximize for this dialog.
            return new SpecificDialogOptions
            {
                AllowMinimizeAndMaximize = true
            };
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the OK/Cancel panel and the settings control and applies localized resources to
        /// each. It then adds both to the form between BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscreteSettingsDialog));
            this.pnlOkCancel = new OkayCancelPanel();
            this.ctlDiscreteSettings = new DiscreteSettingsControl();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkayWarningProviderMessage = "";
            this.pnlOkCancel.OkErrorProviderMessage = "";
            // 
            // ctlDiscreteSettings
            // 
            resources.ApplyResources(this.ctlDiscreteSettings, "ctlDiscreteSettings");
            this.ctlDiscreteSettings.Name = "ctlDiscreteSettings";
            // 
            // DiscreteSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctlDiscreteSettings);
            this.Controls.Add(this.pnlOkCancel);
            this.Name = "DiscreteSettingsDialog";
            this.RootElement.ApplyShapeToControl = true;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion // Windows Form Designer generated code
        #endregion // METHODS
    }
}
