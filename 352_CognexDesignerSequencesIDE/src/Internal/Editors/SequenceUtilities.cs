/*
 * Picks the editor control that displays a sequence block, choosing by the block's runtime type
 * and binding the block to the control's Subject. The class has no state.
 */
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.Internal.Regions;
using Cognex.Designer.Sequences.IDE.Internal.Editors.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors
{
    internal sealed class SequenceUtilities
    {
        /// <summary>
        /// The private constructor keeps this static-only class from being instantiated.
        /// </summary>
        private SequenceUtilities()
        {
        }

        public static BlockItem CreateBlockControl(IBlock block)
        {
            // The type tests run in this order and the first match wins, so a block matching
            // several tests gets the earliest control.
            if (block is Note)
            {
                NoteBlockElement noteBlockElement = new NoteBlockElement();
                noteBlockElement.Subject = block;
                return noteBlockElement;
            }
            else if (block is NowBlock)
            {
                SinglePinBlockElement nowBlockElement = new SinglePinBlockElement();
                nowBlockElement.Subject = block;
                return nowBlockElement;
            }
            else if (block is ControlRegion)
            {
                ControlBlockElement controlBlockItem = new ControlBlockElement();
                controlBlockItem.Subject = block;
                return controlBlockItem;
            }
            else if (block is SubSequenceInOutBlock)
            {
                SubSequenceHelperBlocks basicBlock = new SubSequenceHelperBlocks();
                basicBlock.Subject = block;
                return basicBlock;
            }

            // A block matching none of the tests, including null, gets a BasicBlock.
            BasicBlock defaultBlock = new BasicBlock();
            defaultBlock.Subject = block;

            return defaultBlock;
        }
    }
}
