/*
 * View for the configured-tag list: predefined and job tag indexes, switches for tag selection and
 * name editing, a readable error condition, and raisers for selection and contents-changed events.
 */
using Cognex.InSight.Opc.Server;

namespace Cognex.InSight.Opc.Controls.Internal
{
	internal interface IConfiguredTagListView
	{
		int PredefinedTagIndex
		{
			get;
		}

		int JobTagIndex
		{
			get;
		}

		bool TagSelectionEnable
		{
			set;
		}

		bool HideTagNameEdits
		{
			set;
		}

		string TagNameHeading
		{
			set;
		}

		string ErrorCondition
		{
			get;
			set;
		}

		void LaunchNewTagDialog(OpcInSightConfig insightConfig);

		void EditActivatedItem();

		/// <summary>
		/// Each error source has its own setter, so item, access, tag name and data type each carry
		/// a separate message.
		/// </summary>
		void SetItemErrorProvider(string message);

		void SetAccessErrorProvider(string message);

		void SetTagNameErrorProvider(string message);

		void SetDataTypeErrorProvider(string message);

		void FireTagSelectionChange(TagListSelectionChangedEventArgs e);

		void FireTagContentsChanged();
	}
}
