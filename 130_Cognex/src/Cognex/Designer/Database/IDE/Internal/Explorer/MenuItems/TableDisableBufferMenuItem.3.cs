/*
 * Context-menu entry, exported through MEF with a resource-based label, that disables the buffer
 * of every selected table; it is shown only when each selected node wraps an ITableProxy with a
 * nonzero BufferSize.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.Database.IDE.Internal.Actions;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.MenuItems;

[ExportContextMenuEntry(typeof(Resources), nameof(Resources._DisableBuffer), CategorySet = "0Custom", OrderSet = 1)]
internal class TableDisableBufferMenuItem : BaseMenuItem
{
  [ImportingConstructor]
  public TableDisableBufferMenuItem(IDevEnvModeProvider modeProvider)
    : base(modeProvider)
  {
  }

  public override void Execute(IBaseNode[] selectedNodes)
  {
    // The cast holds only for selections that pass IsVisible; any other subject throws
    // InvalidCastException.
    foreach (var node in selectedNodes)
      Actions.Database.DisableTableBuffer((ITableProxy) node.Subject);
  }

  public override bool IsVisible(IBaseNode[] selectedNodes)
  {
    return selectedNodes.Any() && selectedNodes.All(n => n.Subject is ITableProxy { BufferSize: not 0 });
  }
}
