/*
 * Base class for element context menu entries; it shows them only when every selected node is a
 * non-page element node.
 */
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Editor.Modes;
using System.Linq;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
	internal abstract class ElementMenuItem : BaseMenuItem
	{
		protected ElementMenuItem()
		{

		}

		protected ElementMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
		{

		}

		public override bool IsVisible(IBaseNode[] selectedNodes)
		{
			// All returns true on an empty array, so this guard keeps the item hidden when nothing
			// is selected.
			if (selectedNodes.Any())
			{
				// One page among the selected elements hides the item for the whole selection.
				return selectedNodes.All(n => n is ElementNode && n.Subject is IElement && !(n.Subject is Page));
			}

			return false;
		}
	}
}
