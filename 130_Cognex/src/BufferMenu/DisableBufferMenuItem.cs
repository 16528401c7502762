/*
 * Adds an explorer context-menu entry that disables buffering on the selected tables; the entry is
 * shown only when every selected node is a table whose buffer size is nonzero.
 */
using Cognex.Designer.Database;

using System.Linq;

using Cognex.Designer.IDE.Explorer;

using Cognex.Designer.IDE.Explorer.ContextMenu;

using Cognex.Designer.IDE.Explorer.Internal.MenuItems;



namespace BufferMenu
{
    [ExportContextMenuEntry(HeaderSet = "_Disable Buffer", OrderSet = 1d, CategorySet = "0Custom")]
    internal class DisableBufferMenuItem : BaseMenuItem
    {
        public override void Execute(IBaseNode[] nodes)
        {
            IBaseNode[] array = nodes;
            for (int i = 0; i < array.Length; i++)
            {
                TableOperations.DisableBuffer((ITableProxy)array[i].Subject);
            }
        }

        public override bool IsVisible(IBaseNode[] nodes)
        {
            // Any() hides the entry for an empty selection, because All() alone returns true when
            // there are no nodes.
            return nodes.Any() && nodes.All((IBaseNode n) => n.Subject is ITableProxy t && t.BufferSize != 0);
        }

        public DisableBufferMenuItem()
        {
        }
    }
}
