/*
 * Controller for the configured-tag list. It takes a server configuration and an active sensor,
 * then reacts to view events: selection, activation, leaving, and edits to tag name, data type and
 * access. It also pastes, copies, adds and removes tags, and applies OpcItemValue updates.
 */
using Cognex.InSight.Opc.Server;
using System.Windows.Forms;

namespace Cognex.InSight.Opc.Controls.Internal
{
	internal interface IConfiguredTagListController
	{
		OpcServerConfiguration Subject
		{
			set;
		}

		bool OnEnableShowUpdates
		{
			get;
			set;
		}

		OpcInSightConfig ActiveSensor
		{
			get;
			set;
		}

		void OnLeave();

		int OnPasteTags();

		int OnCopySelectedTags();

		void OnValidateTagName(string name);

		void OnDataTypeChanged(string dataType);

		void OnAccessChanged(string access);

		void OnActivateTag(ListViewItem item);

		void OnTagNameChanged(string tagName);

		void OnDispose();

		/// <summary>
		/// Receives a batch of values as an OpcItemValue array.
		/// </summary>
		void OnUpdateTags(OpcItemValue[] itemValue);

		void OnRemoveSelectedTags();

		void OnSelectionChange();

		void OnShowAllTags();

		void ShowActiveSensorsTags();

		void Clear();

		void OnAddNewTag(string name, string accessPermission, string DataType);
	}
}
