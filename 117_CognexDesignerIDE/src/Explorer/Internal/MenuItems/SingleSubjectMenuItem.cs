/*
 * Makes single-node entries act on the node's Subject instead of the node: the three node hooks
 * forward node.Subject to object-based hooks, and enabling defaults to design mode only.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
	public abstract class SingleSubjectMenuItem : SingleSelectionMenuItem
	{
		protected SingleSubjectMenuItem(IDevEnvModeProvider modeProvider) :base(modeProvider)
		{
		}

		protected override bool GetIsVisible(IBaseNode node)
		{
			return this.InternalGetIsVisible(node.Subject);
		}

		protected override bool GetIsEnabled(IBaseNode node)
		{
			return this.InternalGetIsEnabled(node.Subject);
		}

		protected override void ExecuteDefault(IBaseNode node)
		{
			this.InternalExecuteDefault(node.Subject);
		}

		protected virtual bool InternalGetIsEnabled(object subject)
		{
			return this.ModeProvider.Mode == DevEnvMode.Design;
		}

		protected abstract void InternalExecuteDefault(object subject);

		protected abstract bool InternalGetIsVisible(object subject);
	}
}
