/*
 * Base for file view context menu items: each decides its visibility from the focused and selected
 * nodes and acts on the selection.
 */
using System;
using Cognex.Explorer;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.FileBrowsing
{
	public abstract class FileViewRightClickMenuItem : RadMenuItem
	{
		protected override Type ThemeEffectiveType => typeof(RadMenuItem);

		public abstract bool ShouldBeVisible(IFileNode focusedNode, IFileNode[] selectedNodes);

		public abstract void OnAction(IFileNode[] selectedNodes);

	}
}
