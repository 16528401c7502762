/*
 * Base for context menu entries shown only when every selected node is a block view model with a
 * block subject, or a node whose subject is a sequence link.
 */
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
	internal abstract class BlockMenuItem : BaseMenuItem
	{
		public override bool IsVisible(IBaseNode[] selectedNodes)
		{
			// All is true on an empty array, so this check keeps the entry hidden when nothing is
			// selected.
			if (selectedNodes.Any())
			{
				return selectedNodes.All(n => (n is IBlockViewModel && n.Subject is IBlock) ||
											  (n.Subject as SequenceLink) != null);
			}
			return false;
		}
	}
}
