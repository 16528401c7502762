/*
 * Adds a Delete entry in its own category, "1New", apart from the cut, copy and paste group. MEF
 * supplies the mode provider, and the base class hides the entry unless only non-page elements are
 * selected. Running it calls Edit.Delete.
 */
using System.Composition;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
	/// <summary>
	/// Delete element menu item class that derives from <see cref="ElementMenuItem"/>.
	/// </summary>
	[ExportContextMenuEntry(
	typeof(Properties.Resources),
	CategorySet = "1New", OrderSet = 1,
	resourceHeader: nameof(Properties.Resources._Delete),
	IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/18_action_Cancel_16xLG.png")]
	class DeleteElementMenuItem : ElementMenuItem
	{
		[ImportingConstructor]
		public DeleteElementMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
		{

		}
		public override void Execute(IBaseNode[] selectedNodes)
		{
			// The selected nodes are not passed along to the delete action.
			HMI.IDE.Actions.Edit.Delete();
		}
	}
}
