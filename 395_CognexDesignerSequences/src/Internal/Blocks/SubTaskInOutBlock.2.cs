/*
 * Base for the entry and exit blocks of a SubTask: the block may only sit under a SubTask, and it
 * follows that parent's pin changes. Assigning Parent sets ParentTask. ParentTask moves the four
 * pin-collection subscriptions from the old task to the new one, then calls
 * OnParentSequenceChanged. Derived blocks react through the virtual hooks. Pin creation reuses any
 * existing pin with the same name and otherwise makes a SubTaskInOutBlockPin. Reordering is handed
 * to the parent task.
 */
using System;
using System.Linq;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    /// <summary>
    /// A base class for SubTask`s In/Out blocks
    /// </summary>
    public abstract class SubTaskInOutBlock : Block, Cognex.Designer.Sequences.IPinReorderingSupport
    {
        private Cognex.Designer.Sequences.Internal.Blocks.SubTask _parentTask;

        public override Cognex.Designer.Core.IApplicationComponent Parent
        {
            get => base.Parent;
            set
            {
                // A null parent is rejected before any state changes, so an in/out block is never
                // detached through this setter.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                // Assigning the current parent again does nothing, which avoids unsubscribing and
                // resubscribing the same handlers.
                if (Parent != value)
                {
                    // The base parent is stored before the type check, so a non-SubTask parent
                    // stays assigned when InvalidCastException is thrown, and ParentTask keeps its
                    // previous task.
                    base.Parent = value;

                    if (Parent is SubTask)
                    {
                        ParentTask = (SubTask)Parent;
                        return;
                    }

                    throw new InvalidCastException("Parent");
                }
            }
        }

        [Cognex.Designer.Core.Saved]
        public override Cognex.Designer.Sequences.PinCollection Inputs
        {
            get => base.Inputs;
            set
            {
                // The existing collection is emptied and refilled rather than replaced, and each
                // incoming pin is reparented to this block. The Outputs setter follows the same
                // pattern.
                base.Inputs.Clear();
                foreach(var inputPin in value)
                {
                    inputPin.Value.Parent = this;
                    base.Inputs.Add(inputPin.Key, inputPin.Value);
                }
            }
        }

        [Cognex.Designer.Core.Saved]
        public override Cognex.Designer.Sequences.PinCollection Outputs
        {
            get => base.Outputs;
            set
            {
                base.Outputs.Clear();
                foreach (var outputPin in value)
                {
                    outputPin.Value.Parent = this;
                    base.Outputs.Add(outputPin.Key, outputPin.Value);
                }
            }
        }

        /// <summary>
        /// In/out blocks always report that they cannot be exported.
        /// </summary>
        public override bool CanExport()
        {
            return false;
        }

        /// <summary>
        /// Gets the parent SubTask block
        /// </summary>
        protected Cognex.Designer.Sequences.Internal.Blocks.SubTask ParentTask
        {
            get => _parentTask;
            private set
            {
                if (_parentTask != value)
                {
                    // The old task's events are detached first so that pin changes on a task this
                    // block has left no longer reach its handlers.
                    if (_parentTask != null)
                    {
                        _parentTask.Inputs.PinsAdded -= ParentInputs_PinAdded;
                        _parentTask.Inputs.PinsRemoved -= ParentInputs_PinRemoved;
                        _parentTask.Outputs.PinsAdded -= ParentOutputs_PinAdded;
                        _parentTask.Outputs.PinsRemoved -= ParentOutputs_PinRemoved;
                    }

                    _parentTask = value;

                    if (_parentTask != null)
                    {
                        _parentTask.Inputs.PinsAdded += ParentInputs_PinAdded;
                        _parentTask.Outputs.PinsAdded += ParentOutputs_PinAdded;
                        _parentTask.Inputs.PinsRemoved += ParentInputs_PinRemoved;
                        _parentTask.Outputs.PinsRemoved += ParentOutputs_PinRemoved;
                    }

                    // Runs only on a real change and after the new subscriptions are in place, so
                    // an override can already rely on ParentTask.
                    OnParentSequenceChanged();
                }
            }
        }

        /// <summary>
        /// Invoked when the parent SubTask of the block changes
        /// </summary>
        protected virtual void OnParentSequenceChanged()
        {
        }

        /// <summary>
        /// Invoked when an input pin is added to the parent SubTask
        /// </summary>
        protected virtual void ParentInputs_PinAdded(object sender, Cognex.Designer.Sequences.PinsChangedEventArgs pinChangedEventArgs)
        {
        }

        /// <summary>
        /// Invoked when an input pin is removed from the parent SubTask.
        /// </summary>
        protected virtual void ParentInputs_PinRemoved(object sender, Cognex.Designer.Sequences.PinsChangedEventArgs e)
        {
        }

        /// <summary>
        /// Invoked when an output pin is added to the parent SubTask
        /// </summary>
        protected virtual void ParentOutputs_PinAdded(object sender, Cognex.Designer.Sequences.PinsChangedEventArgs pinChangedEventArgs)
        {
        }

        /// <summary>
        /// Invoked when an output pin is removed from the parent SubTask
        /// </summary>
        protected virtual void ParentOutputs_PinRemoved(object sender, Cognex.Designer.Sequences.PinsChangedEventArgs pinChangedEventArgs)
        {
        }


        /// <summary>
        /// Creates a new SubTaskInOutBlockPin. SubTaskInOutBlocks can only have pins of this type
        /// </summary>
        protected override Cognex.Designer.Sequences.Pin CreateInputPin(string name, System.Type dataType)
        {
            // Lookup is by name only: an existing pin is returned unchanged even if its data type
            // differs from dataType.
            if (!Inputs.TryGetValue(name, out Cognex.Designer.Sequences.Pin pin))
            {
                pin = new Cognex.Designer.Sequences.SubTaskInOutBlockPin(name, dataType, this);
                // Only the input path sets IsInput; CreateOutputPin leaves the flag as the new pin
                // sets it.
                pin.IsInput = true;
                Inputs.Add(name, pin);
            }

            return pin;
        }

        /// <summary>
        /// Creates a new SubTaskInOutBlockPin. SubTaskInOutBlocks can only have pins of this type
        /// </summary>
        protected override Cognex.Designer.Sequences.Pin CreateOutputPin(string name, System.Type dataType)
        {
            if (!Outputs.TryGetValue(name, out Cognex.Designer.Sequences.Pin pin))
            {
                pin = new Cognex.Designer.Sequences.SubTaskInOutBlockPin(name, dataType, this);
                Outputs.Add(name, pin);
            }

            return pin;
        }

        public void MovePin(int oldIndex, int newIndex, bool isInputPin)
        {
            // The direction flag is negated before it is passed on, so a call with isInputPin true
            // reaches the parent with false. A parent task must already be set, or ParentTask is
            // null and the call fails.
            ParentTask.MovePin(oldIndex, newIndex, !isInputPin);
        }
    }
}
