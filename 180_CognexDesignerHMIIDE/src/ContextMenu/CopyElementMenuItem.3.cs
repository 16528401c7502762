/*
 * Adds a Copy entry to the explorer context menu. MEF builds it with the mode provider, and the
 * base class decides when it shows. Running it calls the shared Edit copy action.
 */
using System.Composition;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
	/// <summary>
	/// Copy element menu item class that derives from <see cref="ElementMenuItem"/>.
	/// </summary>
	[ExportContextMenuEntry(
	typeof(Properties.Resources),
	CategorySet = "2New", OrderSet = 2,
	resourceHeader: nameof(Properties.Resources._Copy),
	IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/12_Copy_6524.png")]
	class CopyElementMenuItem : ElementMenuItem
	{
		[ImportingConstructor]
		public CopyElementMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
		{

		}
		public override void Execute(IBaseNode[] selectedNodes)
		{
			// Copy takes no arguments, so the nodes handed to Execute are not passed on to it.
			HMI.IDE.Actions.Edit.Copy();
		}
	}
}
