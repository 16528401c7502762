/*
 * Base for entries that act on exactly one selected node. Execute, IsEnabled and IsVisible each
 * reject a null array or any count other than one, and otherwise pass the single node to the
 * matching abstract hook.
 */
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
  public abstract class SingleSelectionMenuItem : BaseMenuItem
	{
		protected SingleSelectionMenuItem(IDevEnvModeProvider modeProvider)
			:base(modeProvider)
		{
		}

		public override void Execute(IBaseNode[] selectedNodes)
		{
			// With zero or several nodes selected, execution silently does nothing, just as the
			// entry reports itself hidden and disabled.
			if (selectedNodes == null || selectedNodes.Count() != 1) return;

			this.ExecuteDefault(selectedNodes.First());
		}

		public override bool IsEnabled(IBaseNode[] selectedNodes)
		{
			if (selectedNodes == null || selectedNodes.Count() != 1) return false;

			return this.GetIsEnabled(selectedNodes.First());
		}

	  public override bool IsVisible(IBaseNode[] selectedNodes)
	  {
      if (selectedNodes == null || selectedNodes.Count() != 1) return false;

      return this.GetIsVisible(selectedNodes.First());
	  }


		protected abstract bool GetIsVisible(IBaseNode node);

    protected abstract bool GetIsEnabled(IBaseNode node);

    protected abstract void ExecuteDefault(IBaseNode node);
	}
}
