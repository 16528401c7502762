namespace Cognex.Designer.HMI.IDE.ContextMenu
{
	using System.Composition;

	using Cognex.Designer.HMI.IDE.Actions;
	using Cognex.Designer.HMI.IDE.Properties;
	using Cognex.Designer.Editor.Modes;
	using Cognex.Designer.IDE.Explorer;
	using Cognex.Designer.IDE.Explorer.ContextMenu;

	/// <summary>
	///     Represents a menu item implementation for the delete context menu.
	/// </summary>
	[ExportContextMenuEntry(typeof(Resources), "_Delete", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/18_action_Cancel_16xLG.png", OrderSet = 1, CategorySet = "1New")]
	internal class DeleteElementMenuItem : ElementMenuItem
	{
		/// <summary>
		///     DeleteElement MenuItem
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ImportingConstructor]
		public DeleteElementMenuItem(IDevEnvModeProvider modeProvider)
			: base(modeProvider)
		{
		}

		/// <summary>
		///     Executes command through input nodes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Execute(IBaseNode[] selectedNodes)
		{
			// Deletes the editor's current selection; selectedNodes is ignored, so what is removed
			// depends on the editor selection, not on the clicked nodes.
			Edit.Delete();
		}
	}
}
