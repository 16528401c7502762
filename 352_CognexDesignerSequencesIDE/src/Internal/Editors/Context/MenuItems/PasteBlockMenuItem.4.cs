/*
 * Adds a Paste command that pastes at the canvas point where the last right-click was released in
 * the current editor. The item is enabled only when it is visible and the edit action reports that
 * pasting is possible. It is visible only for selections made of blocks, links or wrapped
 * sequences.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [ExportContextMenuEntry(typeof(Resources), "_Paste", IconSet = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/54-55 Paste_6520.png", CategorySet = "4", OrderSet = 2)]
    [Shared]
    class PasteBlockMenuItem : BlockMenuItem
    {
        [ImportingConstructor]
        public PasteBlockMenuItem(IDevEnvModeProvider modeProvider) :
            base(modeProvider)
        {
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            Edit.Paste(BlockSelectionManager.CurrentEditor.GetLastRightClickUpPositionOnCanvas());
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            // Visibility is checked first, so CanPaste is only asked about selections that can
            // take a paste.
            if (IsVisible(selectedNodes))
            {
                return Edit.CanPaste();
            }
            return false;
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // All is true on an empty array, so an empty selection returns here before the Any
            // check below.
            if (selectedNodes.All(p => p.Subject is SubTaskInOutBlock))
            {
                return false;
            }
            if (selectedNodes.Any())
            {
                // Every node must be a block, a sequence link, or a SubjectNodeWrapper around a
                // sequence. For example, a block plus a link is visible, while a sequence subject
                // in any other node type hides the item.
                return selectedNodes.All(n => 
                    n.Subject is IBlock || n.Subject is SequenceLink ||
                    (n is SubjectNodeWrapper && n.Subject is Sequence));
            }
            return false;
        }
    }
}
