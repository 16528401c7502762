/*
 * Supplies the Paste context-menu entry. Executing calls Edit.Paste at the canvas point of the
 * last right-click release in BlockSelectionManager's current editor. The entry is enabled only
 * when both the base BlockMenuItem check and Edit.CanPaste pass. It is visible only for a
 * non-empty selection made up of blocks, sequence links or sequences wrapped in a
 * SubjectNodeWrapper.
 */
using System.Linq;
using Cognex.Designer.IDE.Explorer.ContextMenu;

using Cognex.Designer.Editor.Modes;

using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.IDE.Properties;
using Sequence = Cognex.Designer.Sequences.Internal.Sequence;
using System.Composition;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;


namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), "_Paste", CategorySet = "4", OrderSet = 2.0, IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/54-55 Paste_6520.png")]
    [Shared]
    internal class PasteBlockMenuItem : BlockMenuItem
    {
        [ImportingConstructor]
        public PasteBlockMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            Edit.Paste(BlockSelectionManager.CurrentEditor.GetLastRightClickUpPositionOnCanvas());
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            return base.IsEnabled(selectedNodes) && Edit.CanPaste();
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // All returns true for an empty selection, so an empty one is already hidden here
            // before the Any check. A selection made up only of SubTaskInOutBlock subjects is
            // hidden as well.
            if (selectedNodes.All(p => p.Subject is SubTaskInOutBlock))
            {
                return false;
            }

            if (!selectedNodes.Any())
            {
                return false;
            }

            return selectedNodes.All(n => n.Subject is IBlock || n.Subject is SequenceLink || (n is SubjectNodeWrapper && n.Subject is Sequence));
        }
    }
}
