/*
 * Implements a block that groups other blocks inside a sequence and exposes its own input and
 * output pins. Inside it sit one entry block and one exit block. GetInputsBlock and
 * GetOutputsBlock find these blocks, or create them next to the inner blocks if they are missing.
 * OnRegisterComplete makes sure both blocks exist, and OnAddingChild rejects a second block of
 * either kind. FillPinOperations copies pin operations into name-keyed dictionaries, and
 * AttachPinOperations puts them back after CompleteInitialization. MovePin shifts pin indices on
 * the subtask and on the matching inner block together, so the two stay in the same order.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Scripting;
using Cognex.Diagnostics;
using Cognex.ServiceLocator;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    [Category(typeof(Properties.Resources), "Structure")]
    [TypeName("SubTask")]
    [Published(new string[] { "SubTask" })]
    [DisplayName(typeof(Properties.Resources), "SubTask")]
    [Description(typeof(Properties.Resources), "EncapsulatesMultipleBlocksIntoASingleBlock")]
    public class SubTask : Sequence, IInputOutputOperationSupport, IPinReorderingSupport, IInputPinCreator
    {
        // The setter never replaces base.Inputs. It adds each given pin to the existing collection
        // and first sets the pin's Parent to this subtask.
        [Saved]
        public override PinCollection Inputs
        {
            get
            {
                return base.Inputs;
            }
            set
            {
                foreach (KeyValuePair<string, Pin> keyValuePair in value)
                {
                    keyValuePair.Value.Parent = this;
                    this.Inputs.Add(keyValuePair.Key, keyValuePair.Value);
                }
            }
        }

        // Works the same way as the Inputs setter, but for Outputs.
        [Saved]
        public override PinCollection Outputs
        {
            get
            {
                return base.Outputs;
            }
            set
            {
                foreach (KeyValuePair<string, Pin> keyValuePair in value)
                {
                    keyValuePair.Value.Parent = this;
                    this.Outputs.Add(keyValuePair.Key, keyValuePair.Value);
                }
            }
        }

        // Holds a name-keyed copy of the output pin operations, written by FillPinOperations and
        // read by AttachPinOperations.
        [Saved]
        public Dictionary<string, object> OutputOperations { get; set; }

        [Saved]
        public Dictionary<string, object> InputOperations { get; set; }

        // Returns the single InputsBlock child and creates one if there is none. SingleOrDefault
        // throws if two exist, and OnAddingChild keeps that from happening.
        public InputsBlock GetInputsBlock()
        {
            InputsBlock inputsBlock = base.ChildComponents.SingleOrDefault((IProjectComponent p) => p is InputsBlock) as InputsBlock;
            if (!(inputsBlock != null))
            {
                IEnumerable<IProjectComponent> enumerable = base.ChildComponents.Where((IProjectComponent p) => p is IBlock && !(p is SubTaskInOutBlock)).ToList<IProjectComponent>();
                double num = 500.0;
                double num2 = 500.0;
                if (enumerable.Any<IProjectComponent>())
                {
                    // The block goes 300 units left of the leftmost inner block, but never below X
                    // 0. Its Y is the average inner Y, but never below 500. For blocks at
                    // (200,100) and (900,300) this gives X max(-100,0)=0 and Y max(200,500)=500.
                    // With no inner blocks it stays at (500,500).
                    num = Math.Max(enumerable.Min((IProjectComponent p) => (p as IBlock).OffsetX) - 300.0, 0.0);
                    num2 = Math.Max(enumerable.Average((IProjectComponent p) => (p as IBlock).OffsetY), 500.0);
                }
                inputsBlock = (InputsBlock)SequenceService.CreateBlock(typeof(InputsBlock), this, num, num2, new BlockName().GetDefaultName(typeof(InputsBlock)));
                // AddChild passes through OnAddingChild, which enforces the one-of-each rule.
                this.AddChild(inputsBlock);
            }
            return inputsBlock;
        }

        public OutputsBlock GetOutputsBlock()
        {
            OutputsBlock outputsBlock = base.ChildComponents.SingleOrDefault((IProjectComponent p) => p is OutputsBlock) as OutputsBlock;
            if (outputsBlock == null)
            {
                IEnumerable<IProjectComponent> enumerable = (from p in base.ChildComponents
                                                             where p is IBlock && !(p is SubTaskInOutBlock)
                                                             select p).ToList<IProjectComponent>();
                double num = 800.0;
                double num2 = 500.0;
                if (enumerable.Any<IProjectComponent>())
                {
                    // The block goes 300 units right of the rightmost inner block, with no clamp
                    // on X. For inner X values 200 and 900 this gives 1200. With no inner blocks
                    // it stays at (800,500).
                    num = enumerable.Max((IProjectComponent p) => (p as IBlock).OffsetX) + 300.0;
                    num2 = Math.Max(enumerable.Average((IProjectComponent p) => (p as IBlock).OffsetY), 500.0);
                }
                outputsBlock = (OutputsBlock)SequenceService.CreateBlock(typeof(OutputsBlock), this, num, num2, new BlockName().GetDefaultName(typeof(OutputsBlock)));
                this.AddChild(outputsBlock);
            }
            return outputsBlock;
        }

        // Places the entry and exit blocks 300 units either side of the inner blocks, at the
        // average inner height, then calls UpdateOrder. Unlike the Get methods, nothing is clamped
        // here. A single inner block at (100,100) puts the inputs block at (-200,100).
        public void ReArrange()
        {
            // Max, Min and Average throw on an empty sequence, so with no inner block besides the
            // entry and exit blocks those blocks are left where they are.
            IEnumerable<IBlock> enumerable = from p in base.ChildComponents
                                             where !(p is SubTaskInOutBlock) && p is IBlock
                                             select p as IBlock;
            if (!enumerable.Any())
            {
                // These calls still create both blocks when there are no inner blocks to measure.
                this.GetOutputsBlock();
                this.GetInputsBlock();
                this.UpdateOrder();
                return;
            }
            double num = enumerable.Max((IBlock p) => p.OffsetX);
            double num2 = enumerable.Min((IBlock p) => p.OffsetX);
            double height = enumerable.Average((IBlock p) => p.OffsetY);
            this.GetOutputsBlock().OffsetX = num + 300.0;
            this.GetOutputsBlock().OffsetY = height;
            this.GetInputsBlock().OffsetX = num2 - 300.0;
            this.GetInputsBlock().OffsetY = height;
            this.UpdateOrder();
        }

        // Rebuilds both dictionaries from scratch. Pins with a null Operation are left out.
        // Because keys are pin names, Add throws if two pins in one collection share a Name.
        public override void FillPinOperations()
        {
            this.InputOperations = new Dictionary<string, object>();
            foreach (Pin pin in this.Inputs.Values)
            {
                if (pin.Operation != null)
                {
                    this.InputOperations.Add(pin.Name, pin.Operation);
                }
            }
            this.OutputOperations = new Dictionary<string, object>();
            foreach (Pin pin2 in this.Outputs.Values)
            {
                if (pin2.Operation != null)
                {
                    this.OutputOperations.Add(pin2.Name, pin2.Operation);
                }
            }
        }

        public override void CompleteInitialization()
        {
            base.CompleteInitialization();
            // This runs after base initialization, so the pins already exist when their operations
            // are reattached.
            this.AttachPinOperations();
        }

        // The check compares exact runtime types. One InputsBlock and one OutputsBlock can
        // coexist, but adding a second of either type throws. Other components go straight to the
        // base method.
        protected override void OnAddingChild(IProjectComponent component)
        {
            if (component is SubTaskInOutBlock)
            {
                bool flag = base.ChildComponents.Any((IProjectComponent p) => p.GetType() == component.GetType());
                if (flag)
                {
                    throw new ApplicationException(Properties.Resources.PinSubTask_OnlyOneOfEvery);
                }
            }
            base.OnAddingChild(component);
        }

        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            this.GetInputsBlock();
            this.GetOutputsBlock();
        }

        // An order change on the subtask's Inputs is forwarded to the entry block's Outputs. A
        // change from any other sender goes to the exit block's Inputs.
        private void OnPinCollectionOrderChanged(object sender, EventArgs e)
        {
            if (sender == this.Inputs)
            {
                this.GetInputsBlock().Outputs.NotifyPinOrderChanged();
                return;
            }
            this.GetOutputsBlock().Inputs.NotifyPinOrderChanged();
        }

        // A pin whose name has no entry keeps its current Operation. If a stored value is not an
        // IPinOperation, the cast throws. Each restored operation gets a back-reference to its pin
        // through AttachedPin.
        private void AttachPinOperations()
        {
            Dictionary<string, object> inputOperations = this.InputOperations;
            Dictionary<string, object> outputOperations = this.OutputOperations;
            if (inputOperations != null)
            {
                foreach (Pin pin in this.Inputs.Values)
                {
                    if (inputOperations.ContainsKey(pin.Name))
                    {
                        pin.Operation = (IPinOperation)inputOperations[pin.Name];
                        if (pin.Operation != null)
                        {
                            pin.Operation.AttachedPin = pin;
                        }
                    }
                }
            }
            if (outputOperations != null)
            {
                foreach (Pin pin2 in this.Outputs.Values)
                {
                    if (outputOperations.ContainsKey(pin2.Name))
                    {
                        pin2.Operation = (IPinOperation)outputOperations[pin2.Name];
                        if (pin2.Operation != null)
                        {
                            pin2.Operation.AttachedPin = pin2;
                        }
                    }
                }
            }
        }

        // Works on positions in the ordered list and assumes each pin's Index equals its position.
        // With indices 0 to 3, moving 1 to 3 gives the moved pin 3, and the pins at 2 and 3 drop
        // to 1 and 2. Moving 3 to 1 gives the moved pin 1, and the pins at 1 and 2 rise to 2 and
        // 3. Positions outside the list throw ArgumentOutOfRangeException.
        private void MovePinIndex(PinCollection pins, int oldIndex, int newIndex)
        {
            List<Pin> orderedPins = pins.GetOrderedPins().ToList<Pin>();
            orderedPins[oldIndex].Index = newIndex;
            if (oldIndex < newIndex)
            {
                for (int j = oldIndex + 1; j < newIndex + 1; j++)
                {
                    Pin pin = orderedPins[j];
                    int num = pin.Index;
                    pin.Index = num - 1;
                }
                return;
            }
            for (int i = newIndex; i < oldIndex; i++)
            {
                Pin pin2 = orderedPins[i];
                int num2 = pin2.Index;
                pin2.Index = num2 + 1;
            }
        }

        // The same shift is applied to the subtask's pins and to the inner block's matching pins.
        // Only the subtask collection raises the order notification.
        public void MovePin(int oldIndex, int newIndex, bool isInputPin)
        {
            if (isInputPin)
            {
                this.MovePinIndex(this.Inputs, oldIndex, newIndex);
                this.MovePinIndex(this.GetInputsBlock().Outputs, oldIndex, newIndex);
                this.Inputs.NotifyPinOrderChanged();
                return;
            }
            this.MovePinIndex(this.Outputs, oldIndex, newIndex);
            this.MovePinIndex(this.GetOutputsBlock().Inputs, oldIndex, newIndex);
            this.Outputs.NotifyPinOrderChanged();
        }

        public Pin CreateInputPin(Type t, string name)
        {
            // The first candidate name comes from the format resource, with the namespace
            // delimiter removed so the name contains no delimiter.
            string newName = string.Format(Properties.Resources.PinSubTask_NewInputPinFormat, name).Replace(Properties.Resources.PinSubTask_SubPinNamespaceDelimiter, "");
            int num = 1;
            // If the name is taken, this loop tries the raw name plus a counter (name1, name2, and
            // so on) until no existing key matches.
            while (Inputs.Any<KeyValuePair<string, Pin>>((KeyValuePair<string, Pin> p) => p.Key == newName))
            {
                newName = string.Format("{0}{1}", name, num++).Replace(Properties.Resources.PinSubTask_SubPinNamespaceDelimiter, "");
            }
            SubTaskInOutBlockPin subTaskInOutBlockPin = new SubTaskInOutBlockPin(newName, t, this);
            // The new pin goes last, one past the highest current Index, or 0 when there are no
            // inputs.
            subTaskInOutBlockPin.Index = (Inputs.Any<KeyValuePair<string, Pin>>() ? (Inputs.Max((KeyValuePair<string, Pin> p) => p.Value.Index) + 1) : 0);
            subTaskInOutBlockPin.IsInput = true;
            this.Inputs.Add(newName, subTaskInOutBlockPin);
            return subTaskInOutBlockPin;
        }

        // Accepts every type.
        public bool CanCreateInputPin(Type type)
        {
            return true;
        }
    }

}
