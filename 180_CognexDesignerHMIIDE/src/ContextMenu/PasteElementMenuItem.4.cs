/*
 * Adds a Paste entry at OrderSet 3, after Cut and Copy. It is enabled only while CanPaste returns
 * true. When the active document is a UIEditor, it pastes at the last right-click point on that
 * editor's canvas.
 */
using System.Composition;
using System.Linq;
using System.Windows;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
	/// <summary>
	/// Paste element menu item class that derives from <see cref="ElementMenuItem"/>.
	/// </summary>
	[ExportContextMenuEntry(
		typeof(Properties.Resources),
		CategorySet = "2New", OrderSet = 3,
		resourceHeader: nameof(Properties.Resources._Paste),
		IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/54-55 Paste_6520.png")]
	partial class PasteElementMenuItem : ElementMenuItem
	{
		public override void Execute(IBaseNode[] selectedNodes)
		{
			UIEditor editor = documentManager.CurrentDocument as UIEditor;
			// For any other document type, or for no document, the point stays null and Paste
			// receives no position.
			Point? pointOnCanvas = editor != null ? editor.GetLastRightClickUpPositionOnCanvas() : default(Point?);
			HMI.IDE.Actions.Edit.Paste(pointOnCanvas);
		}

		public override bool IsEnabled(IBaseNode[] selectedNodes)
		{
			// Both the base check and CanPaste must pass, so the item greys out whenever CanPaste
			// returns false.
			return base.IsEnabled(selectedNodes) && HMI.IDE.Actions.Edit.CanPaste();
		}

		public override bool IsVisible(IBaseNode[] selectedNodes)
		{
			if (selectedNodes.Any())
			{
				// This overrides the base rule to let pages through, so Paste can be offered while
				// a page node is selected.
				return selectedNodes.All(n => n is ElementNode && n.Subject is IElement);
			}

			return false;
		}
	}
}
