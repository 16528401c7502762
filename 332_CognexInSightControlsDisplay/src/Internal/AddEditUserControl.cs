using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Sensor;
using Telerik.WinControls.UI.Data;


namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Display control for Insight User settings
    /// </summary>
    internal partial class AddEditUserControl : UserControl, IAddEditUserView, IRequestResize
    {
        #region FIELDS

        /// <summary>
        /// Controller handling this view's input
        /// </summary>
        private readonly AddEditUserController mController;

        #endregion // FIELDS

        #region EVENTS

        /// <summary>
        /// Indication from View of data which is valid for filling in a User object, or which is invalid (i.e. no password)
        /// </summary>
        public event ControlDataValidEventHandler DataValidChange;


        /// <summary>
        /// Indication from View of data which is valid for filling in a User object, or which is invalid (i.e. no password)
        /// </summary>
        /// <param name="e"><c>ControlDataValid</c> determines if the data supplied from the controls is valid.</param>
        protected virtual void OnDataValidChange(ControlDataValidEventArgs e)
        {
            // Listeners are optional and nothing is raised when none are attached.
            if (DataValidChange != null)
            {
                DataValidChange(this, e);
            }
        }


        #endregion // EVENTS

        #region PUBLIC INTERFACE

        /// <summary>
        /// Initializes a new instance of the <see cref="AddEditUserControl"/> class.
        /// </summary>
        public AddEditUserControl()
        {
            InitializeComponent();
            // The caption is chosen at construction from the application's terminology setting, so
            // changing that setting later does not relabel a control that already exists.
            chkOnlineOffline.Text = TelvarenApplication.Configuration.UseRunModeTerminology ? InSightDisplay.AllowRunModeProgramMode : InSightDisplay.AllowOnlineOffline;
            chkAllowOnlineJobSave.Text = TelvarenApplication.Configuration.UseRunModeTerminology ? InSightDisplay.AllowRunModeJobSave : InSightDisplay.AllowOnlineJobSave;

            // The controller is created last because it receives this view, and the check boxes
            // above already have their captions by then.
            mController = new AddEditUserController(this);
        }

        /// <summary>
        /// Gets or sets the Subject.
        /// </summary>
        public SolmetorUser Subject
        {
            get
            {
                return this.mController.Subject;
            }

            set
            {
                // The view keeps no copy of the user; the controller holds it, so reads return
                // whatever the controller currently has.
                this.mController.Subject = value;
            }
        }

        /// <summary>
        /// Do what should be done on OK
        /// </summary>
        public void OnOK()
        {
            // Confirming is passed on to the controller, which holds the user being built.
            this.mController.OnOK();
        }

        /// <summary>
        /// Sets the current list of users so that we can put up proper error messages 
        /// on add/edit.
        /// </summary>
        /// <value>The list of users.</value>
        public SolmetorUserCollection UserList
        {
            get
            {
                return this.mController.UserList;
            }

            set
            {
                // The list is handed to the controller, which uses it to word its error messages
                // while a user is being added or edited.
                this.mController.UserList = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [protected user online offline supported].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [protected user online offline supported]; otherwise, <c>false</c>.
        /// </value>
        public bool ProtectedUserOnlineOfflineSupported
        {
            get
            {
                return this.mController.ProtectedUserOnlineOfflineSupported;
            }

            set
            {
                this.mController.ProtectedUserOnlineOfflineSupported = value;
            }
        }

        /// <summary>
        /// Determms User List Control is Add or Edit mode.
        /// </summary>
        public bool AddMode
        {
            get
            {
                return this.mController.AddMode;
            }

            set
            {
                // Add or edit mode is kept only in the controller; the view exposes it so the
                // owner can set it before the user edits anything.
                this.mController.AddMode = value;
            }
        }

        public bool OnlineJobSaveSupported
        {
            get
            {
                return mController.OnlineJobSaveSupported;
            }

            set
            {
                mController.OnlineJobSaveSupported = value;
            }
        }


        #endregion // PUBLIC INTERFACE

        #region EVENT HANDLERS

        private void txtUserName_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke passes the full current name to the controller, which decides what
            // error, if any, to show.
            this.mController.OnUserNameChanged(txtUserName.Text);
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            mController.OnPasswordChanged(txtPassword.Text);
            // The match is checked again whenever the password changes, so a confirmation typed
            // first is judged against the new password rather than the one it was typed under.
            mController.VerifyPassword(txtPassword.Text, txtVerifyPassword.Text);
        }

        private void txtVerifyPassword_TextChanged(object sender, EventArgs e)
        {
            // Both texts are passed on each change, so the controller compares the current pair
            // and never relies on the order in which the two fields were filled in.
            mController.VerifyPassword(txtPassword.Text, txtVerifyPassword.Text);
        }

        private void cboAccess_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The controller receives the index rather than the item text, so it relies on the
            // order built in BuildAccessComboBoxList. An index of -1 means nothing is selected.
            mController.OnAccessChanged(this.cboAccess.SelectedIndex);
        }

        private void chkCustomView_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkRead_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkWrite_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkOnlineOffline_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void txtUserName_KeyDown(object sender, KeyEventArgs e)
        {
            // Don't allow cut/copy/paste operations on this control.
            CommonControlSupport.ValidateKeyDownForCutCopyPaste(txtUserName, e);
        }

        private void txtUserName_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool allowSpaces = false;
            // Spaces are rejected while typing, and the same rules are used for the user name and
            // both password fields.
            CommonControlSupport.ValidateKeyPressForUserNameFields(e, allowSpaces);
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Don't allow cut/copy/paste operations on this control.
            CommonControlSupport.ValidateKeyDownForCutCopyPaste(txtPassword, e);
        }

        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool allowSpaces = false;
            // The password fields reuse the user name rules with spaces disallowed, so the
            // password and its confirmation accept the same characters.
            CommonControlSupport.ValidateKeyPressForUserNameFields(e, allowSpaces);
        }

        private void txtVerifyPassword_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtVerifyPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool allowSpaces = false;
            // The confirmation accepts the same characters as the password, so a matching pair can
            // always be typed.
            CommonControlSupport.ValidateKeyPressForUserNameFields(e, allowSpaces);
        }

        #endregion EVENT HANDLERS

        #region PROPERTIES

        /// <summary>
        /// Gets or sets the User Name as displayed in the control.
        /// </summary>
        /// <value>Display User Name.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string UserName
        {
            get
            {
                return txtUserName.Text;
            }

            set
            {
                // Setting the text raises the text-changed handler, so filling the field from code
                // also passes the new name to the controller.
                txtUserName.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the Password as displayed in the control.
        /// </summary>
        /// <value>Display Password.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Password
        {
            get
            {
                return txtPassword.Text;
            }

            set
            {
                // Setting the text raises the text-changed handler, so filling the field from code
                // also passes it to the controller and checks the pair again.
                txtPassword.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the Verfiy Password as displayed in the control.
        /// </summary>
        /// <value>Display Verify Password.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string VerifyPassword
        {
            get
            {
                return txtVerifyPassword.Text;
            }

            set
            {
                // Setting the text raises the text-changed handler, which checks the pair against
                // the current password.
                txtVerifyPassword.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets  the index of Access as displayed in the control.
        /// </summary>
        /// <value>Index as displayed.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int Access
        {
            get
            {
                return cboAccess.SelectedIndex;
            }

            set
            {
                // Assigning an index here raises the selection-changed handler, which forwards the
                // index to the controller just as a user choice would.
                cboAccess.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets whether CustomView are accessible as displayed in the control.
        /// </summary>
        /// <value>Display as checked/unchecked.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool CustomViewInUse
        {
            get
            {
                return chkCustomView.Checked;
            }

            set
            {
                chkCustomView.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets whether Read FTP are allowed from Sensor as displayed in the control.
        /// </summary>
        /// <value>Display as checked/unchecked.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ReadFtpAllowed
        {
            get
            {
                return chkRead.Checked;
            }

            set
            {
                chkRead.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets whether Save FTP are allowed from Sensor as displayed in the control.
        /// </summary>
        /// <value>Display as checked/unchecked.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool WriteFtpAllowed
        {
            get
            {
                return chkWrite.Checked;
            }

            set
            {
                chkWrite.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets whether switching Online/Offline is allowed as displayed in the control.
        /// </summary>
        /// <value>Display as checked/unchecked.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OnlineOfflineAllowed
        {
            get
            {
                return chkOnlineOffline.Checked;
            }

            set
            {
                chkOnlineOffline.Checked = value;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OnlineJobSaveAllowed
        {
            get
            {
                return chkAllowOnlineJobSave.Checked;
            }

            set
            {
                chkAllowOnlineJobSave.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the Current UserName error message.
        /// </summary>
        /// <value>Current error text.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string UserNameErrorInfo
        {
            get
            {
                // The error text is kept by the error provider against the text box itself, so an
                // empty string means no error is shown.
                return errorProvider.GetError(txtUserName);
            }

            set
            {
                // Assigning an empty string clears the error mark next to the field.
                errorProvider.SetError(txtUserName, value);
            }
        }

        /// <summary>
        /// Gets or sets the Current Password error message.
        /// </summary>
        /// <value>Current error text.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PasswordErrorInfo
        {
            get
            {
                return errorProvider.GetError(txtPassword);
            }

            set
            {
                errorProvider.SetError(txtPassword, value);
            }
        }

        /// <summary>
        /// Gets or sets the Current Verify Password error message.
        /// </summary>
        /// <value>Current error text.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string VerifyPasswordErrorInfo
        {
            get
            {
                return errorProvider.GetError(txtVerifyPassword);
            }

            set
            {
                errorProvider.SetError(txtVerifyPassword, value);
            }
        }

        /// <summary>
        /// Sets whether User is Enabled or Disabled;
        /// </summary>
        /// <value>Enabled/Disabled.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool UserEnabled
        {
            set
            {
                // The label is enabled together with its field so that a disabled field also looks
                // disabled.
                lblUserName.Enabled = value;
                txtUserName.Enabled = value;
            }
        }

        /// <summary>
        /// Sets whether Password is Enabled or Disabled;
        /// </summary>
        /// <value>Enabled/Disabled.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool PasswordEnabled
        {
            set
            {
                lblPassword.Enabled = value;
                txtPassword.Enabled = value;
            }
        }

        /// <summary>
        /// Sets whether Verify Password is Enabled or Disabled;
        /// </summary>
        /// <value>Enabled/Disabled.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool VerifyPasswordEnabled
        {
            set
            {
                lblVerifyPassword.Enabled = value;
                txtVerifyPassword.Enabled = value;
            }
        }

        /// <summary>
        /// Sets whether Access is Enabled or Disabled;
        /// </summary>
        /// <value>Enabled/Disabled.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool AccessEnabled
        {
            set
            {
                // The label is enabled and disabled together with the drop-down list.
                lblAccess.Enabled = value;
                cboAccess.Enabled = value;
            }
        }

        /// <summary>
        /// Sets whether CustomView is Enabled or Disabled;
        /// </summary>
        /// <value>Enabled/Disabled.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool CustomViewEnabled
        {
            set
            {
                chkCustomView.Enabled = value;
            }
        }

        /// <summary>
        /// Sets whether Read FTP is Enabled or Disabled;
        /// </summary>
        /// <value>Enabled/Disabled.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ReadFtpEnabled
        {
            set
            {
                chkRead.Enabled = value;
            }
        }

        /// <summary>
        /// Sets whether Save FTP is Enabled or Disabled;
        /// </summary>
        /// <value>Enabled/Disabled.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool WriteFtpEnabled
        {
            set
            {
                chkWrite.Enabled = value;
            }
        }

        /// <summary>
        /// Sets whether the Online/Offline option is Enabled or Disabled;
        /// </summary>
        /// <value>Enabled/Disabled.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OnlineOfflineEnabled
        {
            set
            {
                chkOnlineOffline.Enabled = value;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OnlineJobSaveEnabled
        {
            set
            {
                chkAllowOnlineJobSave.Enabled = value;
            }
        }

        /// <summary>
        /// Sets whether Data is Valid for an OK button push;
        /// </summary>
        /// <value>Enabled/Disabled.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OKEnabled
        {
            set
            {
                // Setting this property raises the validity event instead of enabling a button
                // here, so the owner of the OK button decides what to do with the result. It is
                // raised on every set, even when the value is unchanged.
                ControlDataValidEventArgs args = new ControlDataValidEventArgs(value);

                OnDataValidChange(args);
            }
        }

        /// <summary>
        /// Builds the access combo box list.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void BuildAccessComboBoxList()
        {
            // The items are added in this order and the access value is exposed only as a selected
            // index, so reordering these lines changes which access level each index means to the
            // controller. Each call appends, so calling this twice would list every level twice.
            cboAccess.Items.Add(UserListControl.GetAccessString(SolmetorInSightSecurityAccess.Administrator));
            cboAccess.Items.Add(UserListControl.GetAccessString(SolmetorInSightSecurityAccess.Operator));
            cboAccess.Items.Add(UserListControl.GetAccessString(SolmetorInSightSecurityAccess.Technician));
        }

        #endregion // PROPERTIES


        #region IRequestResize Members

        ResizeRequest IRequestResize.GetResizeRequest()
        {
            // The height change is the gap between the layout's preferred and current size, so a
            // negative value asks the host to shrink. For example, a preferred height of 300
            // against a current 340 requests -40, and equal heights request 0.
            return ResizeRequest.RequestHeightChange(tableLayoutPanel1.PreferredSize - tableLayoutPanel1.Size, false);
        }

        #endregion
    }
}
