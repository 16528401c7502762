/*
 * Adds an explorer context-menu entry that moves selected blocks into a sub-sequence, exported as
 * a shared part gated on the SubSequence feature. IsVisible decides whether the entry shows, and
 * Execute filters the selection the same way before passing the blocks to MoveBlocksToSubSequence.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Explorer.ContextMenu
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using System.Linq;
    using System.Composition;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Sequences;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.Sequences.Internal.Blocks;
    using Cognex.Designer.Sequences.IDE.Properties;

    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._CreateSubSequence), CategorySet = "1New", OrderSet = 1.0, RequiredFeatureSet = "SubSequence")]
    public partial class MoveToSubSequenceMenuItem : BaseMenuItem
    {
        [ImportingConstructor] public MoveToSubSequenceMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        /// <summary>
        /// Shows only when at least one selected subject is a block other than a sub-sequence
        /// in/out block and not every selected subject is a sequence; an empty selection hides the
        /// entry because Any returns false.
        /// </summary>
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            return selectedNodes.Any(n => n.Subject is IBlock && !(n.Subject is SubSequenceInOutBlock)) && 
                              !selectedNodes.All(p => p.Subject is Sequence);
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // Drops non-block subjects and in/out blocks, matching the IsVisible test.
            var selectedBlocks = selectedNodes.Select(n => n.Subject).OfType<IBlock>().
                                               Where(b => !(b is SubSequenceInOutBlock)).ToArray();

            MoveBlocksToSubSequence(selectedBlocks);
        }

        private struct LinkEndpoints
        {
            public string SourceName { get; set; }

            public string SourcePath { get; set; }

            public string DestinationName { get; set; }

            public string DestinationPath { get; set; }
        }
    }
}
