/*
 * Adds a Paste entry, ordered after Cut and Copy in category 4, that pastes where the last
 * right-click was released on the current editor's canvas and is enabled only while Edit.CanPaste
 * returns true.
 */
using System.Composition;
using System.Linq;
using System.Windows.Forms;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), "_Paste", null, OrderSet = 2,
     IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/54-55 Paste_6520.png", CategorySet = "4")]
    [Shared]
    internal class PasteBlockMenuItem : BlockMenuItem
    {
        #region Constructor

        [ImportingConstructor]
        public PasteBlockMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        #endregion

        #region Overridden methods
        public override void Execute(IBaseNode[] selectedNodes)
        {
            // BlockSelectionManager.CurrentEditor is dereferenced here, so it must be set when the
            // entry runs; its last right-click-up position decides where the pasted content lands.
            Edit.Paste(BlockSelectionManager.CurrentEditor.GetLastRightClickUpPositionOnCanvas());
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            // Edit.CanPaste is called only when the base class already enables the entry.
            return base.IsEnabled(selectedNodes) && Edit.CanPaste();
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            if (selectedNodes.All(p => p.Subject is SubTaskInOutBlock))
            {
                return false;
            }

            // Unlike Cut, Copy and Delete, this never asks base.IsVisible; the selection must be
            // non-empty and each node must be a block, a link, or a wrapper node whose subject is
            // a Sequence, so one block plus one link shows Paste while a block plus any other
            // subject hides it.
            return selectedNodes.Any()
                   && selectedNodes.All(n =>
                   {
                       switch (n.Subject)
                       {
                           case IBlock _:
                           case SequenceLink _:
                               return true;
                           default:
                               return n is SubjectNodeWrapper && n.Subject is Sequence;
                       }
                   });
        }
        #endregion
    }
}
