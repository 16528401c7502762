namespace Cognex.InSight.Controls.Authorization
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Cognex.InSight.Controls.Common;
    using Cognex.InSight.Controls.Resources;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.Controls.UI.Behavior;
    using Cognex.InSight.Sensor;
    using Telerik.WinControls.UI;

    /// <summary>
    /// Modal dialog to log a user on or off.
    /// </summary>
    public partial class SensorLogOnForm : Dialog, ISensorLogOnView, ILogOnView, IHaveLayoutConstraints
    {
        /// <summary>
        /// User has selected "Log In" - returns username/password in output parameters.
        /// </summary>
        public new event LogOnViewClickHandler OnLogOn;

        /// <summary>
        /// User has selected "Cancel" or the window has been closed via OS window controls.
        /// </summary>
        public new event LogOnViewClickHandler OnCancel;

        /// <summary>
        /// User has selected "Log Out" - Will attempt to clear the username and password.
        /// </summary>
        public event LogOnViewClickHandler OnLogOff;

        private readonly SensorLogOnFormController mController;

        /// <summary>
        /// Stays true until FENVAVELMissingLblVisible is set to true. Show passes it to FenvavelStatus as the
        /// "active" flag, so a new dialog always starts in FENVAVEL mode.
        /// </summary>
        private bool mFenvavelConnected = true;  // we start by assuming that the first time that we connect we do so in FENVAVEL service mode.

        /// <summary>
        /// Create a modal SensorLogOnForm instance.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Because SensorLogOnForm is modal window, just holding a reference to it on one thread should not cause any thread-safety challenges.
        /// </para>
        /// </remarks>
        public SensorLogOnForm()
        {
            this.InitializeComponent();
            // The label starts visible so that the Load handler alone decides whether it shows.
            // Load runs after Show has applied the settings.
            this.lblFenvavelStatus.Visible = true;
            // The controller constructor writes the error fields through this view, so it has to
            // run after InitializeComponent has created errorProvider and the text boxes.
            mController = new SensorLogOnFormController(this);
            this.Load += (sender, args) =>
                {
                    // The Load handler applies the label state that the FENVAVEL status settled before
                    // ShowDialog. It reapplies the value set through FENVAVELMissingLblVisible.
                    this.lblFenvavelStatus.Visible = !mFenvavelConnected;

                    // Sizing runs after the label's visibility is final, so a hidden notice row
                    // takes no space in the fitted dialog.
                    this.AutosizeToControl(this.pnlLayout);
                };
        }

        /// <summary>
        /// This is shared by every instance and every thread, and nothing here ever resets it. A
        /// disposed form left here would be used as the owner by later calls to Show.
        /// </summary>
        private static Form sDefaultParentForm;

        /// <summary>
        /// Specifies the parent form for any modal dialogs that appear without a specified parent.
        /// </summary>
        /// <remarks>
        /// This Is primarily of use by Shell.Common which does not typically have a parent form specified, but
        /// which needs to be considered when doing a logon.
        /// The caller is paradoxically responsible for clearing this static when it is appropriate to do so.
        /// </remarks>
        public static Form DefaultParentForm
        {
            get { return sDefaultParentForm; }
            set { sDefaultParentForm = value; }
        }

        /// <summary>
        /// To be considered the subject of this form is the credentials that this view is supposed
        /// to present to the user and which it will modify as normal associated actions take place.
        /// </summary>
        public AuthorizationOptions Subject
        {
            get { return this.mController.Subject; }
            set { this.mController.Subject = value; }
        }

        /// <summary>
        /// Gets or sets the maximum length allowed for username.
        /// </summary>
        public int MaxUserCredentialLength
        {
            get { return this.txtUserName.MaxLength; }
            set
            {
                // The same limit applies to both boxes. Setting it does not trim text that is
                // already entered.
                this.txtUserName.MaxLength = value;
                this.txtPassword.MaxLength = value;
            }
        }

        /// <summary>
        /// The secondary status display for the active connection and missing FENVAVEL.  
        /// </summary>
        /// <param name="active">Indicates that we are connected to the Cognex Network Service.</param>
        /// <param name="missing">Indicates that the Cognex Network Service was requested but not available.</param>
        public void FenvavelStatus(bool active, bool missing)
        {
            // In FENVAVEL mode this also replaces the length limit. Any value set on
            // MaxUserCredentialLength before this call is lost.
            this.mController.UpdateFenvavel(active, missing);
        }

        /// <summary>
        /// To be returned to the caller is the result of interacting with this form.
        /// In the event the user is interacting with a subclass that has additional
        /// behavior then the result reported will have been based on all possible input.
        /// In contrast the form will only have obtained data that pertains to the base
        /// state such as the selected credentials and the base content of controllers.
        /// </summary>
        public AuthorizationResult Result
        {
            get
            {
                // A new snapshot is built on each read, taken from the text boxes as they are now.
                // After LogOff both names read as empty strings.
                return new AuthorizationResult
                    {
                        Result = this.mController.Result,
                        UserName = this.UserName,
                        Password = this.Password
                    };
            }
        }

        /// <summary>
        /// Show the logon/logoff dialog.
        /// </summary>
        /// <param name="settings">
        /// The dialog options.
        /// </param>
        /// <param name="owner">The optional parent form.  (This needs to be passed explicitly if available.)</param>
        /// <returns>
        /// The dialog result.
        /// </returns>
        public static AuthorizationResult Show(AuthorizationSettings settings, Form owner = null)
        {
            if (owner == null)
            {
                // Only an explicit null falls back to the shared default. If the default is null
                // too, ShowDialog gets a null owner.
                owner = DefaultParentForm;
            }
            if (owner != null && owner.InvokeRequired)
            {
                // This re-enters Show on the owner's UI thread and blocks the calling thread until
                // the dialog closes. The owner is already resolved, so the fallback is not looked
                // up again.
                return owner.Invoke(
                    (Func<AuthorizationResult>)(() => SensorLogOnForm.Show(settings, owner))) as AuthorizationResult;
            }
            using (var dialog = new SensorLogOnForm())
            {
                // Order matters here. FenvavelStatus overwrites this length with the FENVAVEL length or 15,
                // so the value from the settings only survives if that call is moved.
                dialog.MaxUserCredentialLength = settings.MaxUsernameLength;
                // The first argument is always true for a new dialog, so this call always takes
                // the FENVAVEL branch. It hides the remember-password option whatever
                // settings.FenvavelMissing says.
                dialog.FenvavelStatus(dialog.mFenvavelConnected, settings.FenvavelMissing);
                // Subject is set after FenvavelStatus, so it writes RememberPassword back from the
                // options even though the FENVAVEL branch had cleared it.
                dialog.Subject = settings.Subject;
                dialog.LogOffVisible = settings.ShowLogOff;
                dialog.ShowDialog(owner);

                // Result is read inside the using block, before Dispose. The text boxes still hold
                // their values at this point.
                return dialog.Result;
            }
        }

        /// <summary>
        /// Specify that comparable options we do not want, such as Ok and Cancel.
        /// </summary>
        /// <returns>The specific options.</returns>
        protected override SpecificDialogOptions GetDialogOptions()
        {
            return new SpecificDialogOptions { ExcludeOkayCancelPanel = true };
        }

        /// <summary>
        /// Focus leaving username textbox - update gui to reflect selected user (auto fill
        /// password if option is on).
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> The event args. </param>
        private void txtUserName_Leave(object sender, EventArgs e)
        {
            // This only fills in a password when one is stored for the name. A name with nothing
            // saved leaves the typed password as it is.
            this.mController.UpdateGuiWithOptionsPassword(this.txtUserName.Text);
        }

        /// <summary>
        /// Username text changed - determine validity.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> The event args. </param>
        private void txtUserName_TextChanged(object sender, EventArgs e)
        {
            this.mController.OnUserNameChanged(this.txtUserName.Text);
        }

        /// <summary>
        /// The remember password changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event args.
        /// </param>
        private void chkRememberPassword_CheckedChanged(object sender, EventArgs e)
        {
            this.mController.OnRememberPasswordChanged(this.chkRememberPassword.Checked);
        }

        /// <summary>
        /// value in password box changed - determine validity.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> The event args. </param>
        private void OnPasswordChanged(object sender, EventArgs e)
        {
            this.mController.OnPasswordChanged(this.txtPassword.Text);
        }

        /// <summary>
        /// Log on button clicked - close out form and set flag for LogOnResult.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> The event args. </param>
        private void btnLogOn_Click(object sender, EventArgs e)
        {
            // The controller records the result and saves or removes the stored password before
            // the event handlers run.
            this.mController.OnLogOn();

            if (this.OnLogOn != null)
            {
                this.OnLogOn();
            }

            // Close also ends the modal loop in ShowDialog, so subscribers run while the dialog is
            // still shown.
            this.Close();
        }

        /// <summary>
        /// Log off button clicked - close out form and set flag for LogOnResult.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> The event args. </param>
        private void btnLogOff_Click(object sender, EventArgs e)
        {
            this.mController.OnLogOff();

            if (this.OnLogOff != null)
            {
                this.OnLogOff();
            }

            this.Close();
        }

        /// <summary>
        /// Cancel button clicked - close out form and set flag for LogOnResult.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> The event args. </param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The controller's OnCancel is not called here, so the result keeps its default value.
            // Closing the window from the title bar skips this handler and fires no event.
            if (this.OnCancel != null)
            {
                this.OnCancel();
            }
            this.Close();
        }

        /// <summary>
        /// Shows a help topic when this form's help button is clicked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="hlpevent">A HelpEventArgs that contains the event data.</param>
        private void LogOnForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, EditControls.LogOnOffDialogHelpTopic);
        }

        #region interface implementations

        /// <summary>
        /// Gets or sets the User's name.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public string UserName
        {
            get { return this.txtUserName.Text; }
            set { this.txtUserName.Text = value; }
        }

        /// <summary>
        /// Gets or sets the User's password.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public string Password
        {
            get { return this.txtPassword.Text; }
            set { this.txtPassword.Text = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Password value should be remembered.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool RememberPassword
        {
            get { return this.chkRememberPassword.Checked; }
            set { this.chkRememberPassword.Checked = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Password Remembering should be enabled.
        /// when using FENVAVEL to store passwords the Password Remembering control should be disabled
        /// and removed as choice to user.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool RememberPasswordEnabled
        {
            get { return this.chkRememberPassword.Enabled; }
            set { this.chkRememberPassword.Enabled = value; }
        }

        /// <summary>
        /// Gets or sets the received error message for the username control.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public string UserNameErrorInfo
        {
            get { return this.errorProvider.GetError(this.txtUserName); }
            set { this.errorProvider.SetError(this.txtUserName, value); }
        }

        /// <summary>
        /// Gets or sets the received error message for the password control.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public string PasswordErrorInfo
        {
            get { return this.errorProvider.GetError(this.txtPassword); }
            set { this.errorProvider.SetError(this.txtPassword, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether LogOn is enabled.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool LogOnEnabled
        {
            get { return this.btnLogOn.Enabled; }
            set { this.btnLogOn.Enabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is to display the 'Log Out' button.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool LogOffVisible
        {
            get { return this.btnLogOff.Visible; }
            set { this.btnLogOff.Visible = value; }
        }

        /// <summary>
        /// Gets or sets value indicating whether to display the remember password option.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool RememberPasswordVisible
        {
            get { return this.chkRememberPassword.Visible; }
            set { this.chkRememberPassword.Visible = value; }
        }

        /// <summary>
        /// Gets or sets value indicating wether we want to show a message indicating that we do not have fenvavel yet.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool FENVAVELMissingLblVisible
        {
            get { return this.lblFenvavelStatus.Visible; }
            set
            {
                // Showing the notice also records that there is no FENVAVEL connection. The Load
                // handler reads that flag back.
                this.mFenvavelConnected = !value;
                this.lblFenvavelStatus.Visible = value;
            }
        }

        DialogResult ILogOnView.ShowDialog()
        {
            return this.ShowDialog();
        }

        DialogResult ILogOnView.ShowDialog(IWin32Window owner)
        {
            return this.ShowDialog(owner);
        }

        #endregion

        #region members defined in ImplementsLayoutConstraints
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints { ButtonsShouldAutosize = true };
        }
        #endregion
    }
}
