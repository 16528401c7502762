/*
 * Logon dialog controller: takes OpcOptions, reacts to user name and password edits, then handles
 * OnOK.
 */
namespace Cognex.InSight.Opc.Controls.Internal
{
	internal interface ILogonDialogController
	{
		OpcOptions Subject
		{
			set;
		}

		void OnVerifyPasswordChanged(string password);

		void OnUserNameChanged(string userName);

		void OnOK();

		void OnPasswordChanged(string password);
	}
}
