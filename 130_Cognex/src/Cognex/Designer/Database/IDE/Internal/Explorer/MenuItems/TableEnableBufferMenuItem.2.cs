/*
 * Context menu entry that turns buffering on for the selected tables and is the counterpart of the
 * disable entry. IsVisible requires a non-empty selection of ITableProxy subjects that all have
 * BufferSize 0, so the two entries never both appear for one selection, and Execute calls the
 * enable action once per node.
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
    /// Context menu item that allows the user to enable 
    /// buffering for (selected) table(s). Shown only when
    /// all selected tables currently have buffering disabled.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources),
        nameof(Resources._EnableBuffer),
        OrderSet = 1,
        CategorySet = "0Custom")]
    class TableEnableBufferMenuItem : BaseMenuItem
    {
        [ImportingConstructor]
        public TableEnableBufferMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        /// <inheritdoc /> 
        public override void Execute(IBaseNode[] selectedNodes)
        {
            foreach (var node in selectedNodes)
            {
                // Subjects are cast directly, so a node whose subject is not an ITableProxy throws
                // here.
                Actions.Database.EnableTableBuffer((ITableProxy)node.Subject);
            }
        }

        /// <inheritdoc /> 
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // A mixed selection, such as sizes 0 and 5, fails All and hides the entry, and an
            // empty selection fails Any.
            return selectedNodes.Any() && selectedNodes.All(n => n.Subject is ITableProxy && ((ITableProxy)n.Subject).BufferSize == 0);
        }
    }
}
