/*
 * A sequence that nests other blocks and keeps one inputs block and one outputs block among its
 * children. Each getter looks its block up and, when it is missing, creates it beside the ordinary
 * blocks and adds it as a child. Registration calls both getters, so the two blocks exist once the
 * sequence is registered. Adding a second child of the same in/out block type is rejected, which
 * keeps the single-match lookups from seeing two. ReArrange moves the two blocks back around the
 * current layout.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Resources;
using Cognex.Designer.Database.Internal.Interfaces;
using System;
using System.Linq;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    [DisplayName("Sub Sequence")]
    [Description("Encapsulates multiple blocks into a single block")]
    [Category("Structure")]
    [RequiresFeature("SubSequence")]
    [TypeName("SubSequence")]
    public class SubSequence : Sequence
    {
        private void OnPinOrderChanged(object sender, EventArgs e)
        {
            GetInputsBlock().Outputs.NotifyPinOrderChanged();
            GetOutputsBlock().Outputs.NotifyPinOrderChanged();
        }

        [Saved]
        public override PinCollection Inputs
        {
            get
            {
                return base.Inputs;
            }
            set
            {
                // Each incoming pin is re-parented to this sequence and added under its own key to
                // the existing collection; the collection passed in is not used as the new value.
                foreach (var pin in value)
                {
#pragma warning disable CS0618
                    pin.Value.Parent = this;
                    Inputs.Add(pin.Key, pin.Value);
#pragma warning restore CS0618
                }
            }
        }

        [Saved]
        public override PinCollection Outputs
        {
            get
            {
                return base.Outputs;
            }
            set
            {
                foreach (var pin in value)
                {
#pragma warning disable CS0618
                    pin.Value.Parent = this;
                    Outputs.Add(pin.Key, pin.Value);
#pragma warning restore CS0618
                }
            }
        }

        /// <summary>
        /// Returns the existing inputs block, or creates one left of the other blocks. For example,
        /// with blocks at X 400 and 900 and Y 200 and 600, the new block sits at X = max(400 - 300,
        /// 0) = 100 and Y = max(400, 500) = 500.
        /// </summary>
        public InputsBlock GetInputsBlock()
        {
            InputsBlock inputsBlock = ChildComponents.SingleOrDefault(e => e is InputsBlock) as InputsBlock;
            if (inputsBlock == null)
            {
                // In/out blocks are left out so that their own positions do not shift the
                // placement.
                var componentsToOffset = ChildComponents.Where(e => e is IBlock && !(e is SubSequenceInOutBlock)).ToList();
                double offsetx = 500d;
                double offsety = 500d;
                if (componentsToOffset.Any())
                {
                    offsetx = Math.Max(componentsToOffset.Min(e => (e as IBlock).OffsetX) - 300.0, 0.0);
                    offsety = Math.Max(componentsToOffset.Average(e => (e as IBlock).OffsetY), 500d);
                }
                
                inputsBlock = SequenceService.CreateBlock(typeof(InputsBlock), this, offsetx, offsety, StringResources.InputsBlock_DisplayName) as InputsBlock;
                AddChild(inputsBlock);
            }

            return inputsBlock;
        }

        /// <summary>
        /// Returns the existing outputs block, or creates one right of the other blocks. With the
        /// same example, the new block sits at X = 900 + 300 = 1200 and Y = 500. Unlike the inputs
        /// block, X is not clamped at zero.
        /// </summary>
        public OutputsBlock GetOutputsBlock()
        {
            OutputsBlock outputsBlock = ChildComponents.SingleOrDefault(e => e is OutputsBlock) as OutputsBlock;
            if (outputsBlock == null)
            {
                var componentsToOffset = ChildComponents.Where(e => e is IBlock && !(e is SubSequenceInOutBlock)).ToList();
                double offsetx = 800d;
                double offsety = 500d;
                if (componentsToOffset.Any())
                {
                    offsetx = componentsToOffset.Max(e => (e as IBlock).OffsetX) + 300.0;
                    offsety = Math.Max(componentsToOffset.Average(e => (e as IBlock).OffsetY), 500d);
                }
                outputsBlock = SequenceService.CreateBlock(typeof(OutputsBlock), this, offsetx, offsety, StringResources.OutputsBlock_DisplayName) as OutputsBlock;
                AddChild(outputsBlock);
            }

            return outputsBlock;
        }

        protected override void OnAddingChild(IProjectComponent component)
        {
            // Only one child of each concrete in/out block type is allowed. A duplicate throws
            // before the base class sees it, and ordinary blocks are not checked here.
            if (component is SubSequenceInOutBlock)
            {
                if (ChildComponents.Any(p => p.GetType() == component.GetType()))
                    throw new ApplicationException();
            }

            base.OnAddingChild(component);
        }

        protected override void OnRegisterComplete()
        {
            // The base registration runs first, then both getters create any missing in/out block.
            base.OnRegisterComplete();
            GetInputsBlock();
            GetOutputsBlock();
        }

        /// <summary>
        /// Requires at least one ordinary block, because Max, Min and Average throw on an empty
        /// sequence. Unlike creation, the positions are not clamped, so the inputs block can end up
        /// at a negative X.
        /// </summary>
        public void ReArrange()
        {
            var components = ChildComponents.Where(e => !(e is SubSequenceInOutBlock) && e is IBlock).Select(e => e as IBlock);
            double maxX = components.Max(e => e.OffsetX);
            double minX = components.Min(e => e.OffsetX);
            double avgY = components.Average(e => e.OffsetY);

            GetOutputsBlock().OffsetX = maxX + 300.0;
            GetOutputsBlock().OffsetY = avgY;
            GetInputsBlock().OffsetX = minX - 300.0;
            GetInputsBlock().OffsetY = avgY;
            UpdateOrder();
        }
    }
}
