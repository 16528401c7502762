/*
 * Runs the edit paste action from the context menu of element nodes. When the current document is
 * a UIEditor it passes the canvas point of the last right click, and otherwise it passes no point.
 * The entry is enabled only when the paste action also reports that it can run.
 */
using System.Linq;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
  using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
  [ExportContextMenuEntry(typeof(Resources), "_Paste", null, IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/54-55 Paste_6520.png", OrderSet = 3, CategorySet = "2New")]
  internal class PasteElementMenuItem : ElementMenuItem
  {
    public override void Execute(IBaseNode[] selectedNodes)
    {
      // when cut/paste triggered via menu, we should paste at last known mouse click position
      UIEditor editor = Explorer.DocumentManager.CurrentDocument as UIEditor;
      if (editor != null)
      {
        Actions.Edit.Paste(editor.GetLastRightClickUpPositionOnCanvas());
      }
      else
      {
        Actions.Edit.Paste(null);
      }
    }

    public override bool IsEnabled(IBaseNode[] selectedNodes)
    {
      return base.IsEnabled(selectedNodes) && Actions.Edit.CanPaste();
    }

    /// <summary>
    /// Unlike the base ElementMenuItem check, this does not exclude pages, so the entry also shows
    /// when a page node is selected; an empty selection hides it.
    /// </summary>
    public override bool IsVisible(IBaseNode[] selectedNodes)
    {
      if (selectedNodes.Any())
        return selectedNodes.All(n => n is ElementNode && n.Subject is IElement);

      return false;
    }
  }
}
