/*
 * Context-menu entry that enables buffering on each selected table; it appears only when every
 * selected node wraps an ITableProxy with BufferSize 0, the exact complement of the disable
 * entry's condition, so both never show together.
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

[ExportContextMenuEntry(typeof(Resources), nameof(Resources._EnableBuffer), CategorySet = "0Custom", OrderSet = 1)]
internal class TableEnableBufferMenuItem : BaseMenuItem
{
  [ImportingConstructor]
  public TableEnableBufferMenuItem(IDevEnvModeProvider modeProvider)
    : base(modeProvider)
  {
  }

  public override void Execute(IBaseNode[] selectedNodes)
  {
    for (var i = 0; i < selectedNodes.Length; i++)
      Actions.Database.EnableTableBuffer((ITableProxy) selectedNodes[i].Subject);
  }

  public override bool IsVisible(IBaseNode[] selectedNodes)
  {
    // Any() is required because All() returns true on an empty selection.
    return selectedNodes.Any() &&
           selectedNodes.All(n => n.Subject is ITableProxy { BufferSize: 0 });
  }
}
