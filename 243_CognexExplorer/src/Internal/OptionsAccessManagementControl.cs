using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Explorer;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.Explorer.Internal
{
	/// <summary>
	/// Defines a UserControl-based panel that used in ExplorerOptionsDialog.  Displays access management options.
    /// Calling code should call an Init method after creation, then Apply prior to app close.
	/// </summary>
	public partial class OptionsAccessManagementControl : OptionsControl, IOptionsAccessManagementView, IOptionsSecurityView, IHaveLayoutConstraints
	{
        private readonly OptionsAccessManagementController mAccessManagementController;
        private readonly OptionsSecurityController mSecurityController;
        private ExplorerOptions mOptions;
        private ExplorerForm mExplorerForm;
        private string mClassicGroupBoxTextCache;

        private bool startUpViewValid = true;
        private bool fenvavelSettingsValid = true;
        private bool isValid = true;
        private bool needToPromptForPassword = true;

        /// <summary>
        /// Default contructor calls an auto-generated method to initialize the controls.
        /// </summary>
        public OptionsAccessManagementControl()
        {
            InitializeComponent();

            // The controllers are created after InitializeComponent because they receive this view
            // and may touch its controls.
            mAccessManagementController = new OptionsAccessManagementController(this);
            mSecurityController = new OptionsSecurityController(this);

            // This is placeholder text shown while the server box is empty. FenvavelServerUri still
            // returns the empty string in that case.
            txtServerIP.NullText = Cognex.Explorer.Resources.Explorer.HostnameOrIpAddress;
        }

        private void PerformValidation()
        {
            // The page is valid only while both the startup-user part and the directory-server
            // part report valid. Either setter recomputes this, and the host is notified on every
            // call, even when the result does not change.
            isValid = startUpViewValid && fenvavelSettingsValid;
                
            // Raising OptionsChanged lets the host form re-read IsValid.
            FireOptionsChanged();
        }
        private void AutoSizeDirectoryManagementButton()
        {
            using (System.Drawing.Graphics graphics = _btnFENVAVELAdminUI.CreateGraphics())
            {
                var sizeF = graphics.MeasureString(_btnFENVAVELAdminUI.Text, _btnFENVAVELAdminUI.Font, _btnFENVAVELAdminUI.Width);
                _btnFENVAVELAdminUI.Height = Math.Max(40, (int)Math.Ceiling(sizeF.Height) + 6);
            }
        }

        #region "Main Options items"

        /// <summary>
		/// Gets the panel's category (used in the category list in the container form).
        /// </summary>
        public override string Category
        {
            get
            {
                return Cognex.Explorer.Resources.Explorer.AccessManagementCategory;
            }
        }

		/// <summary>
		/// Returns whether or not the options displayed by this control are valid.
		/// </summary>
        public override bool IsValid
        {
            get 
            {
                return isValid;
            }
        }
		/// <summary>
		/// Gets or sets the ExplorerOptions instance which this panel will get and set options from/to.
		/// </summary>
        public ExplorerOptions Options
        {
            get 
            {
                return mOptions;
            }
            set 
            {
                mOptions = value;
                // Both controllers get the same options instance. Assign this before Init,
                // RestoreDefaults or Apply, since those work through the controllers' copy.
                mSecurityController.Options = mOptions;
                mAccessManagementController.Options = mOptions;
            }
        }

		/// <summary>
		/// Gets or sets the ExplorerForm instance associated with this panel.
		/// </summary>
		public ExplorerForm Explorer
        {
            get 
            {
                return mExplorerForm;
            }
            set 
            {
                mExplorerForm = value;
                // Only the access-management controller gets the explorer form. The
                // password-to-exit dialog below reads it from this control.
                mAccessManagementController.Explorer = mExplorerForm;
            }
        }
		/// <summary>
		/// Copies the options from the ExplorerOptions instance into the UI.  Required to be
        /// called prior to displaying the control.
		/// </summary>
        public override void Init()
        {
            // Both controllers are initialised in the same order in Init, RestoreDefaults and
            // Apply: security first, then access management.
            mSecurityController.Init();
            mAccessManagementController.Init();
        }
		/// <summary>
		/// Copies the default values of the options from the ExplorerOptions instance into the UI.  
        /// </summary>
        public override void RestoreDefaults()
        {
            mSecurityController.RestoreDefaults();
            mAccessManagementController.RestoreDefaults();
        }
		/// <summary>
		/// Copies the options from the current values in the UI to the ExplorerOptions instance.
        /// Required to be called prior to disposing the control, else any user-changed options
        /// will be lost.
		/// </summary>
        public override void Apply()
        {
            mSecurityController.Apply();
            mAccessManagementController.Apply();
        }
        
        /// <summary>
        /// Overriden to manage control state and set text after initialization.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The group box text from the designer is captured before
            // ShowFullDirectoryServiceOptions replaces it with the resource string.
            mClassicGroupBoxTextCache = grpClassicUserMode.Text;
            ShowFullDirectoryServiceOptions();
        }

        private void ShowFullDirectoryServiceOptions()
        {
            // When full directory mode is not supported, the mode group and both radio buttons are
            // hidden. Their checked state is still readable through FenvavelModeEnabled and
            // ClassicModeEnabled.
            if (SolmetorUserAccessFactory.FenvavelFullModeSupported)
            {
                grpDirectoryMode.Visible = true;
                rbtEnableCognexDirectory.Visible = true;
                rbtEnableClassic.Visible = true;
            }
            else
            {
                grpDirectoryMode.Visible = false;
                rbtEnableCognexDirectory.Visible = false;
                rbtEnableClassic.Visible = false;
            }
            // This line runs in both branches, so the classic group always shows the resource text
            // after load.
            grpClassicUserMode.Text = Cognex.Explorer.Resources.Explorer.ClassicUserMode;
        }
        #endregion

        #region "IOptionsLocalDirectoryControl and IOptionsFENVAVELControl Members"


        /// <summary>
        /// Used to get and set the FENVAVEL server URI text.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string FenvavelServerUri
        {
            get 
            {
                return txtServerIP.Text;
            }
            set 
            {
                txtServerIP.Text = value;
            }
        }

        /// <summary>
        /// Used to get and set whether the directory mode is selected.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool FenvavelModeEnabled
        {
            get 
            {
                return rbtEnableCognexDirectory.Checked;
            }
            set 
            {
                rbtEnableCognexDirectory.Checked = value;
            }
        }
        /// <summary>
        /// Used to get and set whether the classic mode is selected.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ClassicModeEnabled
        {
            get
            {
                return rbtEnableClassic.Checked;
            }
            set
            {
                rbtEnableClassic.Checked = value;
            }
        }

        /// <summary>
        /// Used to get and set the enabled state of the FENVAVEL settings.
        /// </summary>
        /// 
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool FenvavelSettingsEnabled
        {
            get 
            {
                return pnlFenvavelSettings.Enabled;
            }
            set 
            {
                pnlFenvavelSettings.Enabled = value;
            }
        }
        /// <summary>
        /// Used to get and set the enabled state of the classic user mode settings.
        /// </summary>
        /// 
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ClassicUserModeEnabled
        {
            get
            {
                return pnlClassicUserMode.Enabled;
            }
            set
            {
                pnlClassicUserMode.Enabled = value;
            }
        }

        
        /// <summary>
        /// Used to set the Connection Error error provider info.
        /// </summary>
        /// 
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string ConnectionError
        {
            get 
            {
                return errorProvider.GetError(txtServerIP);
            }
            set 
            {
                errorProvider.SetError(txtServerIP, value);       
            }
        }

        /// <summary>
        /// Used to set the FENVAVEL settings portion of the panel valid status.
        /// </summary>
        /// 
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool FenvavelSettingsValid
        {
            set 
            {
                // False from the directory-server side makes the whole page invalid, whatever the
                // startup-user part says.
                fenvavelSettingsValid = value;
                PerformValidation();
            }
        }

        bool IOptionsAccessManagementView.WaitCursor
        {
            set
            {
                // The whole control shows the wait cursor while a controller operation is running.
                // Setting false restores the default cursor, not any earlier custom one.
                this.Cursor = value ? Cursors.WaitCursor : Cursors.Default;
            }
        }

        #endregion
        #region "IOptionsLocalDirectoryControl and IOptionsFENVAVELControl event handlers"

        /// <summary>
        /// Both radio buttons are wired to this handler, so one mode switch raises it twice: once
        /// for the button that clears and once for the one that sets.
        /// </summary>
        private void chkConnectToFenvavelAtStatup_CheckedChanged(object sender, EventArgs e)
        {
            mAccessManagementController.OnConnectToFenvavelAtStartupChanged();
        }

        private void txtServerIP_TextChanged(object sender, EventArgs e)
        {
            mAccessManagementController.OnFenvavelIPChanged();
        }

        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            mAccessManagementController.TestConnection();
        }

        private void OnOpenFenvavelManagementUtil(object sender, EventArgs e)
        {
            mAccessManagementController.ShowDirectoryManagement();
        }

        #endregion
        #region "IOptionsSecurityView Members"

        /// <summary>
        /// Used to set/get ConfirmProgramExit property.
        /// </summary>
        /// 
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ConfirmProgramExit
        {
            get 
            {
                return chkConfirmProgramExit.Checked;
            }
            set 
            {
                chkConfirmProgramExit.Checked = value;
            }
        }


        /// <summary>
        /// Used to get and set the RequirePasswordToExit property.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool RequirePasswordToExit
        {
            get
            {
                return chkRequirePasswordToExit.Checked;
            }
            set
            {
                chkRequirePasswordToExit.Checked = value;
            }
        }


        /// <summary>
        /// Used to get and set the state of Set Administrator Password Button.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool EnableSetPasswordButton
        {
            get
            {
                return btnSetPassword.Enabled;
            }
            set
            {
                btnSetPassword.Enabled = value;
            }
        }

        /// <summary>
        /// Used to get and set the admin password property.
        /// </summary>
        /// 
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string AdminPassword
        {
            get;
            set;
        }
		
        /// <summary>
        /// Fires the OptionsChanged event to mark the options as invalid so that 
        /// they will be applied by the host form.
        /// </summary>
        public void FireOptionsChanged()
        {
            OnOptionsChanged();
        }

        #endregion
        #region "IOptionsSecurityView Event Handlers"

        private void btnSetPassword_Click(object sender, EventArgs e)
        {
            mSecurityController.OnSetPasswordButtonClick();
        }
        private void chkConfirmProgramExit_CheckedChanged(object sender, EventArgs e)
        {
            mSecurityController.OnConfirmProgramExitCheckedChanged(chkConfirmProgramExit.Checked);
        }

        /// <summary>
        /// Runs before the toggle commits, so setting e.Cancel keeps the box in its old state. Only
        /// clearing the box is guarded. Checking it always goes straight to the security
        /// controller.
        /// </summary>
        private void chkRequirePasswordToExit_ToggleStateChanging(object sender, Telerik.WinControls.UI.StateChangingEventArgs e)
        {
            var isChecked = e.NewValue == Telerik.WinControls.Enumerations.ToggleState.On;

            // Defaults to true so that, with no options object attached, clearing the box is
            // treated as turning off a stored requirement and still prompts.
            var currentRequirePasswordToExitValue = true;
            if (mOptions != null)
            {
                currentRequirePasswordToExitValue = mOptions.RequirePasswordToExit;
            }
            
            // A prompt is needed only when the box is being cleared, this session has not yet
            // accepted the password, and the stored option currently requires a password.
            if (isChecked == false) // Requires confirmation only when the value is unchecked. Don't prompt when user checks the checkbox
            {
                // Only check and prompt for the password if needed for the form
                if (needToPromptForPassword && currentRequirePasswordToExitValue)
                {
                    if (Explorer != null)
                    {
                        // The dialog is shown through the explorer form and disposed when this
                        // block ends. Its result and password are read inside the block.
                        using(var passwordDlg = new PasswordToExitDialog())
                        {
                            mExplorerForm.OpenExplorerBasedDialog(passwordDlg, false);

                            // Cancel or close leaves the box checked and tells the controller
                            // nothing.
                            if(passwordDlg.DialogResult != DialogResult.OK)
                            {
                                e.Cancel = true;
                                return;
                            }

                            // The typed password is compared with AdminPassword using ordinary
                            // string equality, so case matters. If AdminPassword is null, any
                            // typed text fails the match.
                            if (!passwordDlg.Password.Equals(AdminPassword))
                            {
                                e.Cancel = true;
                                SolmetorMessageBox.Show(Cognex.InSight.Explorer.Resources.Resource.IncorrectPasswordToExit, Cognex.InSight.Explorer.Resources.Resource.GeneralStringError, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                                return;
                            }

                            // Since we've confirmed that the password is correct, we don't need to bother them about it again
                            needToPromptForPassword = false;

                            // The controller hears about the change only after the password is
                            // accepted, so a rejected attempt never reaches the options.
                            mSecurityController.OnRequirePasswordToExitCheckedChanged(isChecked);
                        }
                    }
                }
                else
                {
                    // No prompt is needed here, either because the password was already accepted
                    // or because the stored option does not require one. The change goes to the
                    // controller directly.
                    mSecurityController.OnRequirePasswordToExitCheckedChanged(isChecked);
                    return;
                }
            }
            else // If it is a check(true), then allow without confirming password.
            {
                mSecurityController.OnRequirePasswordToExitCheckedChanged(isChecked);
            }
        }

        #endregion
        #region "ISolmetorLogin Members"
        
        /// <summary>
        /// Gets/Sets the logged-in user name.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string UserName
        {
            get
            {
                return txtStartupUserName.Text;
            }
            set
            {
                // The handler is detached while the text is set, so filling the box from the
                // controller does not echo back as a user edit through OnStartupUsernameChanged.
                // It is reattached afterwards, and each set leaves exactly one subscription.
                txtStartupUserName.TextChanged -= txtStartupUserName_TextChanged;
                txtStartupUserName.Text = value;
                txtStartupUserName.TextChanged += txtStartupUserName_TextChanged;
            }
        }

        /// <summary>
        /// Gets/Sets the maximum allowed length of the UserName field.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public int MaxUserNameLength
        {
            get
            {
                return txtStartupUserName.MaxLength;
            }
            set
            {
                txtStartupUserName.MaxLength = value;
            }
        }

        /// <summary>
        /// Gets/Sets the logged-in user's password.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string Password
        {
            get
            {
                // The getter returns the box text passed through Fax.Call, not the raw text. The
                // setter runs the incoming value through Fax.Pickup before display. Keep the two
                // calls paired, because the TextChanged handler below passes the raw box text
                // instead.
                return Fax.Call(txtStartupPassword.Text);
            }
            set
            {
                // Same detach and reattach pattern as UserName, so setting the password from code
                // does not raise OnStartupPasswordChanged.
                txtStartupPassword.TextChanged -= txtStartupPassword_TextChanged;
                txtStartupPassword.Text = Fax.Pickup(value);
                txtStartupPassword.TextChanged += txtStartupPassword_TextChanged;
            }
        }

        /// <summary>
        /// Gets/Sets the maximum allowed length of the Password field.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public int MaxPasswordLength
        {
            get
            {
                return txtStartupPassword.MaxLength;
            }
            set
            {
                txtStartupPassword.MaxLength = value;
            }
        }

        /// <summary>
        /// Gets/Sets whether or not the user should be automatically logged-in the next time the Explorer Starts.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool StartAtWindowsLogOn
        {
            get
            {
                return chkStartAtWindowsLogon.Checked;
            }
            set
            {
                // Temporarily suspend events to prevent circular OnLoginChanged calls.
                chkStartAtWindowsLogon.CheckedChanged -= chkStartAtWindowsLogon_CheckedChanged;
                // The handler is suspended only around this assignment. A user click still reaches
                // OnStartAtWindowsLogOnChanged.
                chkStartAtWindowsLogon.Checked = value;
                chkStartAtWindowsLogon.CheckedChanged += chkStartAtWindowsLogon_CheckedChanged;
            }
        }

        /// <summary>
        /// Gets/Sets the UserName error information to be displayed (if any) to the user on the login dialog.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string UserNameErrorInfo
        {
            get
            {
                return errorProvider.GetError(txtStartupUserName);
            }
            set
            {
                errorProvider.SetError(txtStartupUserName, value);
            }
        }

        /// <summary>
        /// Gets/Sets the Password error information to be displayed (if any) to the user on the login dialog.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string PasswordErrorInfo
        {
            get
            {
                return errorProvider.GetError(txtStartupPassword);
            }
            set
            {
                errorProvider.SetError(txtStartupPassword, value);
            }
        }

        /// <summary>
        /// Used to set the startup options valid status. 
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OKEnabled
        {
            set
            {
                // Despite the name, this sets the startup-user validity flag rather than enabling
                // a button on this page.
                startUpViewValid = value;
                PerformValidation();
            }
        }

        #endregion
        #region "ISolmetorLogin Event Handlers"
        private void txtStartupUserName_TextChanged(object sender, EventArgs e)
        {
            mAccessManagementController.OnStartupUsernameChanged(txtStartupUserName.Text);
        }

        private void txtStartupPassword_TextChanged(object sender, EventArgs e)
        {
            mAccessManagementController.OnStartupPasswordChanged(txtStartupPassword.Text);
        }

        private void chkStartAtWindowsLogon_CheckedChanged(object sender, EventArgs e)
        {
            mAccessManagementController.OnStartAtWindowsLogOnChanged(chkStartAtWindowsLogon.Checked);
        }
   
        private void txtStartupUserName_KeyDown(object sender, KeyEventArgs e)
        {
            Cognex.InSight.Controls.Edit.CommonControlSupport.ValidateKeyDownForCutCopyPaste(txtStartupUserName, e);
        }

        private void txtStartupUserName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The key filter depends on the current mode, so the allowed characters change as soon
            // as the directory radio button is switched.
            Cognex.InSight.Controls.Edit.CommonControlSupport.ValidateKeyPressForUserNameFields(e, FenvavelModeEnabled);
        }

        private void txtStartupPassword_KeyDown(object sender, KeyEventArgs e)
        {
            Cognex.InSight.Controls.Edit.CommonControlSupport.ValidateKeyDownForCutCopyPaste(txtStartupPassword, e);
        }

        private void txtStartupPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The password box uses the same user-name key filter and the same mode flag as the
            // user-name box.
            Cognex.InSight.Controls.Edit.CommonControlSupport.ValidateKeyPressForUserNameFields(e, FenvavelModeEnabled);
        }

        #endregion

        /// <summary>
        /// Implemented to define layout behavior and, in particular, the context when button sizes will autosize
        /// </summary>
        /// <returns></returns>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // This asks the host layout to let this page's buttons grow to fit their text.
            return new LayoutConstraints() { ButtonsShouldAutosize = true };
        }

        /// <summary>
        /// Releases the resources used by this control
        /// </summary>
        /// <param name="disposing"><code>true</code> if the managed resources should be disposed; otherwise, <code>false</code>.  See also <see cref="IDisposable.Dispose()"/></param>
        protected override void Dispose(bool disposing)
        {
            // The error provider and the other designer components are freed through the
            // components container.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
