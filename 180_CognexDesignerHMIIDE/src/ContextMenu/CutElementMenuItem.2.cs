namespace Cognex.Designer.HMI.IDE.ContextMenu
{
	using System.Composition;

	using Cognex.Designer.HMI.IDE.Actions;
	using Cognex.Designer.HMI.IDE.Properties;
	using Cognex.Designer.Editor.Modes;
	using Cognex.Designer.IDE.Explorer;
	using Cognex.Designer.IDE.Explorer.ContextMenu;

	/// <summary>
	///     Represents a menu item implementation for the cut context menu.
	/// </summary>
	[ExportContextMenuEntry(typeof(Resources), "_Cut", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/14-scissors_16xLG.png", OrderSet = 1, CategorySet = "2New")]
	internal class CutElementMenuItem : ElementMenuItem
	{
		/// <summary>
		///     CutElement MenuItem
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ImportingConstructor]
		public CutElementMenuItem(IDevEnvModeProvider modeProvider)
			: base(modeProvider)
		{
		}

		/// <summary>
		///     Executes command through input nodes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Execute(IBaseNode[] selectedNodes)
		{
			// Cuts the editor's current selection rather than the passed selectedNodes, which are
			// ignored here; the editor selection must match the clicked nodes.
			Edit.Cut();
		}
	}
}
