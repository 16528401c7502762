/*
 * Controller for the available-tag list. The set-only ActiveSensor and Subject give it its inputs.
 * It then shows, refreshes or clears tags, adds tags by TagGroup, and reacts to changes in the
 * list's selection.
 */
using Cognex.InSight.Sensor;
using Cognex.InSight.Opc.Server;
using System.Windows.Forms;

namespace Cognex.InSight.Opc.Controls.Internal
{
	internal interface IAvailableTagListController
	{
		SolmetorHost ActiveSensor
		{
			set;
		}

		OpcServerConfiguration Subject
		{
			set;
		}

		void ShowActiveSensorsTags();

		void RefreshAvailableTags();

		void OnDispose();

		void ClearList();

		void OnAddTags(TagGroup whichTags);

		void OnSelectedAvailableTagsChanged(ListView.SelectedListViewItemCollection selectedTags);
	}
}
