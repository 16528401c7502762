/*
 * Adds a Copy entry to the explorer context menu for one selected web page node; running it
 * exports the page, serializes the result with the serializer field and puts it on the clipboard
 * under the web page clipboard format.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.WebHMI.Controls;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration {
  [Shared]
  [ExportContextMenuEntry(typeof(Properties.Resources), nameof(Properties.Resources.Copy), OrderSet = 1, CategorySet = "5Edit")]
  internal partial class CopyWebPageContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry {
    public void Execute(IBaseNode[] selectedNodes) {
      // Only the first selected node is used, which matches IsVisible allowing exactly one
      // selection.
      if (selectedNodes.FirstOrDefault() is WebPageNode node) {
        if (node.Subject is WebPage webpage) {
          IExportable exportable = webpage;
          if (exportable != null) {
            var content = webpage.Export(new ExportContext(exportable));
            var data = serializer.Serialize(content);
            Clipboard.SetData(Cognex.Designer.WebHMI.Editors.Shared.Internal.Constants.WebPageClipboardFormat, data);
          }
        }
      }
    }

    public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes) {
      return null;
    }

    public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes) {
      return null;
    }

    public bool IsVisible(IBaseNode[] selectedNodes) {
      // The exact type comparison hides the entry for subclasses of WebPageNode, even though
      // Execute's pattern match would accept them.
      return selectedNodes.Count() == 1 && selectedNodes.First().GetType() == typeof(WebPageNode);
    }
  }
}
