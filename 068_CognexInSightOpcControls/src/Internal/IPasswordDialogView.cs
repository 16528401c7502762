/*
 * Password dialog view: two password fields, their set-only error messages, and enabled states for
 * OK and the verify field.
 */
namespace Cognex.InSight.Opc.Controls.Internal
{
	public interface IPasswordDialogView
	{
		bool OKEnabled
		{
			set;
		}

		string Password
		{
			get;
			set;
		}

		string VerifyPassword
		{
			get;
			set;
		}

		string PasswordErrorInfo
		{
			set;
		}

		string VerifyPasswordErrorInfo
		{
			set;
		}

		bool VerifyPasswordEnabled
		{
			set;
		}
	}
}
