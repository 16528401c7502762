/*
 * Adds a Spacing submenu to the HMI editor's context menu, with four sub-entries that call the
 * static Spacing actions to equalize or remove horizontal and vertical gaps. The parent entry does
 * nothing on Execute; its work happens through the items built in GetSubItems, each of which is
 * given the mode provider received by the constructor. IsVisible shows the entry only when two or
 * more nodes are selected and each wraps an IElement that is not a Page.
 */
namespace Cognex.Designer.HMI.IDE.ContextMenu
{
	using System.Collections.Generic;
	using System.Linq;
	using Cognex.Designer.HMI.IDE.Actions;
	using Cognex.Designer.HMI.IDE.Properties;
	using Cognex.Designer.IDE.Explorer;
	using Cognex.Designer.IDE.Explorer.ContextMenu;
	using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
	using Cognex.Designer.HMI.Controls.Internal;
	using Cognex.Designer.HMI.Internal;

	/// <summary>
	///     Represents a menu item that contains the Spacing context menu items.
	/// </summary>
	[ExportContextMenuEntry(typeof(Resources), "Spacing", OrderSet = 2, CategorySet = "4HMIEditor")]
	internal class SpacingMenuItem : BaseMenuItem
	{
		/// <summary>
		/// The mode provider goes to the base class and is read back through ModeProvider for every
		/// sub-item.
		/// </summary>
		[System.Composition.ImportingConstructor]
		public SpacingMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
		}

		/// <summary>
		///     Executes a command using a subitem.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Execute(Cognex.Designer.IDE.Explorer.IBaseNode[] selectedNodes)
		{
		}

		/// <summary>
		///     Gets the sub items of this context menu item.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
		{
			// A new list is built on each call; selectedNodes is not used here, and the lambdas
			// ignore their node parameter n.
			return new System.Collections.Generic.List<Cognex.Designer.IDE.Explorer.ContextMenu.IBaseNodeContextMenuEntry>
			{
				 ContextMenuHelper.CreateMenuItem(Cognex.Designer.HMI.IDE.Properties.Resources.EqualHorizontalSpacing,"HorizontalSpacingEqual",(n)=>
                 {
                     // The action takes no arguments, so it does not receive the clicked nodes.
                     Cognex.Designer.HMI.IDE.Actions.Spacing.HorizontalSpacingEqual();
                 }
                     ,this.ModeProvider),
                ContextMenuHelper.CreateMenuItem(Cognex.Designer.HMI.IDE.Properties.Resources.EqualVerticalSpacing,"VerticalSpacingEqual",(n) =>
                    {
                        Cognex.Designer.HMI.IDE.Actions.Spacing.VerticalSpacingEqual();
                   },this.ModeProvider),
                ContextMenuHelper.CreateMenuItem(Cognex.Designer.HMI.IDE.Properties.Resources.RemoveHorizontalSpacing,"RemoveHorizontalSpacing",(n)=>
                    {
                    Cognex.Designer.HMI.IDE.Actions.Spacing.RemoveHorizontalSpacing();
                    },this.ModeProvider),
                ContextMenuHelper.CreateMenuItem(Cognex.Designer.HMI.IDE.Properties.Resources.RemoveVerticalSpacing,"RemoveVerticalSpacing",(n)=>
                {
                    Cognex.Designer.HMI.IDE.Actions.Spacing.RemoveVerticalSpacing();
                },this.ModeProvider),
			};
		}

		/// <summary>
		///     When returns false, this instance will be removed from the context menu.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool IsVisible(IBaseNode[] selectedNodes)
		{
			// Spacing needs at least two elements, so one selected element gives Length 1 and
			// hides the entry.
			if (selectedNodes.Length <= 1)
			{
				return false;
			}

			// A mixed selection, such as two elements plus a Page, returns false.
			return selectedNodes.All(p => p.Subject is IElement && !(p.Subject is Page));
		}
	}
}
