using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources;
    /// <summary>
    /// Provides the 'Paste' context menu entry for blocks and links.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Paste),
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/54-55 Paste_6520.png",
        OrderSet = 2, CategorySet = "4")]
    [Shared]
    internal class PasteBlockMenuItem : BlockMenuItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PasteBlockMenuItem"/> class.
        /// </summary>
        /// <param name="modeProvider">The dev env mode provider.</param>
        [ImportingConstructor]
        public PasteBlockMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        /// <summary>
        /// Handles execution of menu action.
        /// </summary>
        /// <param name="selectedNodes"> The selected nodes.</param>
        public override void Execute(IBaseNode[] selectedNodes)
        {
            // Pasted items go to the point of the last right-click on the canvas rather than the
            // mouse's current position, which has moved onto the menu by now.
            Edit.Paste(((SequenceEditor)BlockSelectionManager.CurrentEditor).GetLastRightClickUpPositionOnCanvas());
        }

        /// <summary>
        /// Identifies if the specified 'selectedNodes' is enabled.
        /// </summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        /// <returns>Returns true if the 'selectedNodes' is enabled in UI.</returns>
        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            // Paste is shown even when nothing can be pasted, but it is disabled until the
            // clipboard holds something pasteable.
            return base.IsEnabled(selectedNodes) && Edit.CanPaste();
        }

        /// <summary>
        /// Decides if the menu item can be shown for the block.
        /// </summary>
        /// <param name="selectedNodes">The nodes selected in the explorer.</param>
        ///  <returns> Returns true if menu item should be visible(enable), false otherwise(disabled).</returns>
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // do not alow ctrl+V on single sub task pane
            if (selectedNodes.All(p => p.Subject is SubTaskInOutBlock))
                return false;
            // An empty selection hides the entry, because All would be true for it. A mixed
            // selection shows the entry only when every node is a block, a link or a wrapped
            // sequence.
            return selectedNodes.Any() && selectedNodes.All(n =>
            {
                if (n.Subject is IBlock) return true;
                if (n.Subject is SequenceLink) return true;
                // A Sequence counts only when it is wrapped in a SubjectNodeWrapper, so pasting
                // onto the canvas background is allowed.
                if (n is SubjectNodeWrapper && n.Subject is Sequence) return true;
                return false;
            });
        }
    }
}
