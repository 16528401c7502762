/*
 * Adds a Cut entry to the explorer context menu. It sits at OrderSet 1 in category "2New", ahead
 * of Copy at 2 and Paste at 3. Visibility comes from the base class, and running it calls the
 * shared Edit cut action.
 */
using System.Composition;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Editor.Modes;


namespace Cognex.Designer.HMI.IDE.ContextMenu
{
	/// <summary>
	/// Cut element menu item class that derives from <see cref="ElementMenuItem"/>.
	/// </summary>
	[ExportContextMenuEntry(
	typeof (Properties.Resources),
	CategorySet = "2New", OrderSet = 1,
	resourceHeader: nameof (Properties.Resources._Cut),
	IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/14-scissors_16xLG.png")]
	class CutElementMenuItem : ElementMenuItem
	{
		[ImportingConstructor]
		public CutElementMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
		{

		}
		public override void Execute(IBaseNode[] selectedNodes)
		{
			// Cut takes no arguments, so the selected nodes are ignored here.
			HMI.IDE.Actions.Edit.Cut();
		}
	}
}
