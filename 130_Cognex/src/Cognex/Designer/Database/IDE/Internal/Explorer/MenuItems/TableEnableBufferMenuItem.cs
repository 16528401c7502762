/*
 * The counterpart of the disable entry: it turns buffering on for tables whose buffer size is zero
 * and passes each one to Database.EnableTableBuffer.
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
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._EnableBuffer), OrderSet = 1d, CategorySet = "0Custom")]
    internal class TableEnableBufferMenuItem : BaseMenuItem
    {
        [ImportingConstructor]
        public TableEnableBufferMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            foreach (var n in selectedNodes)
            {
                // As with the disable entry, the cast depends on IsVisible having admitted only
                // table proxies.
                Database.EnableTableBuffer((ITableProxy)n.Subject);
            }
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Because this test requires every size to be zero and the disable entry requires
            // every size to be nonzero, the two entries never both appear for the same non-empty
            // selection; a mixed selection shows neither.
            return selectedNodes.Any() && selectedNodes.All(n => (n.Subject is ITableProxy tp) && (tp.BufferSize == 0));
        }
    }
}
