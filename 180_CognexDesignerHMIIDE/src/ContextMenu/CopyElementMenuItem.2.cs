namespace Cognex.Designer.HMI.IDE.ContextMenu
{
	using System.Composition;

	using Cognex.Designer.HMI.IDE.Actions;
	using Cognex.Designer.HMI.IDE.Properties;
	using Cognex.Designer.Editor.Modes;
	using Cognex.Designer.IDE.Explorer;
	using Cognex.Designer.IDE.Explorer.ContextMenu;

	/// <summary>
	///     Represents a menu item implementation for the copy context menu.
	/// </summary>
	[ExportContextMenuEntry(typeof(Resources), "_Copy", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/12_Copy_6524.png", OrderSet = 2, CategorySet = "2New")]
	internal class CopyElementMenuItem : ElementMenuItem
	{
		/// <summary>
		///     CopyElement MenuItem
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ImportingConstructor]
		public CopyElementMenuItem(IDevEnvModeProvider modeProvider)
			: base(modeProvider)
		{
		}

		/// <summary>
		///     Executes command through input nodes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Execute(IBaseNode[] selectedNodes)
		{
			// Copies the editor's current selection; the selectedNodes argument is not used, so
			// the selection the editor holds must match the right-clicked nodes.
			Edit.Copy();
		}
	}
}
