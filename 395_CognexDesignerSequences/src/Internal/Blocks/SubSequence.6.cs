using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Sequences.Properties;
using Newtonsoft.Json;
using Cognex.Diagnostics;
using Cognex.Designer.Database;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    /// <summary>
    /// Defines a Sub-Sequence block.
    /// </summary>
    [TypeName("SubSequence")]
    [Published("SubSequence")]
    [DisplayName(typeof(Resources), "SubSequence")]
    [Category(typeof(Resources), "Structure")]
    [Description(typeof(Resources), "EncapsulatesMultipleBlocksIntoASingleBlock")]
    public class SubSequence : Sequence
    {
        private void ArrangeChildren(object sender, EventArgs e)
        {
            // Tells listeners that pin order may have changed on both entry and exit blocks after
            // children are rearranged.
            GetInputsBlock().Outputs.NotifyPinOrderChanged();
            GetOutputsBlock().Outputs.NotifyPinOrderChanged();
        }

        /// <summary>
        /// Gets or sets the inputs of the sub-sequence
        /// </summary>
        [Saved]
        public override PinCollection Inputs
        {
            get => base.Inputs;
            set
            {
                // We make sure we copy the inputs, attach them to this block but do not make a copy of them.
                foreach (KeyValuePair<string, Pin> kvPair in value)
                {
                    // The incoming pins are reparented and added as they are, so after this they
                    // are shared with whatever collection was assigned.
                    kvPair.Value.Parent = this;
                    this.Inputs.Add(kvPair.Key, kvPair.Value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the outputs of the sub-sequence
        /// </summary>
        [Saved]
        public override PinCollection Outputs
        {
            get => base.Outputs;
            set
            {
                // We make sure we copy the outputs, attach them to this block but do not make a copy of them.
                foreach (KeyValuePair<string, Pin> kvPair in value)
                {
                    kvPair.Value.Parent = this;
                    this.Outputs.Add(kvPair.Key, kvPair.Value);
                }
            }
        }

        /// <summary>
        /// Gets input block instance of the sub-sequence, if no input block component exists, one will be created.
        /// </summary>
        /// <returns>InputsBlock Instance</returns>
        public InputsBlock GetInputsBlock()
        {
            // SingleOrDefault throws if two InputsBlock children exist; OnAddingChild keeps that
            // from happening through AddChild.
            InputsBlock inputsBlock = ChildComponents.SingleOrDefault(p => p is InputsBlock) as InputsBlock;
            if (inputsBlock == null)
            {
                // Entry and exit blocks are excluded so the placement depends only on the grouped
                // blocks.
                var blocksLeft = ChildComponents.Where(p => p is IBlock && !(p is SubSequenceInOutBlock)).ToList();
                double x, y;

                if (blocksLeft.Any())
                {
                    // Entry block goes 300 left of the leftmost grouped block, clamped at 0 so it
                    // never gets a negative X; e.g. leftmost X 200 gives 0, leftmost X 900 gives
                    // 600.
                    var leftMost = blocksLeft.Min(p => (p as IBlock)?.OffsetX ?? 0) - 300;
                    x = Math.Max(leftMost, 0);
                    // Y is the mean Y of the grouped blocks but never below 500; e.g. Ys of 100
                    // and 300 average 200 and become 500.
                    y = Math.Max(blocksLeft.Average(p => (p as IBlock)?.OffsetY ?? 0), 500);
                }
                else
                {
                    x = 500;
                    y = 500;
                }

                //-- Create Block and set it on ProjectComponentContainer
                inputsBlock = (InputsBlock)SequenceService.CreateBlock(typeof(InputsBlock), this, x, y, Resources.Inputs); // "Input"
                this.AddChild(inputsBlock);
            }

            return inputsBlock;
        }
        /// <summary>
        /// Gets output block instance of the sub-sequence, if no output block component exists, one will be created.
        /// </summary>
        /// <returns>OutputsBlock Instance</returns>
        public OutputsBlock GetOutputsBlock()
        {
            OutputsBlock outputsBlock = ChildComponents.SingleOrDefault(p => p is OutputsBlock) as OutputsBlock;
            if (outputsBlock == null)
            {
                var blocksLeft = ChildComponents.Where(p => p is IBlock && !(p is SubSequenceInOutBlock)).ToList();
                double x, y;

                if (blocksLeft.Any())
                {
                    // Exit block goes 300 right of the rightmost grouped block; unlike the entry
                    // block, X has no clamp.
                    x = blocksLeft.Max(p => (p as IBlock)?.OffsetX ?? 0) + 300;
                    y = Math.Max(blocksLeft.Average(p => (p as IBlock)?.OffsetY ?? 0), 500);
                }
                else
                {
                    x = 800;
                    y = 500;
                }

                outputsBlock = (OutputsBlock)SequenceService.CreateBlock(typeof(OutputsBlock), this, x, y, Resources.Outputs); // "Output"
                this.AddChild(outputsBlock);
            }

            return outputsBlock;
        }

        /// <summary>
        /// Do not allow more than one inputs block or more than one outputs block.
        /// </summary>
        /// <param name="component">child component</param>
        protected override void OnAddingChild(IProjectComponent component)
        {
            if (component is SubSequenceInOutBlock)
            {
                // Compares exact runtime types, so one InputsBlock and one OutputsBlock can
                // coexist while a second of either kind is rejected.
                if (ChildComponents.Any(p => p.GetType() == component.GetType()))
                {
                    throw new ApplicationException(Resources.InvalidBlockForSubSequence);
                }
            }

            base.OnAddingChild(component);
        }

        /// <summary>
        /// Handle in and out blocks for a sub sequence.
        /// </summary>
        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            // Runs after base registration so the entry and exit blocks are created only once the
            // sub-sequence is registered; both are created here when missing.
            GetInputsBlock();
            GetOutputsBlock();
        }

        /// <summary>
        /// Centre the inputs and outputs blocks around the existing blocks.
        /// </summary>
        public void ReArrange()
        {
            // Max, Min and Average throw on an empty sequence, so this needs at least one grouped
            // block besides the entry and exit blocks.
            IEnumerable<IBlock> blocks = ChildComponents.Where(p => p is IBlock && !(p is SubSequenceInOutBlock)).Select(p => p as IBlock);
            double maxOffsetX = blocks.Max(p => p.OffsetX);
            double minOffsetX = blocks.Min(p => p.OffsetX);
            double averageOffsetY = blocks.Average(p => p.OffsetY);

            // Getting the blocks here creates any that are missing before they are moved.
            SubSequenceInOutBlock outBlock = GetOutputsBlock();
            outBlock.OffsetX = maxOffsetX + 300;
            outBlock.OffsetY = averageOffsetY;

            SubSequenceInOutBlock block = GetInputsBlock();
            // No clamp here, so the entry block can get a negative X, unlike when it is first
            // created.
            block.OffsetX = minOffsetX - 300;
            block.OffsetY = averageOffsetY;

            UpdateOrder();
        }
    }
}
