using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight;

using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.Display;
using ErrorProvider = System.Windows.Forms.ErrorProvider;



namespace Cognex.InSight.Controls.Display.Network
{
    /// <summary>
    /// AddEdit_IpsecRule Dialog container for the AddEdit_IpsecRule control.
    /// </summary>
    internal class AddEditIPsecRuleDialog : Dialog
    {
        private SolmetorInSight mInSight = null;
        private IContainer components;
        private OkayCancelPanel pnlOkCancel;

		private AddEditIPsecRuleControl ctrlIpSecRule;
        private ErrorProvider errPrvdrOk;

		/// <summary>
		/// IPSecRule Dialog Constructor.
		/// </summary>
        public AddEditIPsecRuleDialog()
		{
			InitializeComponent();
            // Keeps the OK button's enabled state in step with the control's own validation as the
            // user types.
            ctrlIpSecRule.DataValidChange += new ControlDataValidEventHandler(ctrlIpSecRule_DataValidChange);
		}

		/// <summary>
		/// SolmetorIPsecRule Subject the dialog will work with.
		/// </summary>
		public SolmetorIPsecRule Subject
		{
			get { return ctrlIpSecRule.Subject; }
			set { ctrlIpSecRule.Subject = value; }
		}

        /// <summary>
		/// Boolean flag that tells us if we are Adding a new ipsec rule
		/// or editing am existing  one.
		/// </summary>
		public bool AddMode
		{
            get
            {
                return ctrlIpSecRule.AddMode;
            }
            set
            {
                ctrlIpSecRule.AddMode = value;
            }
		}

		/// <summary>
		/// The SolmetorInsight whose host name is shown in the title.
		/// The dialog closes when it disconnects.
		/// </summary>
		public SolmetorInSight InSight
		{
			get { return mInSight; }
            set
            {
                // Unsubscribe from the old camera first so a disconnect of a previously assigned
                // camera cannot close this dialog.
                if (mInSight != null)
                {
                    mInSight.StateChanged -= new SolmetorStateChangedEventHandler(mInSight_StateChanged);
                }

                mInSight = value;

                if (mInSight != null)
                {
                    mInSight.StateChanged += new SolmetorStateChangedEventHandler(mInSight_StateChanged);

                    // Reading the sensor's host name may throw; the title then simply keeps its
                    // designer text.
                    try
                    {
                        String deviceName = mInSight.Sensor.HostName;
                        // The existing title is passed in as the second format argument, so
                        // setting InSight more than once would nest the title again.
                        this.Text = String.Format(Cognex.InSight.Controls.Display.Resources.InSightDisplay.AddEditIPsecRuleDialogTitle, deviceName, this.Text);
                    }
                    catch (Exception)
                    {
                        // something went wrong. Don't change the title text.
                    }
                }
            }
        }

		#region private functions


        /// <summary>
        /// Override OnClosing so we can validate and apply the settings on OK.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // Validation runs again at close time even though OK is disabled while data is
                // invalid, since the button can be triggered in other ways.
                bool bControlDataOK = ctrlIpSecRule.ValidateControls();
                if (bControlDataOK)
                {
                    errPrvdrOk.Clear();
                    // Values reach the rule only when validation passes, so cancelling or closing
                    // any other way leaves the subject untouched.
                    ctrlIpSecRule.OnOK();
                }
                else
                {
                    // Cancelling the close keeps the dialog open so the user can correct the
                    // flagged settings.
                    e.Cancel = !bControlDataOK;

                    // As we only have one control, just set the error manually.
                    errPrvdrOk.SetError(pnlOkCancel.Controls[0], Cognex.InSight.Controls.Display.Resources.InSightDisplay.ThereAreInvalidSettings);
                    errPrvdrOk.SetIconAlignment(pnlOkCancel.Controls[0], ErrorIconAlignment.MiddleLeft);
                }
            }
            base.OnClosing(e);
        }
		#endregion

        /// <summary>
        /// Delegate invoked by the AddEditIpsecrule control when it values become valid or invalid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctrlIpSecRule_DataValidChange(object sender, ControlDataValidEventArgs e)
        {
            // AcceptButton is dereferenced directly, so it must already be assigned (through the
            // base Dialog or the OK panel) before the control raises this event.
            ((Control)AcceptButton).Enabled = e.ControlDataIsValid;
        }

        /// <summary>
        /// WhatsThis help popped up. Show the help topic.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void AddEditIPsecRuleDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, Cognex.InSight.Controls.Display.Resources.InSightDisplay.UserListDialogHelpTopic);
        }

        /// <summary>
        /// The InSight.StateChanged event  handler.
        /// Close this dialogbox if the attached sensor goes away.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            // Only Disconnected closes the dialog; DialogResult is not OK then, so no values are
            // written back.
            if (e.State == SolmetorInSightState.Disconnected)
            {
                this.Close();
            }
        }

		#region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (mInSight != null))
            {
                mInSight.StateChanged -= new SolmetorStateChangedEventHandler(mInSight_StateChanged);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddEditIPsecRuleDialog));
            this.ctrlIpSecRule = new AddEditIPsecRuleControl();
            this.pnlOkCancel = new OkayCancelPanel();
            this.errPrvdrOk = new ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errPrvdrOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ctrlIpSecRule
            // 
            this.ctrlIpSecRule.AddMode = false;
            resources.ApplyResources(this.ctrlIpSecRule, "ctrlIpSecRule");
            this.ctrlIpSecRule.Name = "ctrlIpSecRule";
            this.ctrlIpSecRule.Subject = null;
            // 
            // pnlOkCancel
            // 
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkayWarningProviderMessage = "";
            this.pnlOkCancel.OkEnabled = true;
            this.pnlOkCancel.OkErrorProviderMessage = "";
            this.pnlOkCancel.OkVisible = true;
            // 
            // errPrvdrOk
            // 
            this.errPrvdrOk.ContainerControl = this;
            // 
            // AddEditIPsecRuleDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ctrlIpSecRule);
            this.Controls.Add(this.pnlOkCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddEditIPsecRuleDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new HelpEventHandler(AddEditIPsecRuleDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.errPrvdrOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion // Windows Form Designer generated code
    }
}
