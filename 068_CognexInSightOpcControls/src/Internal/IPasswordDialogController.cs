/*
 * Password dialog controller over OpcOptions, reacting to both password edits and to OK.
 */
namespace Cognex.InSight.Opc.Controls.Internal
{
	internal interface IPasswordDialogController
	{
		OpcOptions Subject
		{
			get;
			set;
		}

		void OnVerifyPasswordChanged(string password);

		void OnOK();

		void OnPasswordChanged(string password);
	}
}
