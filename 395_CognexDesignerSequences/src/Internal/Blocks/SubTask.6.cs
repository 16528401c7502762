namespace Cognex.Designer.Sequences.Internal.Blocks
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;    
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Sequences.Extensions;
    using Cognex.Designer.Sequences.Internal.ObjectModel;
    using Cognex.Designer.Sequences.Properties;

    #endregion

    /// <summary>
    /// Implements a block which encapsulates multiple blocks into a single block.
    /// </summary>
    [Published(new string[] { "SubTask" })]
    [TypeName("SubTask")]
    [DisplayName(typeof(Resources), "SubTask")]
    [Category(typeof(Resources), "Structure")]
    [Description(typeof(Resources), "EncapsulatesMultipleBlocksIntoASingleBlock")]
    public class SubTask : Sequence, IInputOutputOperationSupport
    {
        #region Overrides

        /// <summary>
        /// Gets or sets elements currently residing within the Inputs.
        /// </summary>
        /// <value>The elements currently residing in the Inputs.</value>
        [Saved]
        public override PinCollection Inputs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.Inputs; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning appends the given pins to the existing collection and does not replace
                // it. A key already present depends on PinCollection.Add.
                foreach (var pin in value)
                {
                    // Parent is set before the pin is added, so the pin belongs to this block by
                    // the time it is in the collection.
                    pin.Value.Parent = this;
                    base.Inputs.Add(pin.Key, pin.Value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the outputs.
        /// </summary>
        /// <value>The outputs.</value>
        [Saved]
        public override PinCollection Outputs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.Outputs; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                foreach (var pin in value)
                {
                    pin.Value.Parent = this;
                    // Outputs here reads base.Outputs through the getter, so this adds to the same
                    // collection as base.Outputs.
                    Outputs.Add(pin.Key, pin.Value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the output operations.
        /// </summary>
        /// <value>The output operations.</value>
        [Saved]
        public Dictionary<string, object> OutputOperations { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Gets or sets the input operations.
        /// </summary>
        /// <value>The input operations.</value>
        [Saved]
        public Dictionary<string, object> InputOperations { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        #endregion

        #region InSight Controller Functions

        /// <summary>
        /// Runs all the blocks inside the subtask. Dummy function for published properties.
        /// </summary>
        [Published(new string[] { "InSightControllerFunctions" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Run()
        {
            // These methods exist only so that their names are published. Calling any of them
            // always throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Runs a set of specified blocks. The first one provided becomes the entry point. Dummy function for published properties.
        /// </summary>
        /// <param name="blocks">Name of the sequence contained within this subtask Block to run</param>
        [Published(new string[] { "InSightControllerFunctions" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RunBlocks(string[] blocks)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Runs a single specified block. Dummy function for published properties.
        /// </summary>
        /// <param name="singleBlock">Name of the single block contained within this subtask Block to run</param>
        [Published(new string[] { "InSightControllerFunctions" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RunSingleBlock(string singleBlock)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Starting from the specified block, run all blocks following it. Dummy function for published properties.
        /// </summary>
        /// <param name="fromBlock"></param>
        [Published(new string[] { "InSightControllerFunctions" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RunBlocksToEnd(string fromBlock)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Starting from the specified FROM block, run all blocks including the TO block but not the blocks following TO. Dummy function for published properties.
        /// </summary>
        /// <param name="fromBlock"></param>
        /// <param name="toBlock"></param>
        [Published(new string[] { "InSightControllerFunctions" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RunBlocksFromTo(string fromBlock, string toBlock)
        {
            throw new NotImplementedException();
        }

        #endregion
        #region Inputs & Outputs blocks

        /// <summary>
        /// Gets the inputs block.
        /// </summary>
        /// <returns>InputsBlock.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InputsBlock GetInputsBlock()
        {
            // SingleOrDefault throws if more than one InputsBlock is a child. OnAddingChild keeps
            // this from happening by allowing only one child of each SubTaskInOutBlock type.
            InputsBlock inputsBlock = (InputsBlock)ChildComponents.SingleOrDefault(p => p is InputsBlock);

            if (inputsBlock == null)
            {
                // Only ordinary inner blocks decide the position. SubTaskInOutBlock children are
                // left out so an existing entry or exit block does not pull the new one toward
                // itself.
                var blocks = ChildComponents.Where(p => p is IBlock && !(p is SubTaskInOutBlock)).ToList();

                // Place the inputs block left of the other blocks - those not inputs and outputs block
                double minX = 500;
                double averageY = 500;
                if (blocks.Any())
                {
                    // The new block goes 300 units left of the leftmost inner block, but never
                    // below 0. Its Y is the average inner Y, raised to at least 500. For example,
                    // inner blocks at X 100 and 600 with Y 200 and 400 give X = max(-200, 0) = 0
                    // and Y = max(300, 500) = 500.
                    minX = Math.Max(blocks.Min(p => ((IBlock)p).OffsetX) - 300, 0);
                    averageY = Math.Max(blocks.Average(p => ((IBlock)p).OffsetY), 500);
                }

                // The block must be added as a child after it is created. A later call will then
                // find it and not create a second one.
                inputsBlock = (InputsBlock)SequenceService.CreateBlock(typeof(InputsBlock), this, minX, averageY, "InputsBlock");
                AddChild(inputsBlock);
            }
            return inputsBlock;
        }

        /// <summary>
        /// Gets the outputs block.
        /// </summary>
        /// <returns>OutputsBlock.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OutputsBlock GetOutputsBlock()
        {
            OutputsBlock outBlock = ChildComponents.SingleOrDefault(p => p is OutputsBlock) as OutputsBlock;

            if (outBlock == null)
            {
                var blocks = ChildComponents.Where(p => p is IBlock && !(p is SubTaskInOutBlock)).ToList();
                double maxX;
                double averageY;
                // Determine max offset X and Y of other blocks - those not inputs and outputs block
                if (blocks.Any())
                {
                    // The exit block goes 300 units right of the rightmost inner block, with no
                    // upper clamp. Y uses the same at-least-500 rule as the inputs block. Inner
                    // blocks at X 100 and 600 give X = 900.
                    maxX = blocks.Max(p => ((IBlock)p).OffsetX) + 300;
                    averageY = Math.Max(blocks.Average(p => ((IBlock)p).OffsetY), 500);
                }
                else
                {
                    // With no inner blocks, the default X of 800 keeps the exit block to the right
                    // of the entry block's default X of 500.
                    maxX = 800;
                    averageY = 500;
                }

                outBlock = (OutputsBlock)SequenceService.CreateBlock(typeof(OutputsBlock), this, maxX, averageY, "OutputsBlock");
                AddChild(outBlock);
            }
            return outBlock;
        }

        /// <summary>
        /// Rearranges the sequence and creates Inputs and Outputs block shapes 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReArrange()
        {
            // Max, Min and Average throw InvalidOperationException on an empty sequence, so with
            // no ordinary inner block the inputs and outputs blocks are left where they are.
            if (!ChildComponents.Any(p => !(p is SubTaskInOutBlock) && p is IBlock))
            {
                GetOutputsBlock();
                GetInputsBlock();
                UpdateOrder();
                return;
            }
            double maxX = ChildComponents.Where(p => !(p is SubTaskInOutBlock) && p is IBlock).Select(p =>
                (IBlock)p).Max(b => b.OffsetX);

            //Determine min and max offsets of other blocks - those not inputsOutputsBlocks.
            double minX = ChildComponents.Where(p => !(p is SubTaskInOutBlock) && p is IBlock).Select(p => (IBlock)p).Min(b => b.OffsetX);
            // Unlike GetInputsBlock and GetOutputsBlock, this does not clamp. The inputs X can go
            // negative, and Y can fall below 500.
            double averageY = ChildComponents.Where(p => !(p is SubTaskInOutBlock) && p is IBlock).Select(p => (IBlock)p).Average(b => b.OffsetY);

            //outputsblock
            GetOutputsBlock().OffsetX = maxX + 300;
            // Each Get call returns the same child. Only the first call may create the block, so
            // repeating the call does not add a duplicate.
            GetOutputsBlock().OffsetY = averageY;

            // inputsblock :
            GetInputsBlock().OffsetX = minX - 300;
            GetInputsBlock().OffsetY = averageY;

            // Update Order.
            UpdateOrder();
        }

        #endregion

        #region Pin Backup and Properties Handling

        /// <summary>
        /// Fills the Input and Ouput backup dictionaries with their respective collection's pin's operation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FillPinOperations()
        {
            // Both dictionaries are rebuilt from scratch, so entries for pins that were removed
            // are dropped. Pins with no operation are left out. Two pins with the same Name would
            // make Add throw.
            InputOperations = new Dictionary<string, object>();
            foreach (Pin pin in Inputs.Values)
            {
                if (pin.Operation == null)
                {
                    continue;
                }
                InputOperations.Add(pin.Name, pin.Operation);
            }

            OutputOperations = new Dictionary<string, object>();
            foreach (Pin pin in Outputs.Values)
            {
                if (pin.Operation == null)
                {
                    continue;
                }
                OutputOperations.Add(pin.Name, pin.Operation);
            }
        }
        #endregion

        /// <summary>
        /// Called after the initialization of the <see cref="T:Cognex.Designer.Core.ObjectModel.ProjectComponentBase" /> instance is complete (the design-time object model has been restored).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CompleteInitialization()
        {
            // The base restores the object model first. The pins must exist before their saved
            // operations can be matched to them by name.
            base.CompleteInitialization();
            this.InitBackups();
        }

        /// <summary>
        /// Called when adding the child <see cref="T:Cognex.Designer.Core.IProjectComponent" /> to a <see cref="T:Cognex.Designer.Core.ObjectModel.ProjectComponentBase" />.
        /// </summary>
        /// <param name="component">The child instance.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAddingChild(IProjectComponent component)
        {
            // Only one child of each SubTaskInOutBlock type is allowed. Adding a second one of the
            // same runtime type throws before the base adds it.
            if (component is SubTaskInOutBlock)
            {
                if (base.ChildComponents.Any<IProjectComponent>(delegate (IProjectComponent p) {
                    return p.GetType() == component.GetType();
                }))
                {
                    throw new ApplicationException("btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(0x1526)");
                }
            }
            base.OnAddingChild(component);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            // After registration, both the entry and the exit block exist, and they are created
            // and placed if missing.
            this.GetInputsBlock();
            GetOutputsBlock();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PinBackup_PinToggle(object sender, EventArgs e)
        {
            this.GetInputsBlock().Outputs.NotifyPinOrderChanged();
            this.GetOutputsBlock().Outputs.NotifyPinOrderChanged();
        }

        /// <summary>
        /// Restores the pin operations from the Input and Output backup dictionaries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitBackups()
        {
            // The dictionary is null when nothing was saved for it, and then the pins keep their
            // current operations.
            Dictionary<string, object> iConBackups = this.InputOperations;
            if (iConBackups != null)
            {
                foreach (Pin pin in Inputs.Values)
                {
                    // Saved operations whose pin name no longer exists are ignored. Pins without a
                    // saved entry keep their operation unchanged.
                    if (iConBackups.ContainsKey(pin.Name))
                    {
                        // Stored values must be IPinOperation, or this cast throws. The operation
                        // is pointed back at the pin it now belongs to, which ties the restored
                        // object to this pin.
                        pin.Operation = (IPinOperation)iConBackups[pin.Name];
                        if (pin.Operation != null)
                            pin.Operation.AttachedPin = pin;
                    }
                }
            }

            Dictionary<string, object> oConBackups = this.OutputOperations;
            if (oConBackups != null)
            {
                foreach (Pin pin in Outputs.Values)
                {
                    if (!oConBackups.ContainsKey(pin.Name))
                    {
                        continue;
                    }

                    // Output pins follow the same matching-by-name rule as input pins.
                    pin.Operation = (IPinOperation)oConBackups[pin.Name];
                    if (pin.Operation != null)
                        pin.Operation.AttachedPin = pin;
                }
            }
        }
    }
}
