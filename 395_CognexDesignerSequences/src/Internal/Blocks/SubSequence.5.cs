/*
 * Keeps a sequence of ordinary blocks plus a single inputs block and a single outputs block that
 * bracket them. GetInputsBlock and GetOutputsBlock find these boundary blocks, or create and place
 * them if they are missing. OnRegisterComplete calls both so they exist once registration
 * finishes. OnAddingChild stops a second boundary block of the same type from being added.
 * ReArrange moves the two boundary blocks around the ordinary blocks' current positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    /// <summary>
    /// Implementation of the block that encapsulates multiple blocks.
    /// </summary>
    [Description(typeof(Resources), "EncapsulatesMultipleBlocksIntoASingleBlock")]
    [DisplayName(typeof(Resources), "SubSequence")]
    [TypeName("SubSequence")]
    [Category(typeof(Resources), "Structure")]
    [Published("SubSequence")]
    public class SubSequence : Sequence
    {
        /// <summary>
        /// Refreshes pin order on both boundary blocks. If either block is missing, the Get calls
        /// create it first.
        /// </summary>
        private void OnPinsOrderChanged(object sender, EventArgs e)
        {
            this.GetInputsBlock().Outputs.NotifyPinOrderChanged();
            this.GetOutputsBlock().Outputs.NotifyPinOrderChanged();
        }

        [Saved]
        public override PinCollection Inputs
        {
            get
            {
                return (base.Inputs);
            }
            set
            {
                // Does not replace the collection: each pair is added to the existing base
                // collection and the pin is reparented to this sequence.
                foreach (KeyValuePair<string, Pin> item in value)
                {
                    base.Inputs.Add(item.Key, item.Value);
                    item.Value.Parent = this;
                }
            }
        }

        [Saved]
        public override PinCollection Outputs
        {
            get
            {
                return (base.Outputs);
            }
            set
            {
                foreach (KeyValuePair<string, Pin> item in value)
                {
                    item.Value.Parent = this;

                    // Goes through the Outputs getter, which returns base.Outputs, so this matches
                    // the Inputs setter except that the parent is set before the add.
                    this.Outputs.Add(item.Key, item.Value);
                }
            }
        }

        public InputsBlock GetInputsBlock()
        {
            // SingleOrDefault throws if two InputsBlock children exist, so this relies on
            // OnAddingChild rejecting duplicates.
            InputsBlock inputsBlock = (InputsBlock)this.ChildComponents
                                                       .SingleOrDefault(p => p is InputsBlock);
            if (inputsBlock == null)
            {
                var blocks = this.ChildComponents
                                 .Where(p => p is IBlock && !(p is SubSequenceInOutBlock)).ToList();
                // Example: ordinary blocks at (400,100) and (700,300) give y = 200 and x = 400 -
                // 300 = 100. With no ordinary blocks the default is (0,500).
                double y = (blocks.Any()) ? blocks.Average(p => ((IBlock)p).OffsetY) : 500.0;
                double x = (blocks.Any()) ? blocks.Min(p => (((IBlock)p).OffsetX) - 300.0) : 0.0;
                // A lone block at X 200 would give -100. Clamping keeps the inputs block at X 0 or
                // more.
                x = Math.Max(x, 0);

                inputsBlock = (InputsBlock)SequenceService.CreateBlock(
                    typeof(InputsBlock), this, x, y, Resources.WarningInComponentLocalizationFile_LocalCopies);

                base.AddChild(inputsBlock);
            }

            return inputsBlock;
        }

        public OutputsBlock GetOutputsBlock()
        {
            OutputsBlock outputsBlock = (OutputsBlock)this.ChildComponents
                                                          .SingleOrDefault(p => p is OutputsBlock);

            if (outputsBlock == null)
            {
                var blocks = this.ChildComponents
                                 .Where(p => p is IBlock && !(p is SubSequenceInOutBlock)).ToList();
                double y = (blocks.Any()) ? blocks.Average(p => ((IBlock)p).OffsetY) : 500.0;
                // Example: blocks at X 400 and 700 put the outputs block at X 1000. With no
                // ordinary blocks it goes to X 800.
                double x = (blocks.Any()) ? blocks.Max(p => ((IBlock)p).OffsetX) + 300.0 : 800;
                outputsBlock = (OutputsBlock)SequenceService.CreateBlock(
                    typeof(OutputsBlock), this, x, y, Resources.WarningInComponentLocalizationFile_LocalCopies);

                base.AddChild(outputsBlock);
            }

            return outputsBlock;
        }

        protected override void OnAddingChild(IProjectComponent component)
        {
            // The check uses the exact runtime type. A second block of an existing boundary type
            // is rejected, while the other boundary type can still be added.
            if (component is SubSequenceInOutBlock
                 && base.ChildComponents.Any(p => p.GetType() == component.GetType()))
            {
                throw new System.ApplicationException(Resources.MultipleInputsOrOutputsAreNotAllowedInsideASubsequence);
            }

            base.OnAddingChild(component);
        }

        protected override void OnRegisterComplete()
        {
            this.GetInputsBlock();
            this.GetOutputsBlock();

            base.OnRegisterComplete();
        }

        /// <summary>
        /// Needs at least one ordinary block, because Max, Min and Average throw on an empty
        /// sequence.
        /// </summary>
        public void ReArrange()
        {
            // Get Block Min, Max coordinates and average heigth
            var blocks = this.ChildComponents
                             .Where(p => p is IBlock && !(p is SubSequenceInOutBlock))
                             .Select(p => p as IBlock);

            var x2 = blocks.Max(p => p.OffsetX);
            var x = blocks.Min(p => p.OffsetX);
            var heigth = blocks.Average(b => b.OffsetY);

            this.UpdateOrder();

            // Set Inputs of the subsequence in the same heigth as the middle Heigth of the all the
            // blocks just a little bit at the left of the most left coordinate
            this.GetInputsBlock().OffsetX = x - 300;

            this.GetInputsBlock().OffsetY = heigth;
            this.GetOutputsBlock().OffsetX = x2 + 300;

            // Set Outputs in the same heigth as the middle Heigth of the all the blocks
            this.GetOutputsBlock().OffsetY = heigth;
        }
    }
}
