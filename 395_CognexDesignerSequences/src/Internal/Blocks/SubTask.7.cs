/*
 * Defines a block that holds other blocks as a nested sequence, with an inputs block and an
 * outputs block among its children placed left and right of the ordinary blocks. Registration
 * creates these two boundary blocks if they are absent, ReArrange moves them beside the current
 * layout, and OnAddingChild refuses a second child of the same SubTaskInOutBlock type.
 * FillPinOperations copies pin operations by pin name into the two saved dictionaries, and
 * CompleteInitialization puts them back onto matching pins and sets each operation's AttachedPin.
 */
namespace Cognex.Designer.Sequences.Internal.Blocks
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Sequences.Properties;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;

    [TypeName("SubTask"), Published(new string[] { "SubTask" }), DisplayName(typeof(Resources), "SubTask"), Description(typeof(Resources), "EncapsulatesMultipleBlocksIntoASingleBlock"), Category(typeof(Resources), "Structure")]
    public class SubTask : Sequence, IInputOutputOperationSupport
    {
        [Saved]
        public override PinCollection Inputs
        {
            get
            {
                return base.Inputs;
            }
            // Merges the given pins into the existing collection rather than replacing it, and
            // makes this block each pin's parent.
            set
            {
                foreach (KeyValuePair<string, Pin> pair in value)
                {
                    pair.Value.Parent = this;
                    ((PinCollection) this.Inputs).Add(pair.Key, pair.Value);
                }
            }
        }

        // Maps output pin name to operation; FillPinOperations writes it and RestorePinOperations
        // reads it back.
        [Saved]
        public Dictionary<string, object> OutputOperations { get; set; }

        [Saved]
        public override PinCollection Outputs
        {
            get
            {
                return base.Outputs;
            }
            set
            {
                foreach (KeyValuePair<string, Pin> pair in value)
                {
                    pair.Value.Parent = this;
                    ((PinCollection) this.Outputs).Add(pair.Key, pair.Value);
                }
            }
        }

        [Saved]
        public Dictionary<string, object> InputOperations { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InputsBlock GetInputsBlock()
        {
            InputsBlock component = null;
            List<IProjectComponent> list;
            double num;
            // SingleOrDefault throws if more than one child is an InputsBlock, so this relies on
            // there being at most one.
            component = base.ChildComponents.SingleOrDefault<IProjectComponent>(p => p is InputsBlock) as InputsBlock;
            if (component == null)
            {
                // Only ordinary blocks are measured; the boundary blocks are left out of the
                // placement basis.
                list = (from p in base.ChildComponents
                    where (p is IBlock) && !(p is SubTaskInOutBlock)
                    select p).ToList<IProjectComponent>();
                // With no ordinary blocks the new block goes to the fixed point (500, 500).
                num = 500.0;
                double num2 = 500.0;
                if (list.Any<IProjectComponent>())
                {
                    // Places the new block 300 left of the leftmost block but never below X 0, so
                    // a leftmost X of 900 gives 600 and one of 250 gives 0.
                    num = Math.Max((double) (list.Min<IProjectComponent>(p => (p as IBlock).OffsetX) - 300.0), (double) 0.0);
                    // The Y coordinate is the average of the blocks' Y offsets, with 500 as the
                    // lower bound. Blocks at Y 400 and 900 give Y 650.
                    num2 = Math.Max(list.Average<IProjectComponent>(p => (p as IBlock).OffsetY), 500.0);
                }
                component = (InputsBlock) SequenceService.CreateBlock(typeof(InputsBlock), this, num, num2, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(0x150C));
                this.AddChild(component);
            }
            return component;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OutputsBlock GetOutputsBlock()
        {
            OutputsBlock component = null;
            List<IProjectComponent> list;
            double num;
            component = base.ChildComponents.SingleOrDefault<IProjectComponent>(p => p is OutputsBlock) as OutputsBlock;
            if (component == null)
            {
                list = (from p in base.ChildComponents
                    where (p is IBlock) && !(p is SubTaskInOutBlock)
                    select p).ToList<IProjectComponent>();
                num = 800.0;
                double num2 = 500.0;
                if (list.Any<IProjectComponent>())
                {
                    // The new block goes 300 right of the rightmost block with no upper limit, so
                    // a rightmost X of 1200 gives 1500; with no blocks the default is (800, 500),
                    // and Y follows the same averaged rule as the inputs block.
                    num = list.Max<IProjectComponent>(p => ((IBlock) p).OffsetX) + 300.0;
                    num2 = Math.Max(list.Average<IProjectComponent>(p => ((IBlock) p).OffsetY), 500.0);
                }
                component = (OutputsBlock) SequenceService.CreateBlock(typeof(OutputsBlock), this, num, num2, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(0x151C));
                this.AddChild(component);
            }
            return component;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReArrange()
        {
            // Max and Min throw on an empty sequence, so with no ordinary child block the
            // Get*Block methods' fixed positions are kept.
            IEnumerable<IBlock> source = from p in base.ChildComponents
                where !(p is SubTaskInOutBlock) && (p is IBlock)
                select p as IBlock;
            if (!source.Any<IBlock>())
            {
                this.GetOutputsBlock();
                this.GetInputsBlock();
                this.UpdateOrder();
                return;
            }
            // Unlike the Get*Block placement, these values are not clamped: blocks at X 100 and
            // 700 and Y 200 and 400 put Outputs at (1000, 300) and Inputs at (-200, 300). Each
            // Get*Block call here finds the existing block or creates it first.
            double num = source.Max<IBlock>(p => p.OffsetX);
            double num_x = source.Min<IBlock>(p => p.OffsetX);
            double num_y = source.Average<IBlock>(p => p.OffsetY);
            this.GetOutputsBlock().OffsetX = num + 300.0;
            this.GetOutputsBlock().OffsetY = num_y;
            this.GetInputsBlock().OffsetX = num_x - 300.0;
            this.GetInputsBlock().OffsetY = num_y;
            this.UpdateOrder();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FillPinOperations()
        {
            // Rebuilds both dictionaries from the current pins, so entries for pins no longer
            // present are dropped; pins without an operation get no entry, and two pins with the
            // same name would make Dictionary.Add throw.
            this.InputOperations = new Dictionary<string, object>();
            foreach (Pin pin2 in this.Inputs.Values)
            {
                if (pin2.Operation == null)
                {
                    continue;
                }
                this.InputOperations.Add(pin2.Name, pin2.Operation);
            }
            this.OutputOperations = new Dictionary<string, object>();
            foreach (Pin pin in this.Outputs.Values)
            {
                if (pin.Operation == null)
                {
                    continue;
                }
                this.OutputOperations.Add(pin.Name, pin.Operation);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CompleteInitialization()
        {
            // Base initialization runs first, so operations are restored onto the pins present
            // once it finishes.
            base.CompleteInitialization();
            this.RestorePinOperations();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAddingChild(IProjectComponent component)
        {
            // Compares exact runtime types, so only a second child of the very same
            // SubTaskInOutBlock type is refused; every other child passes straight to the base.
            if ((component is SubTaskInOutBlock) && base.ChildComponents.Any<IProjectComponent>(p => p.GetType() == component.GetType()))
            {
                throw new ApplicationException(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(0x152E));
            }
            base.OnAddingChild(component);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            // Makes sure both boundary blocks exist once registration is done, creating the inputs
            // block before the outputs block.
            this.GetInputsBlock();
            this.GetOutputsBlock();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestorePinOperations()
        {
            Dictionary<string, object> inputOperations = this.InputOperations;
            if (inputOperations != null)
            {
                foreach (Pin current in this.Inputs.Values)
                {
                    // Stored names with no matching pin are ignored, and pins missing from the
                    // dictionary keep their current operation.
                    if (!inputOperations.ContainsKey(current.Name))
                    {
                        continue;
                    }
                    // The stored object must be an IPinOperation or the cast throws; a stored null
                    // clears the pin's operation and skips the back-link.
                    current.Operation = (IPinOperation) inputOperations[current.Name];
                    if (current.Operation == null)
                    {
                        continue;
                    }
                    ((IPinOperation) current.Operation).AttachedPin = current;
                }
            }
            Dictionary<string, object> outputOperations = this.OutputOperations;
            if (outputOperations != null)
            {
                foreach (Pin pin2 in this.Outputs.Values)
                {
                    if (!outputOperations.ContainsKey(pin2.Name))
                    {
                        continue;
                    }
                    // Same restore rule as for inputs: match by name, cast, then link AttachedPin
                    // back to the pin.
                    pin2.Operation = (IPinOperation) outputOperations[pin2.Name];
                    if (pin2.Operation == null)
                    {
                        continue;
                    }
                    ((IPinOperation) pin2.Operation).AttachedPin = pin2;
                }
            }
        }
    }
}
