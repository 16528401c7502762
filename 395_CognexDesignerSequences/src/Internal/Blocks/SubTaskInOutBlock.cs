using Cognex.Designer.Core;
using System;


namespace Cognex.Designer.Sequences.Internal.Blocks
{
    /// <summary>
    /// This Sequences Block is used to create a sequence block 
    /// (e.g. InputBlock and OutputBlock) which is dependent 
    /// on a parent sequence.
    /// </summary>
    public abstract class SubTaskInOutBlock : Block, IPinReorderingSupport
    {
        /// <summary>
        /// The parent whose pin collections this block listens to. Only the ParentTask setter
        /// changes it, so the event subscriptions always follow the current value.
        /// </summary>
        private SubTask _parentTask;

        /// <summary>
        /// Gets or sets the parent of this sequence.
        /// </summary>
        /// <value>
        /// The parent.
        /// </value>
        /// <exception cref="System.ArgumentNullException">The parent cannot be null.</exception>
        public override IApplicationComponent Parent
        {
            get => base.Parent;
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value", "The parent cannot be null.");
                }

                if (Parent == value)
                {
                    return;
                }

                // The type check runs before any state changes, so a parent that is not a SubTask
                // leaves both ParentTask and base.Parent untouched.
                if (!(value is SubTask))
                {
                    throw new InvalidCastException("The parent must be a sequence!");
                }
                // ParentTask is set first, so OnParentSequenceChanged runs while base.Parent still
                // returns the previous parent.
                ParentTask = (SubTask)value;
                base.Parent = value;
            }
        }


        /// <summary>
        /// Override of the <see cref="Block.Inputs"/> property which
        /// adds pins to the <see cref="Block.Inputs"/> property of 
        /// the parent sequence.
        /// Automatically overrides the stored pins.
        /// Call <see cref="Block.SetParentForCollection"/> before assigning this property.
        /// </summary>
        [Saved]
        public override PinCollection Inputs
        {
            get => base.Inputs;
            set
            {
                // The stored pins are replaced, not merged. An empty collection leaves the block
                // with no inputs, and a null value throws in the foreach after the clear.
                base.Inputs.Clear();

                foreach (var pin in value)
                {
                    // Each incoming pin is reparented to this block before it is stored, so no pin
                    // in the collection keeps another owner.
                    pin.Value.Parent = this;
                    base.Inputs.Add(pin.Key, pin.Value);
                }
            }
        }

        /// <summary>
        /// Override of the <see cref="Block.Outputs"/> property which
        /// adds pins to the <see cref="Block.Outputs"/> property of 
        /// the parent sequence.
        /// Automatically overrides the stored pins.
        /// Call <see cref="Block.SetParentForCollection"/> before assigning this property.
        /// </summary>
        [Saved]
        public override PinCollection Outputs
        {
            get => base.Outputs;
            set
            {
                // Same replace-and-reparent rule as Inputs: clear first, then adopt every pin.
                base.Outputs.Clear();

                foreach (var pin in value)
                {
                    pin.Value.Parent = this;
                    base.Outputs.Add(pin.Key, pin.Value);
                }
            }
        }

        /// <summary>
        /// Determines whether this block can be exported.
        /// </summary>
        /// <returns>Always <c>false</c>.</returns>
        public override bool CanExport() => false;

        /// <summary>
        /// Gets the parent task.
        /// </summary>
        /// <value>
        /// The parent task.
        /// </value>
        protected SubTask ParentTask
        {
            get => _parentTask;
            private set
            {
                // Returning early keeps OnParentSequenceChanged from firing when the parent does
                // not actually change.
                if (_parentTask == value)
                {
                    return;
                }

                // The old parent is unhooked first, so its pin events stop reaching this block
                // once it is replaced.
                if (_parentTask != null)
                {
                    _parentTask.Inputs.PinsAdded -= ParentInputs_PinAdded;
                    _parentTask.Inputs.PinsRemoved -= ParentInputs_PinRemoved;
                    _parentTask.Outputs.PinsAdded -= ParentOutputs_PinAdded;
                    _parentTask.Outputs.PinsRemoved -= ParentOutputs_PinRemoved;
                }

                _parentTask = value;

                // A null parent leaves the block with no subscriptions.
                if (_parentTask != null)
                {
                    _parentTask.Inputs.PinsAdded += ParentInputs_PinAdded;
                    _parentTask.Inputs.PinsRemoved += ParentInputs_PinRemoved;
                    _parentTask.Outputs.PinsAdded += ParentOutputs_PinAdded;
                    _parentTask.Outputs.PinsRemoved += ParentOutputs_PinRemoved;
                }

                // This runs after the new parent's handlers are attached, so overrides can rely on
                // the subscriptions being in place.
                OnParentSequenceChanged();
            }
        }

        /// <summary>
        /// Called when the parent sequence changes.
        /// </summary>
        protected virtual void OnParentSequenceChanged()
        {

        }

        /// <summary>
        /// Called when the parent input pins are added.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="pinChangedEventArgs">The <see cref="PinsChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void ParentInputs_PinAdded(object sender, PinsChangedEventArgs pinChangedEventArgs)
        {

        }

        /// <summary>
        /// Called when the parent input pins are removed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PinsChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void ParentInputs_PinRemoved(object sender, PinsChangedEventArgs e)
        {

        }

        /// <summary>
        /// Called when the parent output pins are added.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="pinChangedEventArgs">The <see cref="PinsChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void ParentOutputs_PinAdded(object sender, PinsChangedEventArgs pinChangedEventArgs)
        {

        }

        /// <summary>
        /// Called when the parent output pins are removed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="pinChangedEventArgs">The <see cref="PinsChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void ParentOutputs_PinRemoved(object sender, PinsChangedEventArgs pinChangedEventArgs)
        {

        }

        /// <summary>
        /// Creates an input pin with the specified name and data type.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="dataType">The data type.</param>
        protected override Pin CreateInputPin(string name, Type dataType)
        {
            // A pin that already has this name is returned unchanged, and dataType is ignored in
            // that case.
            if (Inputs.TryGetValue(name, out Pin pin))
            {
                return pin;
            }

            // Input pins set IsInput explicitly, while output pins keep the default.
            pin = new SubTaskInOutBlockPin(name, dataType, this) { IsInput = true };
            Inputs.Add(name, pin);

            return pin;
        }

        /// <summary>
        /// Creates an output pin with the specified name and data type.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="dataType">The data type.</param>
        protected override Pin CreateOutputPin(string name, Type dataType)
        {
            if (!Outputs.TryGetValue(name, out Pin pin))
            {
                pin = new SubTaskInOutBlockPin(name, dataType, this);
                Outputs.Add(name, pin);
            }

            return pin;
        }

        /// <summary>
        /// Raises the <see cref="IPinReorderingSupport.PinPositionChanged" /> event.
        /// </summary>
        /// <param name="oldIndex">Index of the old.</param>
        /// <param name="newIndex">Index of the new.</param>
        /// <param name="isInputPin">if set to <c>true</c> [is input pin].</param>
        public void MovePin(int oldIndex, int newIndex, bool isInputPin)
        {
            // The flag is inverted before it reaches the parent task. This throws a
            // NullReferenceException if no parent has been assigned yet.
            ParentTask.MovePin(oldIndex, newIndex, !isInputPin);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SubTaskInOutBlock"/> class.
        /// </summary>
        protected SubTaskInOutBlock()
        {
        }
    }
}
