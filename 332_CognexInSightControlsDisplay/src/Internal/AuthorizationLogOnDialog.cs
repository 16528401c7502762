/*
 * Asks for a user name and password and accepts them only when that user passes authentication and
 * the checks for the requested AuthorizationLevel. Pressing OK runs btnLogon_Click, which either
 * authenticates through the directory account service (FenvavelMode) or checks the sensor's own
 * user list in ValidLegacyMode. Each handled outcome is reported through DialogResult: OK on
 * success, Cancel after a failure message has been shown. The mDontClose flag is raised while the
 * check runs so OnClosing cancels a close requested during that time. Username and Password expose
 * the entered text afterwards.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
  using System.ComponentModel;
  using System.Windows.Forms;

  using Cognex.InSight.Controls.Authorization;
  using Cognex.InSight.Controls.Internal;
  using Cognex.InSight.Controls.UI;
  using Cognex.InSight.Internal;
  using Cognex.InSight.Sensor;
  using Cognex.InSight.UserAccess;
  using Cognex.InSight.UserAccess.Internal;
  using Cognex.InSight.Controls.Display.Resources;
  using System;

  internal class AuthorizationLogOnDialog : Dialog
  {
    /// <summary>
    /// Set at the start of a logon check and cleared on each handled exit path; while it is set,
    /// OnClosing cancels one close and clears it.
    /// </summary>
    private bool mDontClose;
    private string mUsername = "";
    private string mPassword = "";
    private readonly SolmetorInSight mInSight;
    private readonly AuthorizationLevel mUserLevel;
    private SolmetorCellLocation mLocation;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public AuthorizationLogOnDialog(SolmetorInSight inSight, SolmetorCellLocation location, AuthorizationLevel userLevel)
    {
      InitializeComponent();
      mInSight = inSight;
      mLocation = location;
      mUserLevel = userLevel;
    }

    /// <summary>
    /// Username field
    /// </summary>
    public string Username
    {
      get
      {
        return this.mUsername;
      }
    }

    /// <summary>
    /// Password field
    /// </summary>
    public string Password
    {
      get
      {
        return this.mPassword;
      }
    }

    /// <summary>
    /// OnClosing. If can't close for some reason, cancel event
    /// </summary>
    /// <param name="e"></param>
    protected override void OnClosing(CancelEventArgs e)
    {
      base.OnClosing(e);
      // Consumes the flag: only the first close raised while it is set is cancelled, and later
      // ones proceed.
      if (this.mDontClose)
      {
        this.mDontClose = false;
        e.Cancel = true;
      }
    }

    protected override void HandleOkayPressed(CancelEventArgs e)
    {
      // The CancelEventArgs is not forwarded; the outcome is communicated only through the
      // DialogResult set by the logon handler.
      btnLogon_Click(null, null);
    }

    /// <summary>
    /// Valid login information has been entered
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnLogon_Click(object sender, EventArgs e)
    {
      this.mDontClose = true;
      // Capture the entered text up front so Username and Password reflect this attempt even when
      // it fails.
      this.mUsername = txtUsername.Text;
      this.mPassword = txtPassword.Text;

      SolmetorSettings settings = this.mInSight.Sensor.GetSettings();

      // In FenvavelMode, credentials are checked by the directory account service. Otherwise they are
      // checked against the sensor's own user list.
      if (this.mInSight.AdvancedCapabilities.FenvavelMode)
      {
        try
        {
          // The service is disposed when the block exits. Inside it, InSight7000 sensors are keyed
          // by host name and others by MAC address with dashes removed, e.g. "00-1A-2B-3C-4D-5E"
          // becomes "001A2B3C4D5E".
          using (ISolmetorUserAccess fenvavelUserAccess = SolmetorUserAccessFactory.GetAccess(null, false))
          {
            // calling SolmetorUserAccess.GetInSightUser() will need the mac address of the sensor
            string macAddress = settings.SystemSubtype == SolmetorHostSubtype.InSight7000 
              ? settings.NetworkSettings.HostName
              : settings.MacAddress.Replace("-", string.Empty);

            // get the results of the authentication
            SolmetorAuthenticationResult authResult = fenvavelUserAccess.AuthenticateUser(this.mUsername, this.txtPassword.Text);

            // display the results
            if (SolmetorAuthenticationResultDisplay.ShowResult(authResult, false, this) != SolmetorAuthenticationResultDisplay.LoginResults.Success)
            {
              // A failed authentication has already been reported by ShowResult, so no extra
              // message is shown here.
              this.DialogResult = DialogResult.Cancel;
              this.mDontClose = false;
              return;
            }

            // convert the FENVAVEL user object to a InSight user object
            fenvavelUserAccess.GetInSightUser(macAddress, authResult);

            // get the user object to check permissions
            ISolmetorConnectedUser insightUser = authResult.User;

            if (insightUser == null)
            {
              // if we are trying to access something that does not use cognex credentials
              // the SolmetorInSight.GetInSightUser will find the inSight user but the 
              // authResult created will not have the user info set so we need to cancel logon
              CancelLogon(InSightDisplay.TheUserNameOrPasswordIsInvalid);
              return;
            }

            // verify the user has permissions
            if (string.Equals(insightUser.Username, this.mInSight.Username))
            {
              // The names are compared with ordinal, case-sensitive string.Equals, so a name that
              // differs from the signed-in user only in case is not stopped here.
              CancelLogon(InSightDisplay.TheUserMustBeDifferentThanTheCurrentUser);
              return;
            }

            // check integrated permission
            if (!insightUser.HasModifyPermission("IS.2AUTH"))
            {
              CancelLogon(InSightDisplay.UserDoesNotHavePermission);
              return;
            }
          }
        }
        catch
        {
          // Any exception from the account service, including during user conversion or disposal,
          // ends the attempt with a generic authentication error.
          CancelLogon(InSightDisplay.AuthenticateError);
          return;
        }
      }
      else
      {
        if (!this.ValidLegacyMode(settings))
        {
          this.DialogResult = DialogResult.Cancel;
          this.mDontClose = false;
          return;
        }
      }

      // Reached only when every check for the active mode has passed.
      this.mDontClose = false;
      this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Shows the message, then reports Cancel and releases the close guard so the dialog can close.
    /// </summary>
    private void CancelLogon(string errorMessage)
    {
      this.ShowError(errorMessage);
      this.DialogResult = DialogResult.Cancel;
      this.mDontClose = false;
    }

    /// <summary>
    /// Check the login information vs. the list of valid users for the sensor
    /// </summary>
    private bool ValidLegacyMode(SolmetorSettings settings)
    {
      SolmetorNetworkSettings networkSettings = settings.NetworkSettings;
      // A missing name yields null and is rejected with the same message as a wrong password.
      SolmetorUser user = networkSettings.UserList[this.mUsername];

      if (user == null)
      {
        this.ShowError(InSightDisplay.TheUserNameOrPasswordIsInvalid);
        return false;
      }

      // A user with no stored password is treated as having an empty one, so an empty password box
      // matches it; the comparison is ordinal and case-sensitive.
      string pwd = user.Password ?? string.Empty;

      if (!pwd.Equals(this.txtPassword.Text))
      {
        this.ShowError(InSightDisplay.TheUserNameOrPasswordIsInvalid);
        return false;
      }

      // At Administrator level, a user with Developer access passes, while at Developer level the
      // same user is rejected; only Normal access passes both. Both levels also require a user
      // other than the current one. Operator and any other value skip these checks.
      switch (this.mUserLevel)
      {
        case AuthorizationLevel.Administrator:
        case AuthorizationLevel.Developer:
          if (string.Equals(user.Name, this.mInSight.Username))
          {
            this.ShowError(InSightDisplay.TheUserMustBeDifferentThanTheCurrentUser);
            return false;
          }

          if (this.mUserLevel == AuthorizationLevel.Developer && user.Access != SolmetorInSightSecurityAccess.Normal)
          {
            this.ShowError(InSightDisplay.TheUserDoesNotHaveSufficientPrivileges);
            return false;
          }

          if (this.mUserLevel == AuthorizationLevel.Administrator
            && user.Access != SolmetorInSightSecurityAccess.Normal
            && user.Access != SolmetorInSightSecurityAccess.Developer)
          {
            this.ShowError(InSightDisplay.TheUserDoesNotHaveSufficientPrivileges);
            return false;
          }

          break;
        case AuthorizationLevel.Operator:
        default:
          break;
      }

      return true;
    }

    private void ShowError(string message)
    {
      // Every failure uses the same caption and warning icon with a single OK button.
      SolmetorMessageBox.Show(this, message, InSightDisplay.AuthorizationLogonFailed,
        SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
    }
    #region Windows Form Designer generated code [Do not change]
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.components != null)
        {
          this.components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The password box masks input with the system password character, and the form's AcceptButton
    /// and CancelButton are left unset.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cognex.InSight.Controls.Display.Internal.AuthorizationLogOnDialog));
      this.pnlLogin = new System.Windows.Forms.TableLayoutPanel();
      this.txtUsername = new System.Windows.Forms.TextBox();
      this.txtPassword = new System.Windows.Forms.TextBox();
      this.pnlButtons = new System.Windows.Forms.TableLayoutPanel();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
      this.pnlLogin.SuspendLayout();
      this.pnlButtons.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlLogin
      // 
      resources.ApplyResources(this.pnlLogin, "pnlLogin");
      this.pnlLogin.Controls.Add(this.txtUsername, 1, 0);
      this.pnlLogin.Controls.Add(this.txtPassword, 1, 1);
      this.pnlLogin.Controls.Add(this.pnlButtons, 0, 2);
      this.pnlLogin.Controls.Add(this.label1, 0, 0);
      this.pnlLogin.Controls.Add(this.label2, 0, 1);
      this.pnlLogin.Name = "pnlLogin";
      // 
      // txtUsername
      // 
      resources.ApplyResources(this.txtUsername, "txtUsername");
      this.txtUsername.Name = "txtUsername";
      // 
      // txtPassword
      // 
      resources.ApplyResources(this.txtPassword, "txtPassword");
      this.txtPassword.Name = "txtPassword";
      this.txtPassword.UseSystemPasswordChar = true;
      // 
      // pnlButtons
      // 
      resources.ApplyResources(this.pnlButtons, "pnlButtons");
      this.pnlLogin.SetColumnSpan(this.pnlButtons, 2);
      this.pnlButtons.Controls.Add(this.pnlOkayCancel, 0, 0);
      this.pnlButtons.Name = "pnlButtons";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.pnlLogin, 0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // pnlOkayCancel
      // 
      this.pnlButtons.SetColumnSpan(this.pnlOkayCancel, 3);
      resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
      this.pnlOkayCancel.Name = "pnlOkayCancel";
      this.pnlOkayCancel.OkayErrorProviderMessage = "";
      this.pnlOkayCancel.OkayWarningProviderMessage = "";
      this.pnlOkayCancel.OkEnabled = true;
      this.pnlOkayCancel.OkErrorProviderMessage = "";
      this.pnlOkayCancel.OkVisible = true;
      this.pnlOkayCancel.ShowCancelAsClose = false;
      // 
      // AuthorizationLogOnDialog
      // 
      this.AcceptButton = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = null;
      this.Controls.Add(this.tableLayoutPanel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AuthorizationLogOnDialog";
      this.RootElement.ApplyShapeToControl = true;
      this.pnlLogin.ResumeLayout(false);
      this.pnlLogin.PerformLayout();
      this.pnlButtons.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }
    private System.Windows.Forms.TableLayoutPanel pnlLogin;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox txtUsername;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox txtPassword;
    private System.Windows.Forms.TableLayoutPanel pnlButtons;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private OkayCancelPanel pnlOkayCancel;
    #endregion
  }
}
