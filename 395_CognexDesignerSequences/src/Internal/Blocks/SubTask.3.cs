/*
 * Implements a sequence block that wraps other blocks as one, exposing its own input and output
 * pins that mirror the pins of one inner InputsBlock and one inner OutputsBlock. Those two inner
 * blocks are created on demand, placed relative to the user's other child blocks, and limited to
 * one of each by both CanContain and OnAddingChild. Pin operations are copied into name-keyed
 * dictionaries by FillPinOperations and put back onto the pins by SetFromOperations, which
 * CompleteInitialization runs after base initialization. Password protection is passed through to
 * the Protection object, and each protect or unprotect call raises ProtectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Sequences.Properties;
using Newtonsoft.Json;
using Cognex.Designer.Implementation.ObjectModel;
using Cognex.Designer.Implementation.Utilities;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    [TypeName("SubTask")]
    [Published("SubTask")]
    [DisplayName(typeof(Resources), "SubTask")]
    [Category(typeof(Resources), "Structure")]
    [Description(typeof(Resources), "EncapsulatesMultipleBlocksIntoASingleBlock")]
    public partial class SubTask : Sequence, IInputOutputOperationSupport, IPinReorderingSupport, IInputPinCreator, IProtectable, IApplicationComponent
    {
        /// <summary>
        ///     Gets/sets the <see cref="Pin" />s of the <see langword="this" /> <see cref="Block" />.
        /// </summary>
        [Saved]
        public override PinCollection Inputs
        {
            get { return base.Inputs; }
            // The setter does not replace the collection; each pair from the given collection is
            // reparented to this block and added to the existing Inputs.
            set
            {
                foreach (var currentKeyValue in value)
                {
                    currentKeyValue.Value.Parent = this;
                    Inputs.Add(currentKeyValue.Key, currentKeyValue.Value);
                }
            }
        }

        /// <summary>
        ///     Gets/sets the <see cref="Pin" />s of the <see langword="this" /> <see cref="Block" />.
        /// </summary>
        [Saved]
        public override PinCollection Outputs
        {
            get { return base.Outputs; }
            // As with Inputs, incoming pins are reparented and added to the existing collection
            // rather than replacing it.
            set
            {
                foreach (var currentKeyValue in value)
                {
                    currentKeyValue.Value.Parent = this;
                    Outputs.Add(currentKeyValue.Key, currentKeyValue.Value);
                }
            }
        }


        /// <summary>
        /// Keyed by pin name; holds only pins whose Operation was non-null when FillPinOperations
        /// last ran.
        /// </summary>
        [Saved]
        public Dictionary<string, object> OutputOperations { get; set; }

        [Saved]
        public Dictionary<string, object> InputOperations { get; set; }

        /// <summary>
        /// Returns the single InputsBlock child, creating it when absent; SingleOrDefault throws if
        /// more than one exists. Example: user blocks at X 200 and 900 with Y 100 and 300 give X =
        /// max(200 - 300, 0) = 0 and Y = max(200, 500) = 500; with no user blocks it is placed at
        /// 500, 500.
        /// </summary>
        public virtual InputsBlock GetInputsBlock()
        {
            var inputsBlock = ChildComponents.SingleOrDefault(p => p is InputsBlock) as InputsBlock;

            if (inputsBlock == null)
            {
                double offsetX = 500;
                double offsetY = 500;
                var userBlocks = ChildComponents.Where(p => p is IBlock && !(p is SubTaskInOutBlock)).ToList();
                if (userBlocks.Any())
                {
                    offsetX = Math.Max(userBlocks.Min(p => (p as IBlock).OffsetX) - 300, 0);
                    offsetY = Math.Max(userBlocks.Average(p => (p as IBlock).OffsetY), 500);
                }

                inputsBlock = (InputsBlock)SequenceService.CreateBlock(typeof(InputsBlock), this, offsetX, offsetY, "Inputs");
                this.AddChild(inputsBlock);
            }

            return inputsBlock;
        }

        /// <summary>
        /// Counterpart of GetInputsBlock placed to the right. Example: user blocks whose largest X
        /// is 900 put the new block at X 1200, with Y the average clamped to at least 500; with no
        /// user blocks it goes to 800, 500.
        /// </summary>
        public OutputsBlock GetOutputsBlock()
        {
            var outputsBlock = ChildComponents.SingleOrDefault(p => p is OutputsBlock) as OutputsBlock;

            if (outputsBlock == null)
            {
                double offsetX = 800;
                double offsetY = 500;
                var userBlocks = ChildComponents.Where(p => p is IBlock && !(p is SubTaskInOutBlock)).ToList();
                if (userBlocks.Any())
                {
                    offsetX = userBlocks.Max(p => (p as IBlock).OffsetX) + 300;
                    offsetY = Math.Max(userBlocks.Average(p => (p as IBlock).OffsetY), 500);
                }

                outputsBlock = (OutputsBlock)SequenceService.CreateBlock(typeof(OutputsBlock), this, offsetX, offsetY, "Outputs");
                this.AddChild(outputsBlock);
            }

            return outputsBlock;
        }

        /// <summary>
        /// Places the inputs and outputs blocks 300 units left and right of the user blocks at
        /// their average height, creating them first if needed.
        /// </summary>
        public void ReArrange()
        {
            // Max, Min and Average throw on an empty sequence, so with no user block the outputs
            // and inputs blocks are left where they are.
            var p = ChildComponents.Where(component => component is IBlock && !(component is SubTaskInOutBlock)).Select(component => component as IBlock);
            if (!p.Any())
            {
                GetOutputsBlock();
                GetInputsBlock();
                UpdateOrder();
                return;
            }
            // The extremes are computed before the inner blocks can be created, so a newly created
            // block does not shift them.
            var maxX = p.Max(b => b.OffsetX);
            var minX = p.Min(b => b.OffsetX);
            var avgY = p.Average(b => b.OffsetY);

            var outputsBlock = GetOutputsBlock();
            var inputsBlock = GetInputsBlock();

            outputsBlock.OffsetX = maxX + 300;
            outputsBlock.OffsetY = avgY;
            // Unlike GetInputsBlock there is no clamping here, so a leftmost block at X 100 puts
            // the inputs block at -200.
            inputsBlock.OffsetX = minX - 300;
            inputsBlock.OffsetY = avgY;

            UpdateOrder();

            var changeBlocks = new List<SubTaskInOutBlock>();
            changeBlocks.Add(inputsBlock);
            changeBlocks.Add(outputsBlock);
            // Raises a Replace event with the two blocks as both new and old items so that
            // listeners refresh their positions.
            OnCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, changeBlocks, changeBlocks));
        }

        /// <summary>
        /// Rebuilds both dictionaries from scratch, so operations of removed pins are dropped;
        /// Dictionary.Add throws if two pins share a name.
        /// </summary>
        public override void FillPinOperations()
        {
            InputOperations = new Dictionary<string, object>();

            foreach (var pin in Inputs.Values)
            {
                if (pin.Operation == null)
                    continue;

                InputOperations.Add(pin.Name, pin.Operation);
            }

            OutputOperations = new Dictionary<string, object>();

            foreach (var pin in Outputs.Values)
            {
                if (pin.Operation == null)
                    continue;

                OutputOperations.Add(pin.Name, pin.Operation);
            }
        }

        public override void CompleteInitialization()
        {
            base.CompleteInitialization();
            // Runs after base initialization so that the loaded pins exist before their operations
            // are reattached.
            SetFromOperations();
        }

        protected override void OnAddingChild(IProjectComponent component)
        {
            if (component is SubTaskInOutBlock)
            {
                // GetType equality is exact, so only a second child of the very same inner block
                // type is rejected.
                if (ChildComponents.Any(p => p.GetType() == component.GetType()))
                    throw new ApplicationException("The controller allows each block-type only once!");
            }

            base.OnAddingChild(component);
        }

        /// <summary>
        /// Guarantees both inner blocks exist once registration finishes.
        /// </summary>
        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            GetInputsBlock();
            GetOutputsBlock();
        }

        private void ConnectSequenceInAndOut_OnCollectionChanged(object sender, EventArgs e)
        {
            // Reference comparison: any sender other than Inputs is treated as the Outputs
            // collection.
            if (sender == Inputs)
            {
                GetInputsBlock().Outputs.NotifyPinOrderChanged();
            }
            else
            {
                GetOutputsBlock().Inputs.NotifyPinOrderChanged();
            }
        }

        /// <summary>
        /// Pins whose names are missing from a dictionary keep their current Operation; a null
        /// stored value clears it and skips linking.
        /// </summary>
        private void SetFromOperations()
        {
            if(InputOperations != null)
            {
                foreach (var pin in Inputs.Values)
                {
                    if (!InputOperations.ContainsKey(pin.Name))
                        continue;

                    // The cast throws if a stored value is not an IPinOperation.
                    pin.Operation = (IPinOperation) InputOperations[pin.Name];
                    if (pin.Operation == null)
                        continue;

                    // Links the operation back to the pin it now belongs to.
                    pin.Operation.AttachedPin = pin;
                }
            }


            if(OutputOperations != null)
            {
                foreach (var pin in Outputs.Values)
                {
                    if (!OutputOperations.ContainsKey(pin.Name))
                        continue;

                    pin.Operation = (IPinOperation)OutputOperations[pin.Name];
                    if (pin.Operation == null)
                        continue;

                    pin.Operation.AttachedPin = pin;
                }
            }
        }

        public override bool CanContain(Type childType)
        {
            // Uses exact type equality on childType, so only a second InputsBlock or OutputsBlock
            // itself is refused; other types defer to the base rule.
            var isInputSet = childType == typeof(InputsBlock) && Blocks.Any(p => p is InputsBlock);
            var isOutputSet = childType == typeof(OutputsBlock) && Blocks.Any(p => p is OutputsBlock);
            var isInOutSet = isInputSet | isOutputSet;

            return base.CanContain(childType) && !isInOutSet;
        }

        /// <summary>
        /// Gets the encrypted password.
        /// </summary>
        /// <remarks>
        /// This is saved so that the control protection will be retained.
        /// </remarks>
        [Saved]
        public string SecurityKey
        {
            // Passes straight through to Protection, so saving and loading this property keeps the
            // protection password.
            get { return Protection.EncryptedPassword; }
            set { Protection.EncryptedPassword = value; }
        }

        /// <summary>
        /// Called when the protection state of this component changes.
        /// </summary>
        public event ProtectionChangedEventHandler ProtectionChanged;

        public bool IsProtected
        {
            get { return this.Protection.IsProtected; }
        }

        public bool CanBeProtected
        {
            // Protection is allowed in every state.
            get { return true; }
        }

        /// <summary>
        /// Protects this component against unauthorized modification.
        /// </summary>
        /// <param name="password">The password required to allow unauthorized changes.</param>
        public void Protect(string password)
        {
            this.Protection.Protect(password);

            // The handler is copied to a local first so that an unsubscribe between the null check
            // and the call cannot cause a null reference.
            ProtectionChangedEventHandler handler = ProtectionChanged;
            if (handler != null)
                handler.Invoke(this, null);
        }

        /// <summary>
        /// Removes the restrictions imposed by this component's protection.
        /// </summary>
        /// <param name="password">The password previously provided
        ///     when the component was first protected.</param>
        public void Unprotect(string password)
        {
            // The event is raised even though this call's outcome is not checked here.
            Protection.Unprotect(password);

            var handler = ProtectionChanged;
            if (handler != null)
                handler.Invoke(this, null);
        }

        /// <summary>
        /// Determines if the protection password provided is valid.
        /// </summary>
        /// <param name="password">password to test.</param>
        public bool IsPasswordValid(string password)
        {
            return this.Protection.IsPasswordValid(password);
        }

        /// <summary>
        /// Applies the same move to this block's pins and to the mirrored pins of the inner block,
        /// because the SubTask's inputs correspond to the InputsBlock's outputs and its outputs to
        /// the OutputsBlock's inputs; only the SubTask's own collection is then notified.
        /// </summary>
        public void MovePin(int oldIndex, int newIndex, bool isInputPin)
        {
            if (isInputPin)
            {
                MovePin(Inputs, oldIndex, newIndex);
                MovePin(GetInputsBlock().Outputs, oldIndex, newIndex);
                Inputs.NotifyPinOrderChanged();
            }
            else
            {
                MovePin(Outputs, oldIndex, newIndex);
                MovePin(GetOutputsBlock().Inputs, oldIndex, newIndex);
                Outputs.NotifyPinOrderChanged();
            }
        }



        /// <summary>
        /// Reassigns Index values on a snapshot ordered by Index; out-of-range positions throw from
        /// the list indexer. Example with indexes 0 to 3, old 1 and new 3: the moved pin becomes 3
        /// and the pins at positions 2 and 3 become 1 and 2. With old 3 and new 1: the moved pin
        /// becomes 1 and positions 1 and 2 become 2 and 3.
        /// </summary>
        private void MovePin(PinCollection collection, int oldIndex, int newIndex)
        {
            var orderedPins = collection.GetOrderedPins().ToList();

            orderedPins[oldIndex].Index = newIndex;

            if (oldIndex < newIndex)
            {
                for (var i = oldIndex + 1; i < newIndex + 1; i++)
                {
                    var pin = orderedPins[i];
                    var index = pin.Index;
                    // Decrements the pin's current Index rather than setting it from i, so the
                    // result stays contiguous only if the indexes already matched their positions.
                    pin.Index = index - 1;
                }
            }
            else
            {
                for (var i = newIndex; i < oldIndex; i++)
                {
                    var pin = orderedPins[i];
                    var index = pin.Index;
                    pin.Index = index + 1;
                }
            }
        }


        public Pin CreateInputPin(Type t, string name)
        {
            // Formatting with "{0}" turns a null name into an empty string before the literal
            // "X:\\" substring is removed.
            var newName = string.Format("{0}", name).Replace("X:\\", "");
            var indexMod = 1;

            // Adds an increasing counter until the key is free, for example "Value", then
            // "Value1", then "Value2".
            while (Inputs.Any(p => p.Key == newName))
            {
                newName = string.Format("{0}{1}", name, indexMod++).Replace("X:\\", "");
            }

            var pin = new SubTaskInOutBlockPin(newName, t, this);

            // Appends the pin after the highest existing index, or at 0 when there are no inputs.
            pin.Index = Inputs.Any() ? Inputs.Max(p => p.Value.Index) + 1 : 0;
            pin.IsInput = true;

            Inputs.Add(newName, pin);

            return pin;
        }

        public bool CanCreateInputPin(Type type)
        {
            // Input pins of any type may be created.
            return true;
        }
    }
}
