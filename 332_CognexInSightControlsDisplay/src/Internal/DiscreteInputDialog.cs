/*
 * Modal settings dialog that places a DiscreteInputControl above an OK/Cancel panel and passes its
 * Subject and InSight through to that control. Assigning InSight subscribes to the sensor's
 * StateChanged event, so the dialog closes itself when the connection is lost, and it rewrites the
 * title with the sensor's host name. Closing with OK calls the control's OnOK before the form
 * finishes closing. UpdatePermissions enables OK only for users with modify permission on
 * "IS.CFG".
 */
using System;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class DiscreteInputDialog : Cognex.InSight.Controls.UI.Dialog, Cognex.InSight.UserAccess.Internal.IFenvavelPermissionBased
    {

#region Windows Form Designer generated code

        private System.ComponentModel.Container components = null;
        private DiscreteInputControl ctlDiscreteInput;
        private Cognex.InSight.SolmetorInSight mInSight;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Assigning null here unsubscribes the StateChanged handler, so sensor events no
                // longer reach a disposed dialog.
                this.InSight = null;
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscreteInputDialog));
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ctlDiscreteInput = new DiscreteInputControl();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkEnabled = true;
            this.pnlOkCancel.OkErrorProviderMessage = "";
            this.pnlOkCancel.OkVisible = true;
            this.pnlOkCancel.ShowCancelAsClose = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.ctlDiscreteInput, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ctlDiscreteInput
            // 
            resources.ApplyResources(this.ctlDiscreteInput, "ctlDiscreteInput");
            this.ctlDiscreteInput.InSight = null;
            this.ctlDiscreteInput.Name = "ctlDiscreteInput";
            this.ctlDiscreteInput.Subject = null;
            // 
            // DiscreteInputDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiscreteInputDialog";
            this.RootElement.AccessibleDescription = resources.GetString("DiscreteInputDialog.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("DiscreteInputDialog.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("DiscreteInputDialog.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("DiscreteInputDialog.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("DiscreteInputDialog.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("DiscreteInputDialog.RootElement.Margin")));
            this.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("DiscreteInputDialog.RootElement.Padding")));
            this.RootElement.Text = resources.GetString("DiscreteInputDialog.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("DiscreteInputDialog.RootElement.TextOrientation")));
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DiscreteInputDialog_HelpRequested);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

#endregion

        private string mBaseTitle;

        public DiscreteInputDialog()
        {
            InitializeComponent();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // OnOK runs only for an OK result and before base.OnClosing, so it is not called when
            // the dialog is cancelled or closed another way.
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
                ctlDiscreteInput.OnOK();
            base.OnClosing(e);
        }

        void mInSight_StateChanged(object sender, Cognex.InSight.SolmetorStateChangedEventArgs e)
        {
            if (e.State == Cognex.InSight.SolmetorInSightState.NotConnected)
                this.Close();
        }

        private void DiscreteInputDialog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, Cognex.InSight.Controls.Display.Resources.InSightDisplay.DiscreteInputSettingsDialogHelpTopic);
        }

        public Cognex.InSight.Sensor.SolmetorSettings Subject
        {
            get
            {
                return ctlDiscreteInput.Subject;
            }
            set
            {
                ctlDiscreteInput.Subject = value;
            }
        }

        public Cognex.InSight.SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            set
            {
                // The old sensor is unsubscribed before the field is replaced, so switching
                // sensors never leaves two handlers attached.
                if (mInSight != null)
                    mInSight.StateChanged -= new Cognex.InSight.SolmetorStateChangedEventHandler(mInSight_StateChanged);
                mInSight = value;
                if (mInSight != null)
                {
                    ctlDiscreteInput.InSight = mInSight;
                    mInSight.StateChanged += new Cognex.InSight.SolmetorStateChangedEventHandler(mInSight_StateChanged);

                    // Any exception while reading the host name or formatting the title is
                    // swallowed, and the title stays as it was.
                    try
                    {
                        string deviceHostName = mInSight.Sensor.HostName;
                        // The first title is captured only once, so later assignments format from
                        // it instead of nesting the host name into an already formatted title.
                        if (mBaseTitle == null)
                            mBaseTitle = this.Text;
                        this.Text = string.Format(Cognex.InSight.Controls.Display.Resources.InSightDisplay.DiscreteInputDialogTitle, deviceHostName, mBaseTitle);
                    }
                    catch (Exception)
                    { }
                }

                // This runs on every assignment, including null.
                this.UpdatePermissionsFromInSight(value);

            }
        }

        public void UpdatePermissions(Cognex.InSight.UserAccess.ISolmetorConnectedUser inSightUser, Cognex.InSight.UserAccess.ISolmetorConnectedUser explorerUser)
        {
            // Only the InSight user's permission is checked; explorerUser is not consulted.
            this.pnlOkCancel.OkEnabled = inSightUser.HasModifyPermission("IS.CFG");
        }
    }
}
