/*
 * Declares old, new and confirmation password fields, each with an error tooltip string and a
 * write-only enabled flag, plus a write-only OK button switch.
 */
namespace Cognex.Explorer.Internal
{
	/// <summary>
	/// Admin Password View definition.
	/// </summary>
	public interface IAdminPasswordView
	{
		string OldPassword { get; set; }

		string NewPassword { get; set; }

		string ConfirmNewPassword { get; set; }

		string OldPasswordErrorInfo { get; set; }

		string NewPasswordErrorInfo { get; set; }

		string ConfirmNewPasswordErrorInfo { get; set; }

		bool OldPasswordEnabled { set; }

		bool NewPasswordEnabled { set; }

		bool ConfirmNewPasswordEnabled { set; }

		bool OKEnabled { set; }
	}
}
