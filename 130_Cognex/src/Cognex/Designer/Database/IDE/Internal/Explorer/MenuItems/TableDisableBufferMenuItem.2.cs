/*
 * Context menu entry that turns buffering off for the whole node selection at once instead of a
 * single subject. IsVisible accepts only a non-empty selection in which every subject is an
 * ITableProxy with a nonzero BufferSize, and Execute calls the disable action once per node in
 * array order.
 */
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Database.IDE.Internal.Actions;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database.Services;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.MenuItems
{
    using Resources = Cognex.Designer.Database.IDE.Properties.Resources;
    /// <summary>
    /// Context menu item that allows the user to disable 
    /// buffering for (selected) table(s). Shown only when
    /// all selected tables currently have buffering enabled.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources),
        nameof(Resources._DisableBuffer),
        OrderSet = 1, 
        CategorySet = "0Custom")]
    class TableDisableBufferMenuItem : BaseMenuItem
    {
        [ImportingConstructor]
        public TableDisableBufferMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        /// <inheritdoc /> 
        public override void Execute(IBaseNode[] selectedNodes)
        {
            foreach (var node in selectedNodes)
            {
                // Subjects are cast directly, so a node whose subject is not an ITableProxy throws
                // here.
                Actions.Database.DisableTableBuffer((ITableProxy)node.Subject);
            }
        }

        /// <inheritdoc /> 
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Any() hides the entry for an empty array, where All alone would return true. If
            // tables with buffer sizes 10 and 0 are selected, the second table fails the test and
            // the entry is hidden.
            return selectedNodes.Any() && selectedNodes.All(n => n.Subject is ITableProxy && ((ITableProxy)n.Subject).BufferSize != 0);
        }

    }
}
