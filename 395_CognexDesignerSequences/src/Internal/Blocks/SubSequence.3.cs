/*
 * Keeps a sub-sequence's single InputsBlock and OutputsBlock in step with the other blocks it
 * contains. Each getter finds its block among the children, or creates one beside the other blocks
 * if none exists. Once registration completes, both blocks are made to exist. OnAddingChild
 * refuses a second in/out block of the same exact type, so each getter's single-result lookup
 * finds at most one. ReArrange moves both blocks around the other blocks, then calls UpdateOrder.
 */
using System;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    [Category("Structure")]
    [DisplayName("Sub Sequence")]
    [TypeName("SubSequence")]
    [Description("Encapsulates multiple blocks into a single block")]
    [RequiresFeature("SubSequence")]
    public class SubSequence : Sequence
    {
        /// <summary>
        /// Passes a pin order change on to the Outputs of both inner blocks; calling the getters
        /// creates either block if it is missing.
        /// </summary>
        private void OnPinOrderChanged(object sender, EventArgs args)
        {
            GetInputsBlock().Outputs.NotifyPinOrderChanged();
            GetOutputsBlock().Outputs.NotifyPinOrderChanged();
        }

        #region Serialized Properties

        [Saved]
        public override PinCollection Inputs
        {
            get { return base.Inputs; }
            set
            {
                // Existing pins are kept, and each saved pin is reparented to this sequence before
                // it is added under its saved key.
                foreach (var e in value)
                {
                    e.Value.Parent = this;

                    Inputs.Add(e.Key, e.Value);
                }
            }
        }

        [Saved]
        public override PinCollection Outputs
        {
            get { return base.Outputs; }
            set
            {
                foreach (var e in value)
                {
                    e.Value.Parent = this;

                    Outputs.Add(e.Key, e.Value);
                }
            }
        }

        #endregion

        #region Operations

        public InputsBlock GetInputsBlock()
        {
            var i = ChildComponents.SingleOrDefault(p => p is InputsBlock) as InputsBlock;

            if (i == null)
            {
                var blocks = ChildComponents.Where(p => p is IBlock && !(p is SubSequenceInOutBlock)).ToList();
                // X is 300 left of the leftmost block, clamped at 0 (blocks at X 400 and 900 give
                // 100), and Y is the blocks' average Y but at least 500; with no blocks it is
                // (500, 500).
                var x = blocks.Any() ? Math.Max(blocks.Min(e => (e as IBlock).OffsetX) - 300, 0) : 500;
                i = SequenceService.CreateBlock(typeof (InputsBlock), this, x, blocks.Any() ? Math.Max(blocks.Average(e => (e as IBlock).OffsetY), 500) : 500) as InputsBlock;
                AddChild(i);
            }

            return i;
        }

        public OutputsBlock GetOutputsBlock()
        {
            var o = ChildComponents.SingleOrDefault(p => p is OutputsBlock) as OutputsBlock;

            if (o == null)
            {
                var blocks = ChildComponents.Where(p => p is IBlock && !(p is SubSequenceInOutBlock)).ToList();

                // X is 300 right of the rightmost block (900 gives 1200), or 800 with no blocks.
                var x = blocks.Any() ? blocks.Max(e => (e as IBlock).OffsetX) + 300 : 800;
                var y = blocks.Any() ? Math.Max(blocks.Average(e => (e as IBlock).OffsetY), 500) : 500;

                o = SequenceService.CreateBlock(typeof(OutputsBlock), this, x, y) as OutputsBlock;
                AddChild(o);
            }

            return o;
        }

        #endregion

        protected override void OnAddingChild(IProjectComponent component)
        {
            if (component is SubSequenceInOutBlock)
            {
                // Matches on exact runtime type, so in/out blocks of different types may coexist.
                if (ChildComponents.Any(p => p.GetType() == component.GetType()))
                    throw new ApplicationException("An InOut block for this type is already added");
            }

            base.OnAddingChild(component);
        }

        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();

            GetInputsBlock();
            GetOutputsBlock();
        }

        public void ReArrange()
        {
            // Max, Min and Average throw on an empty sequence, so this needs at least one ordinary
            // block; the inputs X is not clamped here.
            var blocks = ChildComponents.Where(p => !(p is SubSequenceInOutBlock) && p is IBlock).Select(p => p as IBlock);

            var maxX = blocks.Max(e => e.OffsetX);
            var minX = blocks.Min(e => e.OffsetX);
            var y = blocks.Average(e => e.OffsetY);

            GetOutputsBlock().OffsetX = maxX + 300;
            GetOutputsBlock().OffsetY = y;

            GetInputsBlock().OffsetX = minX - 300;
            GetInputsBlock().OffsetY = y;

            UpdateOrder();
        }
    }
}
