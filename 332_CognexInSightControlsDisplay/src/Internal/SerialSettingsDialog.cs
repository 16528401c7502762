using System;
using System.Windows.Forms;
using Resources = Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Explorer.Resources;
using System.Windows.Forms.Layout;
using System.Globalization;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// This dialog displays/edits sensor serial port settings.  
    /// </summary>
    public class SerialSettingsDialog : Cognex.InSight.Controls.UI.Dialog, Cognex.InSight.UserAccess.Internal.IFenvavelPermissionBased
    {
        /// <summary>
        /// Our sensor object that we will be giving serial port settings about
        /// </summary>    
        private SolmetorInSight mInSight;

        /// <summary>
        /// Sensor name or address.
        /// </summary>    
        private string mHostName;

        /// <summary>
        /// The control that our dialog is wrapped around.
        /// </summary>
        private SerialSettingsControl ctlSerialSettings;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkCancel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Construct a SerialPortSensorSettingsDialog object.
        /// </summary>
        public SerialSettingsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Flow control code should try to run in this method.
        /// May cause control to either close right away or at a later time.
        /// </summary>
        /// <param name="e">Arguments.</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Settings are copied into the subject only when the dialog closes with OK. Cancel
            // leaves the subject untouched.
            if( DialogResult == DialogResult.OK )
            {
                this.ctlSerialSettings.OnOK();
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// A delegate to handle state changes about the connected sensor.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {            
            if (e.State == SolmetorInSightState.Offline)            
            {
                // Closing here leaves DialogResult as it was, so edits are not applied unless OK
                // was already chosen.
                Close();
            }
        }

        /// <summary>
        /// Dispose of unmanaged resources we've allocated.
        /// </summary>
        /// <param name="disposing">Whether or not this object is disposing or just being finalized.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Going through the setter unsubscribes from StateChanged, so the sensor no longer
                // holds a reference to this dialog.
                this.InSight = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows help for this dialog by forwarding to the help system.
        /// </summary>
        private void SerialSettingsDialog_HelpRequested( object sender, HelpEventArgs hlpevent )
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, Resources.InSightDisplay.SerialPortSettingsDialogHelpTopic);
        }


        /// <summary>
        /// Gets/sets the subject of the dialog (the object that the dialog contains).
        /// </summary>
        public SolmetorSerialSettings Subject
        {
            get { return ctlSerialSettings.Subject; }
            set
            {
                // The title uses mHostName, so InSight should be assigned before Subject or the
                // host name is null.
                if (value != null)
                {
                    int port = value.Port;
                    string serialTitle = Resource.SerialDialogTitle;
                    string prettySerialTitle = String.Format(CultureInfo.CurrentCulture, serialTitle, port.ToString(CultureInfo.CurrentCulture));
                    this.Text = String.Format(Resources.InSightDisplay.SerialPortSettingsDialogTitle, mHostName, prettySerialTitle);
                }

                ctlSerialSettings.Subject = value;
            }
        }

        /// <summary>
        /// Gets/sets the sensor settings object.
        /// </summary>    
        public SolmetorSettings Settings
        {
            get { return ctlSerialSettings.Settings; }
            set { ctlSerialSettings.Settings = value; }
        }

        /// <summary>
        /// Gets/sets the sensor this control connects to.
        /// </summary>
        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                // The handler is detached from the old sensor before the reference is replaced, so
                // it is never subscribed twice.
                if (mInSight != null)
                {
                    mInSight.StateChanged -= this.mInSight_StateChanged;
                }
                mInSight = value;
                ctlSerialSettings.InSight = value;
                if ( mInSight != null)
                {
                    mInSight.StateChanged += this.mInSight_StateChanged;
                    try
                    {
                        // Any exception leaves the earlier host name in place.
                        mHostName = mInSight.Sensor.HostName;
                    }
                    catch (Exception)
                    {
                    }
                }
                this.UpdatePermissionsFromInSight(value);
            }
        }

        public void UpdatePermissions(Cognex.InSight.UserAccess.ISolmetorConnectedUser inSightUser,
             Cognex.InSight.UserAccess.ISolmetorConnectedUser explorerUser)
        {
            // OK is enabled only when the connected sensor user can modify "IS.CFG". The
            // explorerUser argument is not used.
            this.pnlOkCancel.OkEnabled = inSightUser.HasModifyPermission("IS.CFG");
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support. Do not change the method contents inside the source code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialSettingsDialog));
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ctlSerialSettings = new SerialSettingsControl();
            this.tableLayoutPanel1.SuspendLayout();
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
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.ctlSerialSettings, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ctlSerialSettings
            // 
            resources.ApplyResources(this.ctlSerialSettings, "ctlSerialSettings");
            this.ctlSerialSettings.Name = "ctlSerialSettings";
            // 
            // SerialSettingsDialog
            // 
            this.AutoResizeIfChildRequests = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SerialSettingsDialog";
            this.RootElement.AccessibleDescription = resources.GetString("SerialSettingsDialog.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("SerialSettingsDialog.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("SerialSettingsDialog.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("SerialSettingsDialog.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("SerialSettingsDialog.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("SerialSettingsDialog.RootElement.Margin")));
            this.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("SerialSettingsDialog.RootElement.Padding")));
            this.RootElement.Text = resources.GetString("SerialSettingsDialog.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("SerialSettingsDialog.RootElement.TextOrientation")));
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SerialSettingsDialog_HelpRequested);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
