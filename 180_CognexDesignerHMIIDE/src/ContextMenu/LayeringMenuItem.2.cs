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
	/// Represents a menu item that contains the Layering context menu items.
	/// </summary>
	[ExportContextMenuEntry(typeof(Resources), "Layering", OrderSet = 4, CategorySet = "4HMIEditor")]
	internal class LayeringMenuItem : BaseMenuItem
	{
		/// <summary>
		/// Executes a command using a subitem.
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
			return new System.Collections.Generic.List<Cognex.Designer.IDE.Explorer.ContextMenu.IBaseNodeContextMenuEntry>
            {
                 ContextMenuHelper.CreateMenuItem(Cognex.Designer.HMI.IDE.Properties.Resources.BringToFront, "BringToFront", (n) =>
                    {
                        // The subitem ignores its node argument and acts on the editor's current
                        // selection.
                        Cognex.Designer.HMI.IDE.Actions.Layering.BringToFront();
                    },this.IsVisible),
                ContextMenuHelper.CreateMenuItem(Cognex.Designer.HMI.IDE.Properties.Resources.SendToBack,"SendToBack", (n)=>
                {
                    Cognex.Designer.HMI.IDE.Actions.Layering.SendToBack();
                },this.IsVisible),
            };
		}

		/// <summary>
		/// When returns false, this instance will be removed from the context menu.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool IsVisible(IBaseNode[] selectedNodes)
		{
			// An empty selection hides the Layering entry.
			if (selectedNodes.Any())
			{
				// Every selected node must be an element other than a page; one page in the
				// selection hides the whole entry.
				return selectedNodes.All(p => p.Subject is IElement && !(p.Subject is Page));
			}

			return false;
        }
    }
}
