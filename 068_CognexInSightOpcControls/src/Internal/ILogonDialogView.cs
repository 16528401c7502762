/*
 * Logon dialog view: user name and passwords that can be read and written, set-only error
 * messages, and enabled states for OK and the verify-password field.
 */
namespace Cognex.InSight.Opc.Controls.Internal
{
	public interface ILogonDialogView
	{
		bool OKEnabled
		{
			set;
		}

		string UserName
		{
			get;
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

		string UserNameErrorInfo
		{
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
