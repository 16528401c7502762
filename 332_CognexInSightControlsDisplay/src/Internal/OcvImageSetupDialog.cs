/*
 * Hosts one OcvImageSetupControl in a fixed-border dialog and passes the Subject, InSight,
 * Display, Expression and MainController properties straight through to it, so the control holds
 * the state and the dialog only relays it. Closing is gated by the control's OnClose. A close from
 * the button runs OnClose and closes regardless of its result. A close by any other route asks
 * OnClose and cancels when it returns false. The InSight setter also retitles the window from the
 * sensor's host name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
	internal class OcvImageSetupDialog : System.Windows.Forms.Form
	{
        private OcvImageSetupControl ctlOcvImageSetup;
        private System.Windows.Forms.Button btnClose;
        private OcvFontMainController mMainController;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public OcvImageSetupDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // The inner control gets its back-reference to this form before any property is
            // forwarded to it.
            ctlOcvImageSetup.ParentDialog = this;
            // Enter and Esc both press the same close button, so either key takes the
            // btnClose_Click path rather than a plain Close.
            this.AcceptButton = btnClose;
            this.CancelButton = btnClose;
		}

        public Cognex.InSight.Internal.SolmetorOcvFontTrainer Subject
        {
            get
            {
                return ctlOcvImageSetup.Subject;
            }
            set
            {
                ctlOcvImageSetup.Subject = value;
            }
        }

        public SolmetorInSight InSight
        {
            get
            {
                return ctlOcvImageSetup.InSight;
            }
            set
            {
                ctlOcvImageSetup.InSight = value;
                // A null value is still forwarded to the control, but the window title is left as
                // it is.
                if (value != null)
                {
                    // Any failure while reading the host name or building the title is swallowed,
                    // so the window keeps its previous text.
                    try
                    {
                        // Title 
                        string strSensorAddress = value.Sensor.GetSettings().NetworkSettings.HostName;
                        // The current Text is handed to the formatter together with the host name.
                        this.Text = Strings.OcvImageSetupDialogTitle(strSensorAddress, this.Text);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        public SolmetorInSightDisplay Display
        {
            get
            {
                return ctlOcvImageSetup.Display;
            }
            set
            {
                ctlOcvImageSetup.Display = value;
            }
        }

        public string Expression
        {
            get
            {
                return ctlOcvImageSetup.Expression;
            }
            set
            {
                ctlOcvImageSetup.Expression = value;
            }
        }

        public OcvFontMainController MainController
        {
            get
            {
                return mMainController;
            }
            set
            {
                // The controller is kept here as well as in the control, and the getter returns
                // this copy, not the control's.
                mMainController = value;
                ctlOcvImageSetup.MainController = value;
            }
        }

        /// <summary>
        /// This is write-only. Enter and Esc go through the same button, so they follow whatever
        /// state is set here.
        /// </summary>
        public bool CloseButtonEnable
        {
            set
            {
                btnClose.Enabled = value;
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OcvImageSetupDialog));
            this.ctlOcvImageSetup = new Cognex.InSight.Controls.Display.Internal.OcvImageSetupControl();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ctlOcvImageSetup
            // 
            resources.ApplyResources(this.ctlOcvImageSetup, "ctlOcvImageSetup");
            this.ctlOcvImageSetup.Expression = null;
            this.ctlOcvImageSetup.InSight = null;
            this.ctlOcvImageSetup.MainController = null;
            this.ctlOcvImageSetup.Name = "ctlOcvImageSetup";
            this.ctlOcvImageSetup.ParentDialog = null;
            this.ctlOcvImageSetup.Subject = null;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // OcvImageSetupDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.ctlOcvImageSetup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OcvImageSetupDialog";
            this.ShowInTaskbar = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OcvImageSetupDialog_Closing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OcvImageSetupDialog_HelpRequested);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Runs OnClose but ignores its result, so this button always closes. The flag stops the
        /// Closing handler from calling OnClose a second time during this Close call.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            ctlOcvImageSetup.OnClose();
            mIgnoreClosingEvent = true;
            this.Close();
            // Reset so that later closes by other routes are checked again.
            mIgnoreClosingEvent = false;
        }

        private void OcvImageSetupDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!mIgnoreClosingEvent)
            {
                // A close not started by the button asks the control, and false keeps the dialog
                // open.
                bool bCanClose = ctlOcvImageSetup.OnClose();
                if (!bCanClose)
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// True only while btnClose_Click is inside its Close call.
        /// </summary>
        bool mIgnoreClosingEvent = false;

        private void OcvImageSetupDialog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, Strings.OcvOcrImageSetupDialogHelpTopic());
        }
    }
}
