/*
 * Describes one tree level: an element's observable child collection, each child's parent, and
 * refreshing the element's RadTreeNode.
 */
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.TreeViewHelpers
{
	public interface INodeLevelAdapter<TElementType, TChild>
	{
		ObservableCollection<TChild> GetCollectionFromElement(TElementType element);

		TElementType GetParent(TChild child);

		void UpdateNode(TElementType element, RadTreeNode node);
	}
}
