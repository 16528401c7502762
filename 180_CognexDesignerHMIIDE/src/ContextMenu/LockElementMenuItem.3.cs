/*
 * Adds a lock-toggle entry in category "3HMIEditor". It derives straight from BaseMenuItem, so its
 * visibility rule differs from the other element items: it checks only the node subjects, not the
 * node type. It is enabled only when it would be visible.
 */
using Cognex.Designer.IDE.Explorer;
using System.Linq;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
	/// <summary>
	/// Toggles the lock state of the selected elements.
	/// </summary>
	[ExportContextMenuEntry(
		typeof(Properties.Resources),
		CategorySet = "3HMIEditor", OrderSet = 0,
		resourceHeader: nameof(Properties.Resources._ToggleLock),
		IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/91-lock_16xLG.png")]
	class LockElementMenuItem : BaseMenuItem
	{
		public override void Execute(IBaseNode[] selectedNodes)
		{
			// Each node's subject is cast to IElement, and the array keeps the selection's order
			// and length.
			HMI.IDE.Actions.Edit.Lock(selectedNodes.Select(p => p.Subject as IElement).ToArray());
		}

		public override bool IsEnabled(IBaseNode[] selectedNodes)
		{
			// Tying enablement to visibility keeps the command disabled whenever the selection
			// holds a page or a non-element subject.
			return base.IsEnabled(selectedNodes) && IsVisible(selectedNodes);
		}

		public override bool IsVisible(IBaseNode[] selectedNodes)
		{
			if (selectedNodes.Any())
			{
				// Unlike ElementMenuItem, any node type passes as long as its subject is a
				// non-page IElement. An empty selection returns false below.
				return selectedNodes.All(p => p.Subject is IElement && !(p.Subject is Page));
			}

			return false;
		}
	}
}
