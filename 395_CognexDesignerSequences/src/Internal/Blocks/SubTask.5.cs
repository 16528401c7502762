/*
 * SubTask groups child blocks into one block and mirrors its own pins on two inner blocks. Its
 * Inputs match the Outputs of an inner InputsBlock, and its Outputs match the Inputs of an inner
 * OutputsBlock. Both inner blocks are created on demand once registration completes, and at most
 * one of each is allowed. FillPinOperations stores pin operations in saved dictionaries keyed by
 * pin name, and UpdateOrder puts them back after initialization or rearranging. Pin moves are
 * applied to both sides of each pair, and password protection is handed to a ProtectionController.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation.ObjectModel;
using Cognex.Designer.Sequences.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [DisplayName(typeof(Resources), "SubTask")]
    [Description(typeof(Resources), "EncapsulatesMultipleBlocksIntoASingleBlock")]
    [Category(typeof(Resources), "Structure", "Structure")]
    [TypeAlias("SubSequence", "Sequence")]
    [TypeName("SubTask")]
    [Published("SubTask")]
    public class SubTask : Sequence, IInputOutputOperationSupport, IPinReorderingSupport, IInputPinCreator, IProtectable, IApplicationComponent
    {
        /// <summary>
        /// Holds the encrypted password and the protection state; every IProtectable member below
        /// reads from or calls into it.
        /// </summary>
        private readonly ProtectionController m_protectionController;

        public SubTask(Cognex.Designer.Core.Internal.IRegister register, ISystemInformation systemInformation = null, [ImportMany] IEnumerable<ITaskContentVerifier> taskContentVerifiers = null) : base(register, systemInformation, taskContentVerifiers)
        {
            m_protectionController = new ProtectionController();

            // Subscribing here means a reorder of the SubTask's own pins also notifies the
            // matching pin collection on the inner block.
            Inputs.PinOrderChanged += PinOrderChanged;
            Outputs.PinOrderChanged += PinOrderChanged;
        }

        [Saved]
        public override PinCollection Inputs
        {
            get { return base.Inputs; ; }
            set
            {
                // The setter merges rather than replaces: each assigned pin is given this SubTask
                // as its parent and added to the existing collection.
                foreach (KeyValuePair<string, Pin> p in value)
                {
                    p.Value.Parent = this;
                    Inputs.Add(p.Key, p.Value);
                }
            }
        }

        [Saved]
        public override PinCollection Outputs
        {
            get { return base.Outputs; ; }
            set
            {
                foreach (KeyValuePair<string, Pin> p in value)
                {
                    p.Value.Parent = this;
                    Outputs.Add(p.Key, p.Value);
                }
            }
        }

        /// <summary>
        /// Maps pin name to pin operation. FillPinOperations fills it and UpdateOrder reads it
        /// back.
        /// </summary>
        [Saved]
        public Dictionary<string, object> OutputOperations { get; set; }

        [Saved]
        public Dictionary<string, object> InputOperations { get; set; }

        public virtual InputsBlock GetInputsBlock()
        {
            // SingleOrDefault throws if two InputsBlocks exist, so OnAddingChild and CanContain
            // keep the count at one or zero.
            InputsBlock block = ChildComponents.SingleOrDefault(p => p is InputsBlock) as InputsBlock;
            if (block == null)
            {
                double xpos = 500;
                double ypos = 500;
                List<IProjectComponent> normalBlocks = ChildComponents.Where(p => p is IBlock && !(p is SubTaskInOutBlock)).ToList();
                if (normalBlocks.Any())
                {
                    // For example, blocks at X 200 and 700 give 200 - 300 = -100, which is clamped
                    // to 0. Y values of 300 and 900 average to 600, which beats 500; an average of
                    // 400 would give 500.
                    xpos = Math.Max(normalBlocks.Min(p => ((ITaskPoint)p as IBlock).OffsetX) - 300, 0);
                    ypos = Math.Max(normalBlocks.Average(p => ((ITaskPoint)p as IBlock).OffsetY), 500);
                }
                block = (InputsBlock)SequenceService.CreateBlock(typeof(InputsBlock), this, xpos, ypos, Resources.InputsBlockName);
                AddChild(block);
            }
            return block;
        }

        public OutputsBlock GetOutputsBlock()
        {
            OutputsBlock block = ChildComponents.SingleOrDefault(p => p is OutputsBlock) as OutputsBlock;
            if (block == null)
            {
                double xpos = 800;
                double ypos = 500;
                List<IProjectComponent> normalBlocks = ChildComponents.Where(p => p is IBlock && !(p is SubTaskInOutBlock)).ToList();
                if (normalBlocks.Any())
                {
                    // X is not clamped here. A rightmost block at X 700 places the outputs block
                    // at 1000.
                    xpos = normalBlocks.Max(p => ((ITaskPoint)p as IBlock).OffsetX) + 300;
                    ypos = Math.Max(normalBlocks.Average(p => ((ITaskPoint)p as IBlock).OffsetY), 500);
                }
                block = (OutputsBlock)SequenceService.CreateBlock(typeof(OutputsBlock), this, xpos, ypos, Resources.OutputsBlockName);
                AddChild(block);
            }
            return block;
        }

        /// <summary>
        /// Called after loading 
        /// Rearrages the Container.
        /// Place Inputs and Ourput block at the left and right side of the SubTask.
        /// </summary>
        public void ReArrange()
        {
            //childrens are arranged , so get the position of the left most and right most childrens.
            var inputOutputBlocks = ChildComponents.Where(p => !(p is SubTaskInOutBlock) && p is IBlock).Select(p => (IBlock)p);
            // Max, Min and Average throw on an empty sequence, so with no block other than the
            // inputs and outputs blocks those blocks are left where they are.
            if (!inputOutputBlocks.Any())
            {
                GetOutputsBlock();
                GetInputsBlock();
                UpdateOrder();
                return;
            }
            // Unlike the Get methods, ReArrange applies no clamping. A leftmost block at X 200
            // puts the inputs block at -100, and Y takes the plain average.
            double rightMost = inputOutputBlocks.Max(p => p.OffsetX); 
            double leftMost = inputOutputBlocks.Min(p => p.OffsetX);
            double averageY = inputOutputBlocks.Average(p => p.OffsetY);

            OutputsBlock outBlock = GetOutputsBlock();
            InputsBlock inBlock = (InputsBlock)GetInputsBlock();

            outBlock.OffsetX = rightMost + 300;
            outBlock.OffsetY = averageY;

            inBlock.OffsetX = leftMost - 300;
            inBlock.OffsetY = averageY;

            UpdateOrder();

            // The same list is passed as both new and old items, so listeners see a Replace for
            // just these two blocks and can refresh their positions.
            IList changedBlocks = new List<SubTaskInOutBlock> { inBlock, outBlock };
            OnCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, changedBlocks, changedBlocks));
        }

        public override void FillPinOperations()
        {
            // Fresh dictionaries are built on each call. Pins without an operation are left out.
            // Entries are keyed by Pin.Name rather than the collection key, so two pins with the
            // same name would make Add throw.
            this.InputOperations = new Dictionary<string, object>();
            foreach (var p in this.Inputs.Values)
            {
                if (p.Operation != null)
                {
                    this.InputOperations.Add(p.Name, p.Operation);
                }
            }
            this.OutputOperations = new Dictionary<string, object>();
            foreach (var p in this.Outputs.Values)
            {
                if (p.Operation != null)
                {
                    this.OutputOperations.Add(p.Name, p.Operation);
                }
            }
        }

        public override void CompleteInitialization()
        {
            base.CompleteInitialization();
            UpdateOrder();
        }

        /// <summary>
        /// Restores each pin's operation from the saved dictionaries by pin name and points the
        /// operation's AttachedPin back at that pin. Pins whose name is missing keep their current
        /// operation, and a null dictionary skips that side.
        /// </summary>
        private void UpdateOrder()
        {
            if (this.InputOperations != null)
            {
                foreach (var p in this.Inputs.Values)
                {
                    if (this.InputOperations.ContainsKey(p.Name))
                    {
                        p.Operation = (IPinOperation)this.InputOperations[p.Name];
                        if (p.Operation != null)
                        {
                            p.Operation.AttachedPin = p;
                        }
                    }
                }
            }
            if (this.OutputOperations != null)
            {
                foreach (var p in this.Outputs.Values)
                {
                    if (this.OutputOperations.ContainsKey(p.Name))
                    {
                        p.Operation = (IPinOperation)this.OutputOperations[p.Name];
                        if (p.Operation != null)
                        {
                            p.Operation.AttachedPin = p;
                        }
                    }
                }
            }
        }

        protected override void OnAddingChild(IProjectComponent component)
        {
            if (component is SubTaskInOutBlock)
            {
                // The check compares exact runtime types, so a second block of the same in/out
                // type throws.
                if (ChildComponents.Any(p => p.GetType() == component.GetType()))
                {
                    throw new ApplicationException(Resources.BlockInstanceExceptionMessage);
                }
            }
            base.OnAddingChild(component);
        }

        /// <summary>
        /// Creates the inner blocks once registration is done. With no other blocks present, the
        /// inputs block lands at (500, 500) and the outputs block at (800, 500).
        /// </summary>
        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            GetInputsBlock();
            GetOutputsBlock();
        }

        /// <summary>
        /// The sender is compared by reference with Inputs; any other sender is treated as the
        /// Outputs collection.
        /// </summary>
        private void PinOrderChanged(object sender, EventArgs e)
        {
            if (sender == Inputs)
            {
                GetInputsBlock().Outputs.NotifyPinOrderChanged();
            }
            else
            {
                GetOutputsBlock().Inputs.NotifyPinOrderChanged();
            }
        }

        public override bool CanContain(Type childType, ProjectContent childContent = null)
        {
            // Refuses a second InputsBlock or OutputsBlock even when the base class would allow
            // it. The requested type is matched exactly, while existing blocks are matched with
            // "is".
            bool inputFound = childType == typeof(InputsBlock) && Blocks.Any(p => p is InputsBlock);
            bool outputFound = childType == typeof(OutputsBlock) && Blocks.Any(p => p is OutputsBlock);
            return base.CanContain(childType, childContent) && !(inputFound | outputFound);
        }


        #region IProtectable

        /// <summary>
        /// Persists the encrypted password, so protection survives a save and load.
        /// </summary>
        [Saved]
        public string SecurityKey
        {
            get
            {
                return m_protectionController.EncryptedPassword;
            }
            set
            {
                m_protectionController.EncryptedPassword = value;
            }
        }

        public event ProtectionChangedEventHandler ProtectionChanged;

        public bool IsProtected
        {
            get
            {
                return m_protectionController.IsProtected;
            }
        }

        public bool CanBeProtected
        {
            get
            {
                return true;
            }
        }

        public void Protect(string password)
        {
            m_protectionController.Protect(password);
            // The handler is copied to a local so the null check and the call see the same
            // delegate. Handlers receive null event args.
            ProtectionChangedEventHandler changedEvent = ProtectionChanged;
            if (changedEvent == null)
            {
                return;
            }
            changedEvent(this, null);
        }

        public void Unprotect(string password)
        {
            m_protectionController.Unprotect(password);
            // Same pattern as Protect: unprotect first, then notify any subscribers with null
            // args.
            ProtectionChangedEventHandler changedEvent = ProtectionChanged;
            if (changedEvent == null)
            {
                return;
            }
            changedEvent(this, null);
        }

        public bool IsPasswordValid(string password)
        {
            return m_protectionController.IsPasswordValid(password);
        }
        #endregion IProtectable

        #region IPinReorderingSupport

        /// <summary>
        /// Reorders the SubTask's collection and the inner block's matching collection with the
        /// same indices, so both must have the same pin count and order. The notify call then also
        /// fires PinOrderChanged, which notifies the inner block's collection.
        /// </summary>
        public void MovePin(int oldIndex, int newIndex, bool isInputPin)
        {
            if (isInputPin)
            {
                MovePinAt(Inputs, oldIndex, newIndex);
                MovePinAt(GetInputsBlock().Outputs, oldIndex, newIndex);
                Inputs.NotifyPinOrderChanged();
            }
            else
            {
                MovePinAt(Outputs, oldIndex, newIndex);
                MovePinAt(GetOutputsBlock().Inputs, oldIndex, newIndex);
                Outputs.NotifyPinOrderChanged();
            }
        }

        /// <summary>
        /// Indices are positions in the ordered list, so out-of-range values throw. The moved pin's
        /// Index is set to newIndex directly, which relies on Index values matching positions from
        /// 0. Example with A,B,C,D at 0..3, moving 1→3: C and D drop to 1 and 2, B becomes 3,
        /// giving A,C,D,B. Moving 3→1 instead raises the pins at 1 and 2 by one.
        /// </summary>
        private void MovePinAt(PinCollection collection, int oldIndex, int newIndex)
        {
            List<Pin> sortedPins = collection.GetOrderedPins().ToList();

            Pin movedPin = sortedPins[oldIndex];
            if (oldIndex < newIndex)
            {
                for (int j = oldIndex + 1; j <= newIndex; j++)
                {
                    Pin pin = sortedPins[j];
                    pin.Index = pin.Index - 1;
                }
            }
            else if (oldIndex > newIndex)
            {
                for (int j = newIndex; j < oldIndex; j++)
                {
                    Pin pin = sortedPins[j];
                    pin.Index = pin.Index + 1;
                }
            }
            movedPin.Index = newIndex;
        }

        #endregion IPinReorderingSupport
        #region IInputPinCreator
        
        public Pin CreateInputPin(Type t, string name)
        {
            // Strips the TaskOutputsBlockName resource text from the name. If the key is taken, a
            // counter is appended to the original name and the text is stripped again, so "Value"
            // becomes "Value1", then "Value2".
            string key = name.Replace(Resources.TaskOutputsBlockName, "");

            int index = 1;
            while (Inputs.Any(p => p.Key == key))
            {
                key = string.Format("{0}{1}", name, index++).Replace(Resources.TaskOutputsBlockName, "");
            }

            SubTaskInOutBlockPin input = new SubTaskInOutBlockPin(key, t, this);
            // The new pin goes after all existing pins: one past the largest Index, or 0 when
            // there are no inputs.
            input.Index = Inputs.Any() ? this.Inputs.Max(p => p.Value.Index) + 1 : 0;
            input.IsInput = true;
            Inputs.Add(key, input);
            return input;
        }

        public bool CanCreateInputPin(Type type)
        {
            // Any pin type is accepted.
            return true;
        }
        #endregion IInputPinCreator
    }
}
