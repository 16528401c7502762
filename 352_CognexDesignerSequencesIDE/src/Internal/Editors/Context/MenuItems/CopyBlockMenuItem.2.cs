using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources;
    /// <summary>
    /// Provides the 'Copy' context menu entry for blocks and links.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Copy),
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/12_Copy_6524.png",
        OrderSet = 1, CategorySet = "4")]
    [Shared]
    internal class CopyBlockMenuItem : BlockMenuItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CopyBlockMenuItem"/> class.
        /// </summary>
        /// <param name="modeProvider">The dev env mode provider.</param>
        [ImportingConstructor]
        public CopyBlockMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        /// <summary>
        /// Handles execution of menu action.
        /// </summary>
        /// <param name="selectedNodes"> The selected nodes.</param>
        public override void Execute(IBaseNode[] selectedNodes)
        {
            // Copy takes the editor's current selection, so selectedNodes is not passed on.
            Edit.Copy();
        }

        /// <summary>
        /// Decides if the menu item can be shown for the block.
        /// </summary>
        /// <param name="selectedNodes">The nodes selected in the explorer.</param>
        ///  <returns> Returns true if menu item should be visible(enable), false otherwise(disabled).</returns>
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // do not alow ctrl+C on single sub task pane
            if (selectedNodes.All(p => p.Subject is SubTaskInOutBlock))
                return false;
            // The base class decides visibility for every other selection, including one that
            // mixes a SubTaskInOutBlock with other blocks.
            return base.IsVisible(selectedNodes);
        }
    }
}
