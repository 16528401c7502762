/*
 * A context-menu entry that turns off buffering for table nodes in the explorer. IsVisible offers
 * it only when each selected node wraps a table proxy with a nonzero buffer size, and Execute then
 * passes each table to Database.DisableTableBuffer.
 */
using Cognex.Designer.Database.IDE.Internal.Actions;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.DragDropBases;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Utils;
using System.Composition;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.MenuItems
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._DisableBuffer), OrderSet = 1d, CategorySet = "0Custom")]
    internal class TableDisableBufferMenuItem : BaseMenuItem
    {
        [ImportingConstructor]
        public TableDisableBufferMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            foreach (var n in selectedNodes)
            {
                // The cast relies on IsVisible having accepted only table proxies, so a non-table
                // subject would throw here.
                Database.DisableTableBuffer((ITableProxy)n.Subject);
            }
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Any() hides the entry for an empty selection, because All() alone returns true when
            // there are no nodes.
            return selectedNodes.Any() && selectedNodes.All(n => n.Subject is ITableProxy tp && tp.BufferSize != 0);
        }
    }
}
