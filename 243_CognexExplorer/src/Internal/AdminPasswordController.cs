/*
 * Runs the logic of a dialog that sets or changes an admin password, enabling and disabling fields
 * on the view as the old, new and confirmation entries change. Setting OptionsAdminPassword to the
 * current password decides whether the old password must be entered first. Each change handler
 * then updates one of three validity flags and recomputes whether OK is enabled. OnOK copies the
 * view's new password into the stored value.
 */
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.Explorer.Internal
{
	public class AdminPasswordController
	{
		public AdminPasswordController(IAdminPasswordView iControl)
		{
			this.mView = iControl;
		}

		public string OptionsAdminPassword
		{
			get
			{
				return this.mOptionsAdminPassword;
			}
			set
			{
				this.mOptionsAdminPassword = value;
				// An empty current password means there is nothing to verify, so the old-password
				// field is disabled and entry starts at the new password.
				if (this.mOptionsAdminPassword.Equals(string.Empty))
				{
					this.mView.NewPasswordEnabled = true;
					this.mView.OldPasswordEnabled = false;
				}
				else
				{
					this.mView.NewPasswordEnabled = false;
					this.mView.OldPasswordEnabled = true;
					// A non-empty password must be re-entered, so the old-password flag is cleared
					// and OK is disabled until it matches.
					this.mValidOldPassword = false;
					this.UpdateAllControlDataValid();
				}
				this.mView.ConfirmNewPasswordEnabled = false;
				this.mView.ConfirmNewPasswordErrorInfo = string.Empty;
				this.mView.NewPasswordErrorInfo = string.Empty;
				this.mView.OldPasswordErrorInfo = string.Empty;
			}
		}

		public void OnOK()
		{
			this.mOptionsAdminPassword = this.mView.NewPassword;
		}

		public void OnOldPasswordChanged(string password)
		{
			if (this.ConfirmOldPassword(password))
			{
				this.mView.OldPasswordErrorInfo = string.Empty;
				this.mView.NewPasswordEnabled = true;
				this.mValidOldPassword = true;
				this.UpdateAllControlDataValid();
				return;
			}
			this.mView.OldPasswordErrorInfo = AdminPasswordController.ConfirmOldPasswordError;
			this.mView.NewPasswordEnabled = false;
			this.mValidOldPassword = false;
			this.UpdateAllControlDataValid();
		}

		public void OnNewPasswordChanged(string password)
		{
			if (SolmetorPasswordValidator.Validate(password, true))
			{
				this.mView.NewPasswordErrorInfo = string.Empty;
				this.mView.ConfirmNewPasswordEnabled = true;
				this.mValidNewPassword = true;
				// Any new valid password cancels an earlier confirmation, so OK stays disabled
				// until ConfirmPassword is called again.
				this.mPasswordConfirmed = false;
				this.UpdateAllControlDataValid();
				return;
			}
			// The error text differs depending on whether a FENVAVEL connection is active.
			this.mView.NewPasswordErrorInfo = (SolmetorUserAccessFactory.IsFenvavelConnected ? AdminPasswordController.FenvavelPasswordError : AdminPasswordController.PasswordError);
			this.mView.ConfirmNewPasswordEnabled = false;
			this.mValidNewPassword = false;
			this.UpdateAllControlDataValid();
		}

		public void ConfirmPassword(string password, string confirmPassword)
		{
			// Exact, case-sensitive string comparison; a null password throws here.
			if (password.Equals(confirmPassword))
			{
				this.mView.ConfirmNewPasswordErrorInfo = string.Empty;
				this.mPasswordConfirmed = true;
				this.UpdateAllControlDataValid();
				return;
			}
			this.mView.ConfirmNewPasswordErrorInfo = AdminPasswordController.ConfirmPasswordError;
			this.mPasswordConfirmed = false;
			this.UpdateAllControlDataValid();
		}

		private bool ConfirmOldPassword(string oldPassword)
		{
			return oldPassword.Equals(this.mOptionsAdminPassword);
		}

		private bool AllControlDataValid
		{
			set
			{
				// The first assignment always reaches the view so OK starts in a known state;
				// later ones touch the view only when the value changes.
				if (!this.mAllControlDataValidInitialized)
				{
					this.mAllControlDataValidInitialized = true;
					this.mAllControlDataValid = value;
					this.mView.OKEnabled = value;
					return;
				}
				if (this.mAllControlDataValid != value)
				{
					this.mAllControlDataValid = value;
					this.mView.OKEnabled = value;
				}
			}
		}

		private void UpdateAllControlDataValid()
		{
			// For example, with the old and new passwords valid but confirmation pending, this
			// yields false and OK is disabled.
			this.AllControlDataValid = (this.mPasswordConfirmed && this.mValidOldPassword && this.mValidNewPassword);
		}

		private bool mAllControlDataValid;

		private bool mAllControlDataValidInitialized;

		private string mOptionsAdminPassword = string.Empty;

		private readonly IAdminPasswordView mView;

		/// <summary>
		/// These flags start true, so with an empty admin password the old-password check counts as
		/// already passed.
		/// </summary>
		private bool mValidOldPassword = true;

		private bool mValidNewPassword = true;

		private bool mPasswordConfirmed = true;

		private static readonly string PasswordError = Cognex.Explorer.Resources.Explorer.AdminPasswordInvalidPasswordError;

		private static readonly string FenvavelPasswordError = Cognex.Explorer.Resources.Explorer.FENVAVELPasswordErrorProvider;

		private static readonly string ConfirmOldPasswordError = Cognex.Explorer.Resources.Explorer.AdminPasswordOldPasswordMatchError;

		private static readonly string ConfirmPasswordError = Cognex.Explorer.Resources.Explorer.AdminPasswordConfirmPasswordMismatchError;
	}
}
