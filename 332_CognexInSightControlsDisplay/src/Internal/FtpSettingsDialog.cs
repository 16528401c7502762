/*
 * Modal dialog that edits a sensor's FTP settings and shows its Telnet port through an embedded
 * settings control. Callers set Subject to give the control the FTP part of the settings, and set
 * InSight to watch the sensor's state, put its host name in the title and apply user permissions.
 * Closing with OK makes the control commit its edits, and a disconnect closes the dialog. Cleanup
 * detaches from the sensor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Sensor FTP IP and ports settings dialog.
	/// </summary>
	public class FtpSettingsDialog : Dialog, IFenvavelPermissionBased
	{
		private System.ComponentModel.Container components;
		private FtpSettingsControl m_FtpSettingsControl;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;
        private SolmetorSettings mSettings;
        private SolmetorInSight mInSight;

		#region Dispose

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#endregion

		#region Properties

        /// <summary>
        /// Passing null clears the control's subject. A non-null value must carry NetworkSettings,
        /// whose FtpSettings and TelnetPort are handed to the control.
        /// </summary>
        public SolmetorSettings Subject
		{
            get
            {
                return mSettings;
            }
            set
            {
                mSettings = value;
                if( mSettings != null )
                {
                    m_FtpSettingsControl.Subject = mSettings.NetworkSettings.FtpSettings;
                    m_FtpSettingsControl.SetTelnetPort( mSettings.NetworkSettings.TelnetPort );
                }
                else
                {
                    m_FtpSettingsControl.Subject = null;
                }
            }
        }

        /// <summary>
        /// InSight sensor against which to validate this dialog's settings.
        /// </summary>
        public SolmetorInSight InSight
        {
            get { return mInSight; }

            // The old sensor is unhooked before the new one is stored, so a replaced sensor can no
            // longer close this dialog. The title is formatted from the host name and the current
            // Text. A failure reading the host is logged and leaves the title unchanged.
            set
            {
                // Unhook old StateChanged handler.
                if( mInSight != null )
                {
                    mInSight.StateChanged -= InSightStateChanged;
                }

                mInSight = value;

                // Hook up StateChanged handler and add sensor host name to title bar.
                if( mInSight != null )
                {
                    mInSight.StateChanged += InSightStateChanged;
                    try
                    {
                        String host = mInSight.Sensor.HostName;
                        Text = String.Format( InSightDisplay.FtpSettingsDialogTitle, host, Text );
                    }
                    catch( Exception ex )
                    {
                        ExceptionHelper.Log( ex );
                    }
                }

                this.UpdatePermissionsFromInSight( value );
            }
        }

        /// <summary>
        /// Initialize the form.
        /// </summary>
		public FtpSettingsDialog()
		{
            InitializeComponent();
            this.AutoResizeIfChildRequests = true;

            // Keeps the OK button's enabled state in step with whether the control's current input
            // can be accepted.
            this.m_FtpSettingsControl.CanAcceptChanged += m_FtpSettingsControl_CanAcceptChanged;
		}

        /// <summary>
        /// OnOK runs only when the dialog closes with OK, and before the base closing logic. Any
        /// other result skips it.
        /// </summary>
        protected override void OnClosing( CancelEventArgs e )
        {
            if( DialogResult == DialogResult.OK )
            {
                m_FtpSettingsControl.OnOK();
            }
            base.OnClosing( e );
        }
        #endregion

        /// <summary>
        /// Closes the dialog as soon as the sensor reports Disconnected.
        /// </summary>
        private void InSightStateChanged( object sender, SolmetorStateChangedEventArgs e )
        {
            if( e.State == SolmetorInSightState.Disconnected )
            {
                Close();
            }
        }

        /// <summary>
        /// Setting InSight to null unhooks the StateChanged handler before the base cleanup runs.
        /// </summary>
        protected override void Cleanup()
        {
            InSight = null;

            base.Cleanup();
        }

        private void FtpSettingsDialog_HelpRequested( object sender, HelpEventArgs hlpevent )
        {
            SolmetorHelpProvider.ShowHelp( hlpevent, InSightDisplay.FtpSettingsDialogHelpTopic );
        }

        /// <summary>
        /// Exceptions are logged here rather than let out of the event handler.
        /// </summary>
        private void m_FtpSettingsControl_CanAcceptChanged( object sender, EventArgs e )
        {
            try
            {
                this.pnlOkayCancel.OkayEnabled = this.m_FtpSettingsControl.CanAccept;
            }
            catch( Exception ex )
            {
                ExceptionHelper.Log( ex );
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FtpSettingsDialog));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.m_FtpSettingsControl = new FtpSettingsControl();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_FtpSettingsControl, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkayWarningProviderMessage = "";
            this.pnlOkayCancel.OkEnabled = true;
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            this.pnlOkayCancel.OkVisible = true;
            this.pnlOkayCancel.ShowCancelAsClose = false;
            // 
            // m_FtpSettingsControl
            // 
            resources.ApplyResources(this.m_FtpSettingsControl, "m_FtpSettingsControl");
            this.m_FtpSettingsControl.Name = "m_FtpSettingsControl";
            this.m_FtpSettingsControl.Subject = null;
            // 
            // FtpSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FtpSettingsDialog";
            // 
            // 
            // 
            this.RootElement.AccessibleDescription = resources.GetString("FtpSettingsDialog.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("FtpSettingsDialog.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("FtpSettingsDialog.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("FtpSettingsDialog.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("FtpSettingsDialog.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("FtpSettingsDialog.RootElement.Margin")));
            this.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("FtpSettingsDialog.RootElement.Padding")));
            this.RootElement.Text = resources.GetString("FtpSettingsDialog.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("FtpSettingsDialog.RootElement.TextOrientation")));
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FtpSettingsDialog_HelpRequested);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        #region IFenvavelPermissionBased Members

        /// <summary>
        /// Forwards both users to the control, then enables OK only if the sensor user has modify
        /// permission on the key given here. inSightUser must not be null. This sets OkEnabled,
        /// which is a separate property from the OkayEnabled that CanAcceptChanged drives.
        /// </summary>
        public void UpdatePermissions( ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser )
        {
            this.m_FtpSettingsControl.UpdatePermissions( inSightUser, explorerUser );
            this.pnlOkayCancel.OkEnabled = inSightUser.HasModifyPermission( "IS.CFG" );
        }

        #endregion
    }
}
