/*
 * Receives a tree level's collection and item change notifications, each handed a
 * TreeViewCollection.IChangeCollector.
 */
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.TreeViewHelpers
{
	internal interface ITreeViewCollection
	{
		void HandleLevelCollectionChanged(TreeViewCollection.IChangeCollector changeCollector, object sender, NotifyCollectionChangedEventArgs args);

		void ItemChanged(object element, TreeViewCollection.IChangeCollector changeCollector);
	}
}
