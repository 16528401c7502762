/*
 * Edit-tag dialog view: sets whether OK is enabled, the tag name, and the name's error message.
 */
namespace Cognex.InSight.Opc.Controls.Internal
{
	internal interface IEditTagDialogView
	{
		bool OKEnabled
		{
			set;
		}

		string TagName
		{
			set;
		}

		void SetTagNameErrorProvider(string message);
	}
}
